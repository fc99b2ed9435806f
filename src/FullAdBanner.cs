/*
 * Shows a full-screen ad banner whose image is downloaded from a URL held in CONTROLLER, and logs
 * impressions and clicks when the analytics instance exists. LoadFullAdBanner must succeed before
 * ShowMe does anything, because the imageLoaded flag it sets gates display. Once shown, the banner
 * hides itself after one second or when tapped.
 */
using System.Collections;
using UnityEngine;

public class FullAdBanner : MonoBehaviour {
	public static FullAdBanner instance;
	public GameObject bannerHolderGO;
	public UITexture bannerGO;
	private bool imageLoaded =false;

	// Use this for initialization
	protected void Start () {
		// Publishes the most recently started instance through the static field.
		instance = this;
	}
	public void openLink(){

		if (CONTROLLER.InGameFullAdBannerAppURL != string.Empty) {
			if(GoogleMobileAnalytics.instance != null){
				GoogleMobileAnalytics.instance.LogEvent(CONTROLLER.InGameFullAdBannerGATrackingID, "Click", "CustomFullAd");
			}
			Application.OpenURL(CONTROLLER.InGameFullAdBannerAppURL);

		}
		HideMe();

	}
	public IEnumerator LoadFullAdBanner(){
		Debug.Log ("Load bannner==="+CONTROLLER.InGameFullAdBannerURL);
		// The 4x4 texture is only a placeholder; LoadImageIntoTexture replaces its size and
		// contents with the downloaded image.
		Texture2D ProfilePic2D = new Texture2D(4,4,TextureFormat.ARGB32,false);
		if(CONTROLLER.InGameFullAdBannerURL != string.Empty)
		{
			WWW www = new WWW(CONTROLLER.InGameFullAdBannerURL);
			yield return www;

			Debug.Log ("Load bannner==="+www.text);
			if(www.isDone)
			{
				// A null or empty error means success; on any failure imageLoaded stays false and
				// ShowMe does nothing.
				if(null == www.error || www.error == string.Empty)
				{
					Debug.Log ("Load bannnesdfsdfr==="+www.text);
					www.LoadImageIntoTexture(ProfilePic2D);
					imageLoaded =true;
					bannerGO.mainTexture = ProfilePic2D;
				}
			}
		}
	}

	private IEnumerator _hideAd()
	{
		yield return new WaitForSeconds(1);

		HideMe();
	}
	public void ShowMe(){
		Debug.Log ("sdfsdfsd==="+imageLoaded);

		if (imageLoaded) {
			if(GoogleMobileAnalytics.instance != null){
				GoogleMobileAnalytics.instance.LogEvent(CONTROLLER.InGameFullAdBannerGATrackingID, "Impression", "CustomFullAd");
			}
			 
		NGUITools.SetActive (bannerHolderGO, true);
		// Started by name so that HideMe's StopCoroutine by name can cancel it.
		StartCoroutine ("_hideAd");
	}
	}
	public void HideMe(){
		// Cancels any pending one-second auto-hide so that an earlier timer cannot fire after the
		// banner has closed.
		StopCoroutine ("_hideAd");
		NGUITools.SetActive (bannerHolderGO, false);
	}
}
