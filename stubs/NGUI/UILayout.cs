// Stand-in for NGUI (Tasharen): layout (UIGrid, UITable, UIAnchor) and scrolling (UIScrollView, UIDragScrollView, UICenterOnChild, SpringPanel); positions really change.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its children out in cells of cellWidth x cellHeight, maxPerLine to a line (0 = one line).</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;

	[System.NonSerialized] bool mReposition;

	/// <summary>Setting it lays the grid out again on its next Update.</summary>
	public bool repositionNow { get { return mReposition; } set { if (value) { mReposition = true; enabled = true; } } }

	void Start() { Reposition(); enabled = false; }

	void Update()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	/// <summary>The children that take part in the layout (active ones when hideInactive), in layout order.</summary>
	public List<Transform> GetChildList()
	{
		List<Transform> list = Children(transform, hideInactive, sorting == Sorting.Alphabetic);
		if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return list;
	}

	/// <summary>The children of parent in order, only the active ones when hideInactive, sorted by name when alphabetic (UIGrid and UITable).</summary>
	internal static List<Transform> Children(Transform parent, bool hideInactive, bool alphabetic)
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < parent.childCount; ++i)
		{
			Transform t = parent.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index < list.Count ? list[index] : null;
	}

	public void Reposition()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

/// <summary>Lays its children out in rows of `columns` (0 = one column), each cell as large as the widgets of the child.</summary>
public class UITable : MonoBehaviour
{
	public enum Direction { Down }
	public enum Sorting { None, Alphabetic }

	public int columns;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;

	[System.NonSerialized] bool mReposition;

	public bool repositionNow { get { return mReposition; } set { if (value) { mReposition = true; enabled = true; } } }

	void Start() { Reposition(); enabled = false; }

	void LateUpdate()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	public List<Transform> GetChildList() { return UIGrid.Children(transform, hideInactive, sorting == Sorting.Alphabetic); }

	public void Reposition()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int cols = columns > 0 ? columns : 1;
		int rows = (list.Count + cols - 1) / cols;
		Rect[] b = new Rect[list.Count];
		float[] colW = new float[cols];
		float[] rowH = new float[rows];
		for (int i = 0; i < list.Count; ++i)
		{
			b[i] = NGUITools.CalculateRelativeWidgetRect(list[i]);
			colW[i % cols] = Mathf.Max(colW[i % cols], b[i].width);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], b[i].height);
		}
		float y = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < list.Count; ++c)
			{
				int i = r * cols + c;
				Transform t = list[i];
				Vector3 p = t.localPosition;
				p.x = x + padding.x - b[i].xMin;
				p.y = direction == Direction.Down ? -y - padding.y - b[i].yMax : y + padding.y - b[i].yMin;
				t.localPosition = p;
				x += colW[c] + padding.x * 2f;
			}
			y += rowH[r] + padding.y * 2f;
		}
	}
}

/// <summary>Places its object at a side of its container's widget (or of the screen when there is none), plus pixelOffset, every Update.</summary>
public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	public GameObject container;
	public Side side = Side.Center;
	/// <summary>Real NGUI defaults to true; here false, because the game moves anchors (side, pixelOffset) while they are shown.</summary>
	public bool runOnlyOnce;
	public Vector2 relativeOffset = Vector2.zero;
	public Vector2 pixelOffset = Vector2.zero;

	void Update()
	{
		UIRoot root = UIRoot.FindRoot(transform);
		Transform rt = root != null ? root.transform : null;
		Rect rect;
		UIWidget w = container != null ? container.GetComponent<UIWidget>() : null;
		if (w != null)
		{
			Rect lr = w.localRect;
			Vector3 a = ToRoot(rt, w.transform.TransformPoint(new Vector3(lr.xMin, lr.yMin, 0f)));
			Vector3 b = ToRoot(rt, w.transform.TransformPoint(new Vector3(lr.xMax, lr.yMax, 0f)));
			rect = Rect.MinMaxRect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y));
		}
		else
		{
			Vector2 size = new Vector2(Screen.width, Screen.height);
			if (root != null && size.y > 0f) size *= root.activeHeight / size.y;
			rect = new Rect(-size.x * 0.5f, -size.y * 0.5f, size.x, size.y);
		}
		float fx = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? 0f : side == Side.Top || side == Side.Bottom || side == Side.Center ? 0.5f : 1f;
		float fy = side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? 0f : side == Side.Left || side == Side.Right || side == Side.Center ? 0.5f : 1f;
		Vector3 cur = ToRoot(rt, transform.position);
		Vector3 p = new Vector3(rect.xMin + rect.width * (fx + relativeOffset.x) + pixelOffset.x,
			rect.yMin + rect.height * (fy + relativeOffset.y) + pixelOffset.y, cur.z);
		transform.position = rt != null ? rt.TransformPoint(p) : p;
		if (runOnlyOnce) enabled = false;
	}

	static Vector3 ToRoot(Transform rt, Vector3 world) { return rt != null ? rt.InverseTransformPoint(world) : world; }
}

