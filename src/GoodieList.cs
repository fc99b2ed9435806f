/*
 * Fills one entry of the goodies list from Goodies.Instance.GoodiesList, using the GameObject's
 * name as the list index. It then downloads the entry's banner image and wires its drag areas to
 * the shared scroll views. Tapping the entry opens the entry's app URL when one is set.
 */
using System.Collections;
using UnityEngine;

public class GoodieList : MonoBehaviour {
    Goodies GoodiesScript;
    public GameObject bannerImg;
    public UILabel imgLoadingText, descText, smallCapText, coinsText;
    public GameObject bgGO;
    UIScrollView GoodiesScroll,MainScroll;
    int goodieIndex;
	// Use this for initialization
	protected void Start () {
        GoodiesScript = GameObject.Find("02_LandingPagePanel").GetComponent<Goodies>();
       
        // int.Parse throws if the name is not a plain integer, and the resulting index must lie
        // within GoodiesList.
        goodieIndex = int.Parse(gameObject.name);
        // AdType "1" fills the description, caption and bonus coins; "0" fills only the
        // description; any other value leaves the labels untouched.
        if (Goodies.Instance.GoodiesList[goodieIndex].AdType== "1")
        {
            descText.text = Goodies.Instance.GoodiesList[goodieIndex].Desc;
            smallCapText.text = Goodies.Instance.GoodiesList[goodieIndex].SmallCaption;
            coinsText.text = Goodies.Instance.GoodiesList[goodieIndex].BonusCoins;
        }
        else if (Goodies.Instance.GoodiesList[goodieIndex].AdType == "0")
        {
            descText.text = Goodies.Instance.GoodiesList[goodieIndex].Desc;
        }
        StartCoroutine(LoadAdBanner(goodieIndex, bannerImg));
        LateStart();
    }

    private void LateStart()
    {
        GoodiesScroll = GoodiesScript.ScrollList;
        MainScroll = GoodiesScript.MainScrollView;
        // Needs at least two UIDragScrollView components under bgGO: the first drags the goodies
        // list, the second drags the main page.
        bgGO.GetComponentsInChildren<UIDragScrollView>()[0].scrollView = GoodiesScroll;
        bgGO.GetComponentsInChildren<UIDragScrollView>()[1].scrollView = MainScroll;
    }

    public void OpenPage()
    {
        if (Goodies.Instance.GoodiesList[goodieIndex].AppUrl != string.Empty)
        {
            Application.OpenURL(Goodies.Instance.GoodiesList[goodieIndex].AppUrl);
        }
    }

    IEnumerator LoadAdBanner(int index, GameObject _go)
    {

        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        if (Goodies.Instance.GoodiesList[index].ImgUrl != string.Empty)
        {
            WWW www = new WWW(Goodies.Instance.GoodiesList[index].ImgUrl);
            yield return www;

            if (www.isDone)
            {
                if (null == www.error || www.error == string.Empty)
                {
                    www.LoadImageIntoTexture(ProfilePic2D);
                    // Skips the assignment when no target object is passed or it has been
                    // destroyed.
                    if (_go != null)
                    {
                        _go.GetComponent<UITexture>().mainTexture = ProfilePic2D;
                    }
                }
            }
        }
    }


}
