// Stand-in for NGUI (Tasharen): UITweener and the Tween* components; they move their value from->to over time in Update and run onFinished.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives a factor between 0 and 1 from Update (unscaled time by default), after an optional delay,
/// at 1/duration per second in the current direction; Loop wraps it and PingPong reflects it and
/// flips the direction. Sample eases the factor and hands it to the subclass's OnUpdate, which sets
/// position, scale, rotation, alpha, colour or a whole transform. A Once tween clamps at either
/// end, samples a last time, disables itself and runs onFinished with current set.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	/// <summary>NGUI tweens run on real time by default, so they still play while the game is paused (Time.timeScale 0).</summary>
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[System.NonSerialized] bool mStarted;
	[System.NonSerialized] float mDelayLeft;
	[System.NonSerialized] float mFactor;
	[System.NonSerialized] float mDirection = 1f;

	float amountPerDelta { get { return duration > 0f ? mDirection / duration : mDirection * 1000f; } }

	protected void Start() { Advance(0f); }

	protected void Update() { Advance(ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime); }

	void Advance(float delta)
	{
		if (!mStarted) { mStarted = true; mDelayLeft = delay; }
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}
		mFactor += amountPerDelta * delta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
			else if (mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mDirection = -mDirection; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mDirection = -mDirection; }
		}
		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			UITweener prev = current;
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = prev; }
		}
		else Sample(mFactor, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		switch (method)
		{
			case Method.EaseIn: val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val)); break;
			case Method.EaseOut: val = Mathf.Sin(0.5f * Mathf.PI * val); break;
			case Method.EaseInOut: val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI); break;
			case Method.BounceIn: val = Bounce(val); break;
			case Method.BounceOut: val = 1f - Bounce(1f - val); break;
		}
		// This stub hands the eased value to OnUpdate unchanged, unlike NGUI, which first maps it
		// through the tween's animationCurve.
		OnUpdate(val, isFinished);
	}

	/// <summary>Falls into place with three decreasing bounces (0 -> 1); iTween's easeOutBounce too.</summary>
	internal static float Bounce(float v)
	{
		const float k = 7.5625f, d = 2.75f;
		if (v < 1f / d) return k * v * v;
		if (v < 2f / d) { v -= 1.5f / d; return k * v * v + 0.75f; }
		if (v < 2.5f / d) { v -= 2.25f / d; return k * v * v + 0.9375f; }
		v -= 2.625f / d;
		return k * v * v + 0.984375f;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
		Advance(0f);
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	/// <summary>Back to the start of the current direction; the delay is waited again.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }


}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

/// <summary>Turns between two sets of Euler angles (each angle goes the long way if asked: -180 -> 180 is a full turn).</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Quaternion.Euler(from * (1f - factor) + to * factor);
	}
}

/// <summary>Fades the object's widget, or its panel when it has no widget.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	[System.NonSerialized] float mAlpha = 1f;

	public float value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.alpha;
			UIPanel p = GetComponent<UIPanel>();
			return p != null ? p.alpha : mAlpha;
		}
		set
		{
			mAlpha = value;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) { w.alpha = value; return; }
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) p.alpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	public Color value
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : to; }
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }
}

/// <summary>Moves, turns and scales its object from one transform's values to another's.</summary>
public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	[System.NonSerialized] Vector3 mPos;
	[System.NonSerialized] Quaternion mRot;
	[System.NonSerialized] Vector3 mScale;
	[System.NonSerialized] bool mCached;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (to == null) return;
		if (!mCached) { mCached = true; mPos = transform.position; mRot = transform.rotation; mScale = transform.localScale; }
		Vector3 p0 = from != null ? from.position : mPos;
		Quaternion r0 = from != null ? from.rotation : mRot;
		Vector3 s0 = from != null ? from.localScale : mScale;
		transform.position = p0 * (1f - factor) + to.position * factor;
		transform.rotation = Quaternion.Slerp(r0, to.rotation, factor);
		transform.localScale = s0 * (1f - factor) + to.localScale * factor;
	}
}
