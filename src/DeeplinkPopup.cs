/*
 * Shows one promotional popup and runs the action it describes. DeeplinkUpdateContent stores a
 * unique id, a Mode string and a link, turning purchase link names into store indexes.
 * UpdateDeeplinkPic fills in the picture once it is loaded. actionToDeeplinkButton branches on
 * Mode to open a play panel, the store, a purchase, the challenge screen, a URL or the location
 * step. Buynow maps the store index to an in-app product, and DeeplinkDoNotShow toggles a
 * PlayerPrefs key tied to the unique id.
 */
using UnityEngine;

public class DeeplinkPopup : MonoBehaviour
{
	public UITexture deeplinkPic;

	private string uniqueid;

	private string Mode;

	private string modeLink;

	public UILabel buttonText;

	public GameObject storeInit;

	public UILabel loading;

	/// <summary>
	/// Starts true and each DeeplinkDoNotShow call flips it. The PlayerPrefs key is written when
	/// the flag turns false and deleted when it turns true.
	/// </summary>
	private bool deeplinkDonNotShow = true;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void DeeplinkUpdateContent(string uniqueId, string mode, string modelink, string buttontext)
	{
		this.buttonText.text = buttontext;
		this.uniqueid = uniqueId;
		this.Mode = mode;
		this.modeLink = modelink;
		// Maps link names to store indexes for Mode 6; for example, "buycoins3" becomes "3" and
		// "adfree" becomes "6". Any other value is kept unchanged, and Mode 8 opens that raw value
		// as a URL.
		if (modelink == "buycoins0")
		{
			this.modeLink = "0";
		}
		else if (modelink == "buycoins1")
		{
			this.modeLink = "1";
		}
		else if (modelink == "buycoins2")
		{
			this.modeLink = "2";
		}
		else if (modelink == "buycoins3")
		{
			this.modeLink = "3";
		}
		else if (modelink == "buycoins4")
		{
			this.modeLink = "4";
		}
		else if (modelink == "buycoins5")
		{
			this.modeLink = "5";
		}
		else if (modelink == "adfree")
		{
			this.modeLink = "6";
		}
		else if (modelink == "buycoins7")
		{
			this.modeLink = "7";
		}
		else if (modelink == "buycoins8")
		{
			this.modeLink = "8";
		}
	}

	public void UpdateDeeplinkPic(Texture2D texture)
	{
		this.deeplinkPic.mainTexture = texture;
		this.loading.text = string.Empty;
	}

	public void DeeplinkDoNotShow()
	{
		if (this.deeplinkDonNotShow)
		{
			this.deeplinkDonNotShow = false;
		}
		else
		{
			this.deeplinkDonNotShow = true;
		}
		// The key includes the popup id, so each popup's choice is stored separately.
		string key = "deeplinkdonotshow" + this.uniqueid;
		if (!this.deeplinkDonNotShow)
		{
			PlayerPrefs.SetString(key, this.uniqueid);
		}
		else
		{
			PlayerPrefs.DeleteKey(key);
		}
	}

