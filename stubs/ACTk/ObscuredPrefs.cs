// Stand-in for the Anti-Cheat Toolkit's ObscuredPrefs (CodeStage.AntiCheat.ObscuredTypes, where the game's code reaches it): saved values go through UnityEngine.PlayerPrefs under the same key, so plain PlayerPrefs reads see them.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) { return PlayerPrefs.GetInt(key, defaultValue); }
		public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
	}
}
