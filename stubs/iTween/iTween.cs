// Stand-in for iTween (Bob Berkebile's tween library): MoveTo/RotateTo/ScaleTo as a component that tweens over game time and sends "oncomplete"; PutOnPath; Stop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these curves exist in the stub; iTween's others, such as the cubic, elastic and punch
	/// ones, are missing. A name string for one of them fails the parse in Launch and leaves the
	/// default easeOutExpo.
	/// </summary>
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, linear, spring, easeOutBounce, easeOutBack }
	public enum LoopType { none, loop, pingPong }

	static readonly List<iTween> running = new List<iTween>();

	/// <summary>"move", "rotate" or "scale".</summary>
	public string type;
	public float time = 1f;
	public float delay;
	public bool isLocal;
	public EaseType easeType = EaseType.easeOutExpo;
	public LoopType loopType = LoopType.none;
	public bool ignoreTimeScale;

	[NonSerialized] Hashtable args;
	[NonSerialized] bool started, stopped, reverse;
	[NonSerialized] float elapsed;
	[NonSerialized] Vector3 from, to;

	/// <summary>Pairs of key, value into a table: Hash("time", 1f, "easetype", "linear").</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return null; }
		for (int i = 0; i < args.Length - 1; i += 2) table.Add(args[i], args[i + 1]);
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }

	/// <summary>Stops (and removes) every running iTween.</summary>
	public static void Stop()
	{
		foreach (iTween t in running.ToArray())
		{
			t.stopped = true;
			Destroy(t);
		}
		running.Clear();
	}

	/// <summary>Puts the object at a fraction (0..1) of a smooth curve through the given points.</summary>
	public static void PutOnPath(GameObject target, Transform[] path, float percent)
	{
		if (target == null || path == null || path.Length == 0) return;
		Vector3[] pts = new Vector3[path.Length];
		for (int i = 0; i < path.Length; i++) pts[i] = path[i].position;
		target.transform.position = PointOnPath(pts, percent);
	}

	/// <summary>Catmull-Rom curve through pts, with an extra point mirrored past each end; equal parameter per section.</summary>
	static Vector3 PointOnPath(Vector3[] pts, float t)
	{
		if (pts.Length == 1) return pts[0];
		int n = pts.Length;
		Vector3[] c = new Vector3[n + 2];
		Array.Copy(pts, 0, c, 1, n);
		c[0] = pts[0] + (pts[0] - pts[1]);
		c[n + 1] = pts[n - 1] + (pts[n - 1] - pts[n - 2]);
		int sections = n - 1;
		t = Mathf.Clamp01(t);
		int s = Mathf.Min(Mathf.FloorToInt(t * sections), sections - 1);
		float u = t * sections - s;
		Vector3 a = c[s], b = c[s + 1], d = c[s + 2], e = c[s + 3];
		return 0.5f * ((-a + 3f * b - 3f * d + e) * (u * u * u) + (2f * a - 5f * b + 4f * d - e) * (u * u) + (-a + d) * u + 2f * b);
	}

	/// <summary>
	/// Only the keys time, delay, islocal, ignoretimescale, easetype and looptype are read here,
	/// and position, rotation, scale, x, y, z and the oncomplete keys later. iTween's other keys,
	/// such as speed, path, onstart or onupdate, are ignored in this stub.
	/// </summary>
	static void Launch(GameObject target, Hashtable args, string type)
	{
		if (target == null || args == null) return;
		iTween t = target.AddComponent<iTween>();
		t.type = type;
		t.args = args;
		if (args.Contains("time")) t.time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) t.delay = Convert.ToSingle(args["delay"]);
		if (args.Contains("islocal")) t.isLocal = (bool)args["islocal"];
		else if (type == "scale") t.isLocal = true;
		if (args.Contains("ignoretimescale")) t.ignoreTimeScale = (bool)args["ignoretimescale"];
		if (args.Contains("easetype"))
		{
			object e = args["easetype"];
			if (e is EaseType) t.easeType = (EaseType)e;
			else { EaseType et; if (Enum.TryParse(e.ToString(), true, out et)) t.easeType = et; }
		}
		if (args.Contains("looptype"))
		{
			object l = args["looptype"];
			if (l is LoopType) t.loopType = (LoopType)l;
			else { LoopType lt; if (Enum.TryParse(l.ToString(), true, out lt)) t.loopType = lt; }
		}
		running.Add(t);
	}

	void OnDestroy() { running.Remove(this); }

	void Update()
	{
		if (stopped || args == null) return;
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!started)
		{
			if (delay > 0f) { delay -= dt; if (delay > 0f) return; dt = -delay; }
			Begin();
		}
		elapsed += dt;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(Ease(easeType, reverse ? 1f - p : p));
		if (p < 1f) return;
		if (loopType == LoopType.none)
		{
			Apply(reverse ? 0f : 1f);
			stopped = true;
			running.Remove(this);
			Complete();
			Destroy(this);
		}
		else
		{
			elapsed = 0f;
			if (loopType == LoopType.pingPong) reverse = !reverse;
		}
	}

	/// <summary>Takes the start values when the delay is over; a newer tween of the same kind on the object replaces an older one.</summary>
	void Begin()
	{
		started = true;
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.started && !other.stopped && other.type == type)
			{
				other.stopped = true;
				running.Remove(other);
				Destroy(other);
			}
		Transform tr = transform;
		if (type == "move") from = isLocal ? tr.localPosition : tr.position;
		else if (type == "rotate") from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
		else from = tr.localScale;
		to = from;
		string whole = type == "move" ? "position" : type == "rotate" ? "rotation" : "scale";
		if (args.Contains(whole))
		{
			object v = args[whole];
			Transform vt = v as Transform;
			if (vt != null) to = type == "move" ? (isLocal ? vt.localPosition : vt.position) : type == "rotate" ? (isLocal ? vt.localEulerAngles : vt.eulerAngles) : vt.localScale;
			else if (v is Vector3) to = (Vector3)v;
		}
		if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
		if (type == "rotate")
		{
			// Each angle turns the short way round to the target.
			to = new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z + Mathf.DeltaAngle(from.z, to.z));
		}
	}

	void Apply(float f)
	{
		Vector3 v = from + (to - from) * f;
		Transform tr = transform;
		if (type == "move") { if (isLocal) tr.localPosition = v; else tr.position = v; }
		else if (type == "rotate") { if (isLocal) tr.localRotation = Quaternion.Euler(v); else tr.rotation = Quaternion.Euler(v); }
		else tr.localScale = v;
	}

	void Complete()
	{
		if (!args.Contains("oncomplete")) return;
		string method = args["oncomplete"] as string;
		if (string.IsNullOrEmpty(method)) return;
		GameObject receiver = args.Contains("oncompletetarget") ? args["oncompletetarget"] as GameObject : gameObject;
		if (receiver == null) return;
		object param = args.Contains("oncompleteparams") ? args["oncompleteparams"] : null;
		if (param != null) receiver.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
		else receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}

	static float Ease(EaseType e, float t)
	{
		switch (e)
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return t * (2f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI * 0.5f);
			case EaseType.easeInOutSine: return 0.5f * (1f - Mathf.Cos(t * Mathf.PI));
			case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo: return t <= 0f ? 0f : t >= 1f ? 1f : t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, 10f - 20f * t);
			// This spring is a plain damped cosine rather than iTween's own spring formula, so its
			// overshoot differs in size and timing.
			case EaseType.spring:
				// Overshoots the target and settles on it with a damped swing.
				return 1f - (1f - t) * (1f - t) * Mathf.Cos(t * Mathf.PI * 2.5f);
			case EaseType.easeOutBounce: return UITweener.Bounce(t);
			case EaseType.easeOutBack: { const float s = 1.70158f; t -= 1f; return t * t * ((s + 1f) * t + s) + 1f; }
		}
		return t;
	}
}