/// <summary>A clipped panel whose content moves: moving the transform by d moves the clip offset by -d.</summary>
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }

	public Movement movement = Movement.Horizontal;
	/// <summary>Wheel units to content pixels: Scroll(1) moves the content by 200 * scrollWheelFactor pixels.</summary>
	public float scrollWheelFactor = 0.25f;

	[System.NonSerialized] UIPanel mPanel;
	[System.NonSerialized] UICenterOnChild mCenter;
	[System.NonSerialized] bool mHasStart;
	[System.NonSerialized] Vector3 mStartPos;
	[System.NonSerialized] Vector2 mStartClip;

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }

	/// <summary>Set by a UICenterOnChild under this view when it is enabled; else the first one found in the children.</summary>
	public UICenterOnChild centerOnChild
	{
		get { if (mCenter == null) mCenter = GetComponentInChildren<UICenterOnChild>(); return mCenter; }
		set { mCenter = value; }
	}

	// Start, not Awake: the content's first place is the one set up after the component was added.
	void Start() { RememberStart(); }

	internal void RememberStart()
	{
		if (mHasStart) return;
		mHasStart = true;
		mStartPos = transform.localPosition;
		mStartClip = panel != null ? panel.clipOffset : Vector2.zero;
	}

	public void MoveRelative(Vector3 relative)
	{
		RememberStart();
		transform.localPosition += relative;
		if (panel != null) panel.clipOffset = panel.clipOffset - new Vector2(relative.x, relative.y);
	}

	/// <summary>Back to the start: the content as it was placed when the view woke.</summary>
	public void ResetPosition()
	{
		RememberStart();
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
		MoveRelative(mStartPos - transform.localPosition);
	}

	/// <summary>A mouse-wheel step: a negative delta moves vertical content up (horizontal content right), as NGUI's momentum does.</summary>
	public void Scroll(float delta)
	{
		if (!enabled || !gameObject.activeInHierarchy || delta == 0f) return;
		float d = delta * scrollWheelFactor * 200f;
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
		MoveRelative(movement == Movement.Horizontal ? new Vector3(-d, 0f, 0f) : new Vector3(0f, -d, 0f));
	}
}

/// <summary>Lets dragging its object drag the given scroll view (there is no dragging here; the link is kept).</summary>
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

/// <summary>Centres the child of its object that is closest to the middle of the scroll view's panel.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	[System.NonSerialized] GameObject mCentered;

	public GameObject centeredObject { get { if (mCentered == null) Recenter(); return mCentered; } }

	void OnEnable()
	{
		UIScrollView sv = GetComponentInParent<UIScrollView>();
		if (sv != null) sv.centerOnChild = this;
		Recenter();
	}

	public void Recenter()
	{
		UIScrollView sv = GetComponentInParent<UIScrollView>();
		UIPanel panel = sv != null ? sv.panel : GetComponentInParent<UIPanel>();
		if (panel == null) return;
		Vector4 clip = panel.baseClipRegion;
		Vector3 center = panel.transform.TransformPoint(new Vector3(clip.x + panel.clipOffset.x, clip.y + panel.clipOffset.y, 0f));
		float best = float.MaxValue;
		Transform closest = null;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - center).sqrMagnitude;
			if (d < best) { best = d; closest = t; }
		}
		if (closest == null) return;
		mCentered = closest.gameObject;
		Vector3 off = panel.transform.InverseTransformPoint(closest.position) - panel.transform.InverseTransformPoint(center);
		if (sv != null && sv.movement == UIScrollView.Movement.Horizontal) off.y = 0f;
		if (sv != null && sv.movement == UIScrollView.Movement.Vertical) off.x = 0f;
		off.z = 0f;
		Vector3 target = panel.transform.localPosition - Vector3.Scale(off, panel.transform.localScale);
		SpringPanel.Begin(panel.gameObject, target, springStrength);
	}
}

/// <summary>Springs a panel's local position toward a target over time, keeping its clip offset in step, then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
	public static SpringPanel current;

	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		UIScrollView sv = go.GetComponent<UIScrollView>();
		if (sv != null) sv.RememberStart();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		float dt = Time.unscaledDeltaTime;
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * dt));
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;
		transform.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		Vector3 d = after - before;
		if (panel != null) panel.clipOffset = panel.clipOffset - new Vector2(d.x, d.y);
		if (!done) return;
		enabled = false;
		if (onFinished != null)
		{
			current = this;
			try { onFinished(); }
			finally { current = null; }
		}
	}
}
