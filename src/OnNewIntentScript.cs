/*
 * Takes pipe-delimited messages from the native layer and turns them into menu actions. Start
 * stores this component in the static instance, hides the update popup and, five seconds later,
 * asks the native object to check for pending challenge, deep-link and update intents, passing
 * callback names with each request. The replies arrive in onNewIntent, which splits on '|' and
 * picks a branch by the key in the first field. That branch shows the update popup, asks the
 * Facebook SDK for app links, forwards a challenge invitation or reports a declined challenge.
 * Returning from pause runs Start again, so the delayed check repeats.
 */
using UnityEngine;
using Facebook.Unity;

//==============================================class name===============OnNewIntentScript==================================
public class OnNewIntentScript : MonoBehaviour {

	/// <summary>
	/// Popup shown by an update message; actionsToUpdatePopup hides it again.
	/// </summary>
	public GameObject updatePopUp;
	/// <summary>
	/// Receives the update text, one line per '$'-separated segment.
	/// </summary>
	public UILabel updateLabel;
	public UIScrollView upScroll;
	//==========================static instance variable declaration===============================================
	public static OnNewIntentScript instance ;

	//============================================const string declaration===========================================
	public const string CHALLENGE_DATA="challengedata";
	/// <summary>
	/// Each key is matched with Contains against the first '|' field, so it only has to appear
	/// somewhere in that field.
	/// </summary>
	public const string CHALLENGE_REPLY_DATA="challengeReplyData";
	public const string UPDATE_DATA="updateData";
	public const string INTERNAL_DEEP_LINKING_DATA="internalDeepLinkingData";
	public const string INSTALL_REFERRER_DATA="installReferrerData";

	//=================================================function definition===========================================
	void Start () {
		instance = this;
		updatePopUp.SetActive (false);
		// The check is delayed by five seconds rather than run at once.
		Invoke ("checkTheAnyNewIntent", 5.0f);
	}

	//===================================================checkTheAnyNewIntent==========================================
	public void checkTheAnyNewIntent()
	{
		Debug.Log ("==========OnNewIntentScript checkTheAnyChallenge checkTheAnyChallenge======");
		Debug.Log ("0000000000000");
		MainMenuUI.instance.objNative.Call ("checkAnyNewIntent", new object[] {"CHALLENGE", "OnNewIntent","onNewIntent"});
		Debug.Log ("1111111111111");
		MainMenuUI.instance.objNative.Call ("checkAnyNewIntent", new object[] {"INTERNAL_DEEPLINKING", "OnNewIntent","onNewIntent"});
		Debug.Log ("22222222222");
		MainMenuUI.instance.objNative.Call ("checkAnyNewUpdate", new object[] {"UPDATEGAME", "OnNewIntent","onNewIntent"});
		Debug.Log ("33333333333");
	}

