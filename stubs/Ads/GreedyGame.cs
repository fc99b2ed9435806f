// Stand-in for the GreedyGame in-game ads plug-in (GreedyGame.Runtime): registered objects keep their default texture, as with no campaign running; the agent answers each registration on a later frame.
using System;
using System.Collections.Generic;
using StandIns;
using UnityEngine;

namespace GreedyGame.Runtime
{
	public class GreedyGameAgent
	{
		static GreedyGameAgent instance;
		public static GreedyGameAgent Instance { get { return instance ?? (instance = new GreedyGameAgent()); } }

		readonly Dictionary<GameObject, KeyValuePair<string, Action<string, Texture2D, bool>>> registered = new Dictionary<GameObject, KeyValuePair<string, Action<string, Texture2D, bool>>>();

		/// <summary>Answers with no branded texture (no campaign), so the object keeps its default one.</summary>
		public void registerGameObject(GameObject go, Texture2D defaultTexture, string unitId, Action<string, Texture2D, bool> callback)
		{
			if (go == null) return;
			registered[go] = new KeyValuePair<string, Action<string, Texture2D, bool>>(unitId, callback);
			Answer(go);
		}

		public void unregisterGameObject(GameObject go)
		{
			if (!ReferenceEquals(go, null)) registered.Remove(go);
		}

		/// <summary>Refreshes the campaigns: every registered object is answered again.</summary>
		public void startEventRefresh()
		{
			foreach (GameObject go in new List<GameObject>(registered.Keys)) Answer(go);
		}

		void Answer(GameObject go)
		{
			ServiceCallbacks.After(1, () =>
			{
				if (go == null || !registered.TryGetValue(go, out var entry)) return;
				entry.Value?.Invoke(entry.Key, null, false);
			});
		}
	}
}