	/// <summary>
	/// Modes "1" to "4" store the same number in deeplinkButtonIndex before opening the play panel.
	/// A Mode matching no branch does nothing, and Mode "6" leaves the popup open.
	/// </summary>
	public void actionToDeeplinkButton()
	{
		UnityEngine.Debug.Log("Deeplinkmode====" + this.Mode);
		if (this.Mode == "0")
		{
			MainMenuUI.instance.googlePlayScript.deeplinkpopup.SetActive(false);
		}
		else if (this.Mode == "1")
		{
			MainMenuUI.instance.googlePlayScript.isfromdeeplinkpopup = true;
			MainMenuUI.instance.googlePlayScript.deeplinkButtonIndex = 1;
			MainMenuUI.instance.showSIngleOrMultiPlayerPlayPanel();
			MainMenuUI.instance.googlePlayScript.deeplinkpopup.SetActive(false);
		}
		else if (this.Mode == "2")
		{
			MainMenuUI.instance.googlePlayScript.isfromdeeplinkpopup = true;
			MainMenuUI.instance.googlePlayScript.deeplinkButtonIndex = 2;
			MainMenuUI.instance.showSIngleOrMultiPlayerPlayPanel();
			MainMenuUI.instance.googlePlayScript.deeplinkpopup.SetActive(false);
		}
		else if (this.Mode == "3")
		{
			MainMenuUI.instance.googlePlayScript.isfromdeeplinkpopup = true;
			MainMenuUI.instance.googlePlayScript.deeplinkButtonIndex = 3;
			MainMenuUI.instance.showSIngleOrMultiPlayerPlayPanel();
			MainMenuUI.instance.googlePlayScript.deeplinkpopup.SetActive(false);
		}
		else if (this.Mode == "4")
		{
			MainMenuUI.instance.googlePlayScript.isfromdeeplinkpopup = true;
			MainMenuUI.instance.googlePlayScript.deeplinkButtonIndex = 4;
			MainMenuUI.instance.showSIngleOrMultiPlayerPlayPanel();
			MainMenuUI.instance.googlePlayScript.deeplinkpopup.SetActive(false);
		}
		else if (this.Mode == "9")
		{
			MainMenuUI.instance.gettingLocationForGameOn();
			MainMenuUI.instance.googlePlayScript.deeplinkpopup.SetActive(false);
		}
		else if (this.Mode == "5")
		{
			if (MainMenuUI.instance.checkTheInternet())
			{
				CONTROLLER.CurrentPage = MainMenuUI.instance.obj_StorePage;
				MainMenuUI.instance.obj_LandingPage.SetActive(false);
				MainMenuUI.instance.obj_StorePage.SetActive(true);
				MainMenuUI.instance.googlePlayScript.deeplinkpopup.SetActive(false);
				// The Analytics.gua hit is sent whenever the store opens. The AnalyticsController
				// events are sent only if a second connection check passes.
				Analytics.gua.sendEventHit("Click", "Store", null, -1);
				if (MainMenuUI.instance.checkTheInternet())
				{
					AnalyticsController.Instance.LogEvent("Store", "Click");
					AnalyticsController.Instance.FirebaselogEvent("Store");
				}
			}
			else
			{
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
			}
		}
		else if (this.Mode == "6")
		{
			if (MainMenuUI.instance.checkTheInternet())
			{
				// int.Parse throws FormatException unless modeLink is numeric. For example, link
				// "buycoins3" gives index 3, which Buynow buys as "buycoins4".
				MainMenuUI.instance.store.selectedIndex = int.Parse(this.modeLink);
				this.Buynow();
				Analytics.gua.sendEventHit("Click", "Store", null, -1);
				if (MainMenuUI.instance.checkTheInternet())
				{
					AnalyticsController.Instance.LogEvent("Store", "Click");
					AnalyticsController.Instance.FirebaselogEvent("Store");
				}
			}
			else
			{
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
			}
		}
		else if (this.Mode == "7")
		{
			if (MainMenuUI.instance.checkTheInternet())
			{
				// The challenge screen needs a signed-in player. Otherwise a sign-in popup is
				// shown and the deeplink popup stays open.
				if (GoogleRealTime.isSigned)
				{
					MainMenuUI.instance.googlePlayScript.deeplinkpopup.SetActive(false);
					MainMenuUI.instance.ChallengeAFriendMode();
				}
				else
				{
					MainMenuUI.instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
				}
			}
			else
			{
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
			}
		}
		else if (this.Mode == "8")
		{
			MainMenuUI.instance.googlePlayScript.deeplinkpopup.SetActive(false);
			Application.OpenURL(this.modeLink);
		}
	}

	/// <summary>
	/// Indexes 0 to 5 buy "buycoins1" to "buycoins6" (index plus one). Index 6 buys "adfree" but
	/// logs "Store_noads", and 7 and 8 buy "buycoins7" and "buycoins8". Any other index buys
	/// nothing.
	/// </summary>
	private void Buynow()
	{
		if (MainMenuUI.instance.store.selectedIndex == 0)
		{
			Prime31.GoogleIAB.purchaseProduct("buycoins1");
			AnalyticsController.Instance.inappEvents(0, "buycoins1");
		}
		else if (MainMenuUI.instance.store.selectedIndex == 1)
		{
			Prime31.GoogleIAB.purchaseProduct("buycoins2");
			AnalyticsController.Instance.inappEvents(0, "buycoins2");
		}
		else if (MainMenuUI.instance.store.selectedIndex == 2)
		{
			Prime31.GoogleIAB.purchaseProduct("buycoins3");
			AnalyticsController.Instance.inappEvents(0, "buycoins3");
		}
		else if (MainMenuUI.instance.store.selectedIndex == 3)
		{
			Prime31.GoogleIAB.purchaseProduct("buycoins4");
			AnalyticsController.Instance.inappEvents(0, "buycoins4");
		}
		else if (MainMenuUI.instance.store.selectedIndex == 4)
		{
			Prime31.GoogleIAB.purchaseProduct("buycoins5");
			AnalyticsController.Instance.inappEvents(0, "buycoins5");
		}
		else if (MainMenuUI.instance.store.selectedIndex == 5)
		{
			Prime31.GoogleIAB.purchaseProduct("buycoins6");
			AnalyticsController.Instance.inappEvents(0, "buycoins6");
		}
		else if (MainMenuUI.instance.store.selectedIndex == 6)
		{
			UnityEngine.Debug.Log("buyNow :: called");
			Prime31.GoogleIAB.purchaseProduct("adfree");
			AnalyticsController.Instance.inappEvents(0, "Store_noads");
		}
		else if (MainMenuUI.instance.store.selectedIndex == 7)
		{
			UnityEngine.Debug.Log("buythecoins_7.....1");
			Prime31.GoogleIAB.purchaseProduct("buycoins7");
			AnalyticsController.Instance.inappEvents(0, "buycoins7");
		}
		else if (MainMenuUI.instance.store.selectedIndex == 8)
		{
			UnityEngine.Debug.Log("buythecoins_7.....1");
			Prime31.GoogleIAB.purchaseProduct("buycoins8");
			AnalyticsController.Instance.inappEvents(0, "buycoins8");
		}
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}
}
