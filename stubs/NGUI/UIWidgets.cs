// Stand-in for NGUI (Tasharen): widgets (UIWidget, UILabel, UISprite, UITexture), UIPanel and UIRoot; they hold what is shown, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = Mathf.Clamp01(value); mColor = c; } }
	public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }
	public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }

	/// <summary>Rectangle in the widget's own space (centre pivot): x, y = bottom-left corner.</summary>
	internal Rect localRect { get { return new Rect(-mWidth * 0.5f, -mHeight * 0.5f, mWidth, mHeight); } }
}

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 20;
	public Overflow overflowMethod = Overflow.ShrinkContent;
	public int spacingY;

	/// <summary>The shown text; a label that resizes takes the size of its text (glyphs taken as half the font size wide, wrapped at the width).</summary>
	public string text { get { return mText; } set { mText = value ?? ""; Resize(); } }

	void Resize()
	{
		if (overflowMethod != Overflow.ResizeFreely && overflowMethod != Overflow.ResizeHeight) return;
		float glyph = mFontSize * 0.5f;
		string[] lines = mText.Split('\n');
		int count = 0, longest = 0;
		int perLine = Mathf.Max(1, Mathf.FloorToInt(mWidth / glyph));
		foreach (string l in lines)
		{
			longest = Mathf.Max(longest, l.Length);
			count += overflowMethod == Overflow.ResizeHeight ? Mathf.Max(1, (l.Length + perLine - 1) / perLine) : 1;
		}
		if (overflowMethod == Overflow.ResizeFreely) width = Mathf.CeilToInt(longest * glyph);
		height = count * (mFontSize + spacingY);
	}
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = "";
	[SerializeField] float mFillAmount = 1f;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UIPanel : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	[SerializeField] Vector4 mClipRange = Vector4.zero;

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	/// <summary>Offset of the clipped area; a scroll view moves the panel's transform and this by opposite amounts.</summary>
	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
	/// <summary>Clip region: centre x, y, width, height.</summary>
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }
	public GameObject cachedGameObject { get { return gameObject; } }

	public void SetRect(float x, float y, float width, float height)
	{
		mClipRange = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
	}

	/// <summary>Size of the screen in the UI's virtual pixels (scaled by the UIRoot's height).</summary>
	public Vector2 GetWindowSize()
	{
		Vector2 size = new Vector2(Screen.width, Screen.height);
		UIRoot root = UIRoot.FindRoot(transform);
		if (root != null && size.y > 0f) size *= root.activeHeight / size.y;
		return size;
	}

	/// <summary>Size of the clipped area, or of the window when the panel does not clip.</summary>
	public Vector2 GetViewSize()
	{
		if (mClipRange.z > 0f && mClipRange.w > 0f) return new Vector2(mClipRange.z, mClipRange.w);
		return GetWindowSize();
	}
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
	public int activeHeight { get { return manualHeight; } }

	static readonly System.Collections.Generic.List<UIRoot> mRoots = new System.Collections.Generic.List<UIRoot>();

	void OnEnable() { mRoots.Add(this); }
	void OnDisable() { mRoots.Remove(this); }

	/// <summary>The root above t, else the first active root.</summary>
	internal static UIRoot FindRoot(Transform t)
	{
		UIRoot r = t != null ? t.GetComponentInParent<UIRoot>() : null;
		return r != null ? r : mRoots.Count > 0 ? mRoots[0] : null;
	}
}
