using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cross-promotion offer of the landing page's goodies strip. AdType "1" shows the
/// description, caption and bonus coins, "0" only the description (see GoodieList).
/// </summary>
[System.Serializable]
public class GoodiesOffer
{
	public string AdType = string.Empty;
	public string Desc = string.Empty;
	public string SmallCaption = string.Empty;
	public string BonusCoins = string.Empty;
	public string AppUrl = string.Empty;
	public string ImgUrl = string.Empty;
}

/// <summary>
/// The landing page's goodies strip (on the object "02_LandingPagePanel"): one GoodieList item
/// per offer, named by its index in GoodiesList, inside ScrollList, which itself sits in the
/// landing page's MainScrollView.
/// </summary>
public class Goodies : MonoBehaviour
{
	public static Goodies Instance;

	public List<GoodiesOffer> GoodiesList = new List<GoodiesOffer>();
	public UIScrollView MainScrollView;
	public UIScrollView ScrollList;
	public UIGrid goodiesGrid;
	// Template of an item (with GoodieList); kept inactive.
	public GameObject goodiePrefab;
	readonly List<GameObject> items = new List<GameObject>();

	void Awake()
	{
		Instance = this;
		if (goodiePrefab != null)
		{
			goodiePrefab.SetActive(false);
		}
	}

	void Start()
	{
		ShowTheGoodies();
	}

	/// <summary>
	/// Rebuilds the strip from GoodiesList.
	/// </summary>
	public void ShowTheGoodies()
	{
		foreach (GameObject item in items)
		{
			NGUITools.Destroy(item);
		}
		items.Clear();
		if (goodiePrefab == null)
		{
			return;
		}
		for (int i = 0; i < GoodiesList.Count; i++)
		{
			GameObject item = NGUITools.AddChild(goodiesGrid.gameObject, goodiePrefab);
			item.name = i.ToString();
			item.SetActive(true);
			items.Add(item);
		}
		goodiesGrid.repositionNow = true;
		ScrollList.ResetPosition();
	}
}