	public void actionsToUpdatePopup()
	{
		// The pressed button's tag must be a numeric string, since int.Parse throws otherwise. Tag
		// 1 opens the store page, or reports a missing connection. Tag 2 only closes the popup,
		// and any other tag does nothing.
		switch( int.Parse( UICamera.selectedObject.tag))
		{
		case 1:updatePopUp.SetActive(false);
			if(MainMenuUI.instance.checkTheInternet ())
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.solvira.realcarrom");
			}
			else
			{
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.",0);
			}
			break;
		case 2:updatePopUp.SetActive(false);
			
			break;
		}
	}





	/// <summary>
	/// Callback for FetchDeferredAppLinkData. It only logs each field of the result.
	/// </summary>
	public void DeepLinkCallBack2(IAppLinkResult result) {
		
		Debug.Log ("b1referafriend0.....");
		
		
		
		Debug.Log ("\t....."+result.Url);
		
		
		
		Debug.Log ("b1referafriendresult2....."+result.RawResult);
		
		Debug.Log ("b1referafriendresult2....."+result.TargetUrl);
		
		Debug.Log ("b1referafriendresult2....."+result.ToString ());
		
		Debug.Log ("b1referafriendresult2....."+result.Extras);
		
		Debug.Log ("b1referafriendresult2....."+result.Ref);

		Debug.Log ("b1referafriendresult2....."+result.Error);


	}

	/// <summary>
	/// Callback for GetAppLink. It only logs the same fields as DeepLinkCallBack2.
	/// </summary>
	public void DeepLinkCallBack1(IAppLinkResult result) {
		
		Debug.Log ("b1referafriend0.....");
		
		
		
		Debug.Log ("\t....."+result.Url);
		
		
		
		Debug.Log ("b1referafriendresult1....."+result.RawResult);
		
		Debug.Log ("b1referafriendresult1....."+result.TargetUrl);
		
		Debug.Log ("b1referafriendresult1....."+result.ToString ());
		
		Debug.Log ("b1referafriendresult1....."+result.Extras);
		
		Debug.Log ("b1referafriendresult1....."+result.Ref);

		Debug.Log ("b1referafriendresult1....."+result.Error);


	}


	//==========================================receivecall reciver CallBack===================================================
	public void onNewIntent(string data)
	{
		Debug.Log("OnNewIntentScript onNewIntent======"+data);
		
		// For example, "challengeReplyData|m|id|name|url|2" splits into six fields, with the
		// status in temp[5].
		string[] temp = data.Split('|');
		if(temp.Length > 0)
		{
			// Update messages are acted on only while the landing page is active. Otherwise the
			// message falls through to the other keys, none of which it contains, so it is
			// ignored.
			if(temp[0].Contains(UPDATE_DATA) && MainMenuUI.instance.obj_LandingPage.activeSelf)
			{

				updateLabel.text=string.Empty;
				SmartAction.Instance.DoLandingPage ();
				updatePopUp.SetActive(true);

				string str=temp[1];
				string[] arraystr= str.Split('$');
				// Segments "a$b" produce the text "a\nb\n", so there is a trailing newline.
				for(int i=0;i<arraystr.Length;i++)
				{
					updateLabel.text+= arraystr[i]+"\n";
				}


				// Resets the scroll view after the text changes, so the label is shown from its
				// start position.
				upScroll.Scroll(0);
				upScroll.ResetPosition();
			}
			else if(temp[0].Contains(INTERNAL_DEEP_LINKING_DATA))
			{
				Debug.Log("=============OnNewIntentScript onNewIntent INTERNAL_DEEP_LINKING_DATA is received==========="+temp[1]);

				if (MainMenuUI.instance.objNative != null) 
				{
					
				}
			}
			else if(temp[0].Contains(INSTALL_REFERRER_DATA))
			{
				Debug.Log("=============OnNewIntentScript onNewIntent INSTALL_REFERRER_DATA is received==========="+temp[1]);

				// Both the current app link and the deferred app link are requested. Their results
				// are only logged.
				FB.GetAppLink(DeepLinkCallBack1);

				FB.Mobile.FetchDeferredAppLinkData(DeepLinkCallBack2);





				if (MainMenuUI.instance.objNative != null) 
				{
					Debug.Log ("");
					Debug.Log ("");
				}
			}
			else if(temp[0].Contains(CHALLENGE_DATA))
			{
				Debug.Log ("CHALLENGERECEIVED..");
				// The retry counter is reset for every challenge message, even one too short to
				// use.
				GoogleRealTime.tryCount = 0;
				// At least eight fields are needed, because indices up to 7 are passed on. Shorter
				// messages are dropped.
				if(temp.Length > 7)
				{
					Debug.Log("OnNewIntentScript challengedata keyname======"+temp[0]);
					Debug.Log("OnNewIntentScript mode======"+temp[1]);
					Debug.Log("OnNewIntentScript SenderId======"+temp[2]);
					Debug.Log("OnNewIntentScript SenderName======"+temp[3]);
					Debug.Log("OnNewIntentScript SenderProfileUrl======"+temp[4]);
					Debug.Log("OnNewIntentScript Intime======"+temp[5]);
					long longVal= 0;
					Debug.Log("OnNewIntentScript longVal======"+longVal);
					// Sender id, name and profile URL come before the mode, and the long argument
					// is always zero.
					MainMenuUI.instance.googlePlayScript.OnInvitationReceived (temp[2], temp[3], temp[4], temp[1], longVal, temp[5],temp[6],temp[7]);
					Debug.Log("OnNewIntentScript data======"+longVal);
				}
			}
			else if(temp[0].Contains(CHALLENGE_REPLY_DATA))
			{
				Debug.Log ("pushnotificationReceiveIntent..");
				Debug.Log("OnNewIntentScript challengedata keyname======"+temp[0]);
				Debug.Log("OnNewIntentScript mode======"+temp[1]);
				Debug.Log("OnNewIntentScript SenderId======"+temp[2]);
				Debug.Log("OnNewIntentScript SenderName======"+temp[3]);
				Debug.Log("OnNewIntentScript SenderProfileUrl======"+temp[4]);
				Debug.Log("OnNewIntentScript Intime======"+temp[5]);
				Debug.Log(MainMenuUI.instance.obj_MultiPlayerSelection.activeSelf);
				// A reply only has an effect while the multiplayer selection screen is active.
				// Status "3" means the opponent is busy and "2" means a decline, and other values
				// are ignored.
				if(MainMenuUI.instance.obj_MultiPlayerSelection.activeSelf && temp[5]=="3")
				{
					// The pending match is exited and the friends list hidden before the decline
					// popup appears.
					MultiPlayerScript.instance.exitNow();
					MainMenuUI.instance.friendsListUi.SetActive(false);
					MainMenuUI.instance.declinePopup.SetActive(true);
					MainMenuUI.instance.declinePopupText.text="Sorry! Your opponent is playing another match and cannot receive your challenge right now.Please try again later!";
				}
				else if(MainMenuUI.instance.obj_MultiPlayerSelection.activeSelf && temp[5]=="2")
				{
					Debug.Log("Inside Reject");
					MultiPlayerScript.instance.exitNow();
					MainMenuUI.instance.friendsListUi.SetActive(false);
					MainMenuUI.instance.declinePopup.SetActive(true);
					MainMenuUI.instance.declinePopupText.text="Sorry! Your opponent has declined your challenge";
				}
			}
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if(!pauseStatus)
		{
			// Running Start again on resume re-assigns the instance, hides the update popup and
			// schedules another delayed intent check.
			Start ();
		}
	}
}
