// Stand-in helper for the service plug-ins (ads, Facebook, Firebase, billing, device; no vendor counterpart): delivers their callbacks on later frames through a hidden engine object, as the asynchronous SDKs do.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StandIns
{
	internal static class ServiceCallbacks
	{
		static ServiceCallbackRunner runner;

		/// <summary>Runs the action on the frame that comes <paramref name="frames"/> frames from now (at least the next one).</summary>
		internal static void After(int frames, Action action)
		{
			if (runner == null)
			{
				var go = new GameObject("~ServiceCallbacks");
				go.hideFlags = HideFlags.HideAndDontSave;
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<ServiceCallbackRunner>();
			}
			runner.queue.Add(new KeyValuePair<int, Action>(Time.frameCount + Math.Max(1, frames), action));
		}

		/// <summary>A setting read from the environment, or its default.</summary>
		internal static string Setting(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}
	}

	internal sealed class ServiceCallbackRunner : MonoBehaviour
	{
		internal readonly List<KeyValuePair<int, Action>> queue = new List<KeyValuePair<int, Action>>();

		void Update()
		{
			int now = Time.frameCount;
			List<KeyValuePair<int, Action>> due = queue.FindAll(e => e.Key <= now);
			queue.RemoveAll(e => e.Key <= now);
			foreach (var e in due)
			{
				try { e.Value(); }
				catch (Exception ex) { Debug.LogException(ex); }
			}
		}
	}
}
