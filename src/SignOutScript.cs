/*
 * Shows a sign-out popup filled from CONTROLLER's cached profile values, and signs out through the
 * Google Play script while clearing the main menu's alert grid. It also shares the user's unique
 * id through an Android send intent. Start stores the component in a static field so other scripts
 * can reach it.
 */
using UnityEngine;

public class SignOutScript : MonoBehaviour {

	public UILabel XP;
	public UILabel Coins;
	public UILabel UserName;
	public UILabel content;
	public UILabel content1;
	public UITexture userPhoto;
    public static SignOutScript instance;
    public GameObject Popup;
    public UILabel uniqueUserString;
	// Use this for initialization
	void Start () {
        // instance stays null until Start has run on this object.
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Always shows content and hides content1, then copies the cached XP, coins, name, photo and
    /// unique id into the popup.
    /// </summary>
    public void ShowSignOutPopUp()
    {
        Popup.SetActive(true);
        content1.gameObject.SetActive(false);
        content.gameObject.SetActive(true);
        XP.text = CONTROLLER.xpValue;
        Coins.text = CONTROLLER.coinsValue;
        UserName.text = CONTROLLER.UserName;
        userPhoto.mainTexture = CONTROLLER.UserTexture;
        uniqueUserString.text = CONTROLLER.uniqueUserString;
    }

    /// <summary>
    /// Without internet nothing is signed out and a native toast is shown instead. With internet
    /// the sign-out is requested, every alert row is destroyed, the alert count text is cleared,
    /// the list is emptied and the alert circle is hidden.
    /// </summary>
    public void SignOutFn()
    {
		Debug.Log ("Signout once====");
        if(MainMenuUI.instance.checkTheInternet())
        {
            MainMenuUI.instance.googlePlayScript.SignOutManual();
            if(MainMenuUI.instance.alertGridItems != null)
            {
                foreach (GameObject loadedGridItem in MainMenuUI.instance.alertGridItems)
                {
                    NGUITools.Destroy(loadedGridItem);
                    MainMenuUI.instance.alertCount.text = string.Empty;
                }
                MainMenuUI.instance.alertGridItems.Clear();
                MainMenuUI.instance.alertCircle.SetActive(false);
            }
        }
        else
        {
            MainMenuUI.instance.objNative.Call("showTheToast", "No Internet Connection.");
        }
    }

    public void ClosePopUp()
    {
        Popup.SetActive(false);
    }

	/// <summary>
	/// The subject is the user name joined directly to the prefix, so name N gives NReal carrom
	/// Unique Id. An id shorter than 2 characters is replaced by ReSend. The text goes into an
	/// ACTION_SEND text/plain intent that is started from Unity's current activity, which lets
	/// Android pick the app that sends it.
	/// </summary>
	public void shareUniqueId(){
		string subject = "Real carrom Unique Id ";
		string message;
		string uniqueidString;
		uniqueidString = CONTROLLER.uniqueUserString;
		string userName = CONTROLLER.UserName;
		if(uniqueidString.Length <2){
			uniqueidString = "ReSend";
		}
		subject = userName + subject;

		message = "Challenge with me!\nMy Real Carrom Unique Id: "+uniqueidString;

		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
	}
}
