using UnityEngine;

/// <summary>
/// Page dots under the paged local-multiplayer help (MainMenuUI.infoToLocalMultiplayer): the dot
/// of the page the scroll view shows is lit. Pages are pageWidth apart horizontally.
/// </summary>
public class DotIndicatorForPages : MonoBehaviour
{
	public static DotIndicatorForPages instance;

	public UIScrollView scrollView;
	public UIWidget[] dots = new UIWidget[0];
	public float pageWidth;
	public Color activeColor = Color.white;
	public Color inactiveColor = new Color(1f, 1f, 1f, 0.35f);
	public int currentPage = -1;
	Vector3 firstPagePosition;

	void Awake()
	{
		instance = this;
		firstPagePosition = scrollView.transform.localPosition;
		if (pageWidth <= 0f && scrollView.panel != null)
		{
			pageWidth = scrollView.panel.GetViewSize().x;
		}
	}

	void Update()
	{
		if (pageWidth <= 0f || dots.Length == 0)
		{
			return;
		}
		float moved = firstPagePosition.x - scrollView.transform.localPosition.x;
		ShowPage(Mathf.Clamp(Mathf.RoundToInt(moved / pageWidth), 0, dots.Length - 1));
	}

	/// <summary>
	/// Back to the first page (the help opens and closes on it).
	/// </summary>
	public void setFirstPage()
	{
		scrollView.ResetPosition();
		scrollView.transform.localPosition = firstPagePosition;
		ShowPage(0);
	}

	void ShowPage(int page)
	{
		if (page == currentPage)
		{
			return;
		}
		currentPage = page;
		for (int i = 0; i < dots.Length; i++)
		{
			dots[i].color = i == page ? activeColor : inactiveColor;
		}
	}
}
