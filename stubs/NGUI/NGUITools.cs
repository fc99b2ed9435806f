// Stand-in for NGUI (Tasharen): NGUITools helpers (activate, destroy, add children) and the widget-bounds measure the tables use.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	/// <summary>Destroys at the end of the frame; a GameObject also leaves its parent at once, so layouts stop counting it.</summary>
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.SetParent(null);
		Object.Destroy(obj);
	}

	/// <summary>A copy of the prefab under the parent, at the parent's origin, unrotated and at scale 1.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null) go.name = prefab.name;
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (go == null || parent == null) return;
		Transform t = go.transform;
		t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	/// <summary>Random integer from min to max, both included.</summary>
	public static int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}

	/// <summary>Rectangle, in t's local space, that covers the active widgets of t and of its active children (an empty one at the origin if none).</summary>
	internal static Rect CalculateRelativeWidgetRect(Transform t)
	{
		bool any = false;
		float x0 = 0f, y0 = 0f, x1 = 0f, y1 = 0f;
		foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>(false))
		{
			if (!w.enabled) continue;
			Rect r = w.localRect;
			for (int c = 0; c < 4; ++c)
			{
				Vector3 p = t.InverseTransformPoint(w.transform.TransformPoint(new Vector3(c < 2 ? r.xMin : r.xMax, c % 2 == 0 ? r.yMin : r.yMax, 0f)));
				if (!any) { x0 = x1 = p.x; y0 = y1 = p.y; any = true; }
				else { x0 = Mathf.Min(x0, p.x); x1 = Mathf.Max(x1, p.x); y0 = Mathf.Min(y0, p.y); y1 = Mathf.Max(y1, p.y); }
			}
		}
		return Rect.MinMaxRect(x0, y0, x1, y1);
	}
}
