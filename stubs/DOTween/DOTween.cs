// Stand-in for DOTween (Demigiant, DG.Tweening): the game only initialises it (DOTween.Init with a LogBehaviour); Init sets the options and creates the hidden runner object.
using UnityEngine;

namespace DG.Tweening
{
	public enum LogBehaviour { Default, Verbose, ErrorsOnly }

	public static class DOTween
	{
		public static bool defaultRecyclable;
		public static bool useSafeMode = true;
		public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;
		internal static DG.Tweening.Core.DOTweenComponent instance;

		/// <summary>Sets the options that are given and creates the runner object (once, kept across scene loads).</summary>
		public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
		{
			if (recycleAllByDefault.HasValue) defaultRecyclable = recycleAllByDefault.Value;
			if (useSafeMode.HasValue) DOTween.useSafeMode = useSafeMode.Value;
			if (logBehaviour.HasValue) DOTween.logBehaviour = logBehaviour.Value;
			if (instance != null) return;
			GameObject go = new GameObject("[DOTween]");
			Object.DontDestroyOnLoad(go);
			instance = go.AddComponent<DG.Tweening.Core.DOTweenComponent>();
			if (DOTween.logBehaviour == LogBehaviour.Verbose) Debug.Log("DOTween initialized");
		}
	}
}

namespace DG.Tweening.Core
{
	/// <summary>The object DOTween keeps alive across scenes. The game starts no DOTween tweens, so it has nothing to advance.</summary>
	public class DOTweenComponent : MonoBehaviour
	{
	}
}
