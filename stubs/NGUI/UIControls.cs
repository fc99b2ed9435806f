// Stand-in for NGUI (Tasharen): EventDelegate, UICamera, buttons, toggles, inputs, pop-up lists and progress bars, with their state and callbacks.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A callback held in an NGUI event list (onClick, onChange, onFinished, onSubmit).</summary>
public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;
	public bool oneShot;

	public EventDelegate(Callback call) { mCallback = call; }

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	/// <summary>Runs every callback of the list; one-shot ones are removed after running.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null) { list.RemoveAt(i); continue; }
			del.Execute();
			if (i >= list.Count || list[i] != del) continue;
			if (del.oneShot) list.RemoveAt(i); else ++i;
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}
}

/// <summary>The NGUI event system: which object is selected, hovered or touched. The start and tests set these before calling a button's method.</summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject current;
		public GameObject pressed;
	}

	static GameObject mSelected;

	public static GameObject selectedObject { get { return mSelected; } set { mSelected = value; } }
	public static GameObject hoveredObject;
	public static MouseOrTouch currentTouch;
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;

	[System.NonSerialized] protected State mState = State.Normal;
	[System.NonSerialized] protected bool mInitDone;
	[System.NonSerialized] protected Color mDefaultColor = Color.white;
	[System.NonSerialized] protected UIWidget mWidget;

	public State state { get { return mState; } set { SetState(value, false); } }

	protected void Init()
	{
		if (mInitDone) return;
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		if (mWidget != null) mDefaultColor = mWidget.color;
	}

	protected void Start() { Init(); }

	/// <summary>Changes the state and the target widget's colour (at once; there is no fade here).</summary>
	public virtual void SetState(State state, bool instant)
	{
		Init();
		mState = state;
		if (mWidget == null) return;
		switch (state)
		{
			case State.Hover: mWidget.color = hover; break;
			case State.Pressed: mWidget.color = pressed; break;
			case State.Disabled: mWidget.color = disabledColor; break;
			default: mWidget.color = mDefaultColor; break;
		}
	}
}

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] string mNormalSprite;

	/// <summary>A button is enabled when the component and its collider are; disabling turns the collider off and greys it.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider c = GetComponent<Collider>();
			return c == null || c.enabled;
		}
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	/// <summary>Sprite shown in the normal state; setting it shows it on the target sprite.</summary>
	public string normalSprite
	{
		get { Init(); return mNormalSprite; }
		set
		{
			Init();
			mNormalSprite = value;
			UISprite sp = tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : null;
			if (sp != null && mState == State.Normal) sp.spriteName = value;
		}
	}

	void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group;
	public UIWidget activeSprite;
	public bool startsActive;
	public bool optionalNone;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[System.NonSerialized] bool mIsActive;
	[System.NonSerialized] bool mStarted;

	/// <summary>Checked state. In a group, unchecking the checked toggle is refused (unless optionalNone): another one must be checked instead.</summary>
	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionalNone) Set(value);
		}
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	void Start()
	{
		if (mStarted) return;
		mStarted = true;
		mIsActive = !startsActive;
		Set(startsActive, false);
	}

	void OnClick()
	{
		Collider c = GetComponent<Collider>();
		if (enabled && (c == null || c.enabled)) value = !value;
	}

	/// <summary>Checks or unchecks; checking unchecks the other toggles of the same group; onChange runs (with current set) when notify.</summary>
	public void Set(bool state, bool notify = true)
	{
		if (!mStarted)
		{
			startsActive = state;
			mStarted = true;
			mIsActive = !state;
		}
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			foreach (UIToggle t in list.ToArray())
				if (t != this && t != null && t.group == group) t.Set(false, notify);
		}
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		if (notify)
		{
			UIToggle prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public static UIInput selection;

	public UILabel label;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mValue = "";

	/// <summary>The typed text; the label shows it.</summary>
	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (v == mValue) { UpdateLabel(); return; }
			mValue = v;
			UpdateLabel();
			UIInput prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	public string text { get { return value; } set { this.value = value; } }

	/// <summary>Whether this field has the keyboard focus.</summary>
	public bool isSelected
	{
		get { return selection == this; }
		set { if (value) selection = this; else if (selection == this) selection = null; }
	}

	void UpdateLabel() { if (label != null) label.text = mValue; }

	void OnDisable() { if (selection == this) selection = null; }
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mSelectedItem;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			UIPopupList prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	public void Clear() { items.Clear(); }

	public void AddItem(string text) { items.Add(text); }
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			UIProgressBar prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}
}
