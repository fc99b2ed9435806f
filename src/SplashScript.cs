using UnityEngine;

/// <summary>
/// The splash page shown when the menu opens (MainMenuUI.splashScript). After splashTime seconds
/// it hands over to MainMenuUI.goFromSplash, which opens the landing page. An invitation that
/// arrives first ends the splash at once and leaves the landing page under the invitation card.
/// </summary>
public class SplashScript : MonoBehaviour
{
	public float splashTime = 3f;

	private bool isSplashOver;

	void Awake()
	{
		// goFromSplash hides CONTROLLER.CurrentPage, which is the splash until then.
		if (CONTROLLER.CurrentPage == null)
		{
			CONTROLLER.CurrentPage = gameObject;
		}
	}

	void Start()
	{
		Invoke("EndTheSplash", splashTime);
	}

	private void EndTheSplash()
	{
		if (isSplashOver)
		{
			return;
		}
		isSplashOver = true;
		if (CONTROLLER.CurrentPage == null)
		{
			CONTROLLER.CurrentPage = gameObject;
		}
		MainMenuUI.instance.goFromSplash();
		MainMenuUI.instance.initGameon();
		gameObject.SetActive(false);
	}

	/// <summary>Called by MainMenuUI.showTheInvitationCardPage before it opens the card.</summary>
	public void InvitationRecieved()
	{
		if (isSplashOver)
		{
			return;
		}
		isSplashOver = true;
		CancelInvoke("EndTheSplash");
		gameObject.SetActive(false);
		// Backing out of the card goes to the landing page, not back to the splash.
		CONTROLLER.PreviousPage = MainMenuUI.instance.obj_LandingPage;
		if (MainMenuUI.instance.googlePlayScript.SignoutFn != null)
		{
			MainMenuUI.instance.googlePlayScript.SignoutFn.Popup.SetActive(false);
		}
		if (MainMenuUI.instance.checkTheInternet())
		{
			MainMenuUI.instance.googlePlayScript.getTheLBdataToLandingPage();
		}
	}
}
