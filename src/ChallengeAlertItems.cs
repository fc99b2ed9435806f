/*
 * Drives one row of the challenge alert list. UpdateContent fills the row's label and stores the
 * friend, alert and game-type fields that later calls read. alertListButtonState branches on
 * alertType to start a challenge, answer an invitation, add a friend or call actionToAddAfriend. A
 * challenge goes out through a coroutine that posts a push-notification form to the game server.
 * On success it switches MainMenuUI to the multiplayer waiting screen and requests a friend-only
 * room. removeAlert asks the server to delete this row's alertID and, on success, destroys the row
 * and updates MainMenuUI's alert count.
 */
using System.Collections;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;

public class ChallengeAlertItems : MonoBehaviour
{
	private string friendName;

	public UILabel ListContentLabel;

	public string alertID;

	public UILabel errorpopup;

	/// <summary>
	/// Selects the branch in alertListButtonState: 3 or 4 start a challenge, 1 calls
	/// OnInvitationReceived, 2 adds a friend and 0 calls actionToAddAfriend; other values do
	/// nothing.
	/// </summary>
	public int alertType;

	public UILabel timer;

	public UILabel buttonState;

	private string friendNwid;

	private string challengeText;

	/// <summary>
	/// Each row's Start overwrites this, so when there are several rows it refers to the one that
	/// started most recently.
	/// </summary>
	public static ChallengeAlertItems instanse;

	/// <summary>
	/// Blocks a second challenge from this row. It is set true when a challenge coroutine starts
	/// and cleared five seconds later by stopchallengestart.
	/// </summary>
	private bool challengeStart;

	private string friendId = string.Empty;

	private string friendSignedBy = string.Empty;

	/// <summary>
	/// Read as an integer game mode, optionally followed by '$'-separated parts;
	/// alertListButtonState parses only the part before the first '$'.
	/// </summary>
	private string GameType = string.Empty;

	private void Start()
	{
		ChallengeAlertItems.instanse = this;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Called when the row is built. Only alertContent is shown; the name, ids and gameType are
	/// stored for alertListButtonState and the challenge coroutines.
	/// </summary>
	public void UpdateContent(string name, string alertContent, string aID, int type, string fId, string fSignedBy, string nwid, string gameType)
	{
		this.friendName = name;
		this.ListContentLabel.text = alertContent;
		this.alertID = aID;
		this.alertType = type;
		this.friendId = fId;
		this.friendSignedBy = fSignedBy;
		this.friendNwid = nwid;
		this.GameType = gameType;
	}

	public void UpdateContent(string bs)
	{
		this.buttonState.text = bs;
	}

	public void hideChallengeAlerts()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Deletes this row on the server using the alertID stored by UpdateContent. The row is removed
	/// locally only after the server reports status 1.
	/// </summary>
	public void removeGrid()
	{
		base.StartCoroutine(this.removeAlert(this.alertID));
	}

	private IEnumerator errorPopup()
	{
		yield return new WaitForSeconds(1f);
		this.errorpopup.text = string.Empty;
		yield break;
	}

	/// <summary>
	/// Posts action removealerts with the user id and this alert id, then reads removealerts.status
	/// from the JSON reply. A network error, or any status other than 0 or 1, leaves the row and
	/// the label unchanged.
	/// </summary>
	public IEnumerator removeAlert(string aId)
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "removealerts");
		form.AddField("userid", CONTROLLER.solviraUserID);
		form.AddField("aid", aId);
		WWW download = new WWW("https://www.gameserver.example/service/unity.php", form);
		yield return download;
		if (string.IsNullOrEmpty(download.error))
		{
			SimpleJSON.JSONNode jNode = SimpleJSON.JSONNode.Parse(download.text);
			int status = jNode["removealerts"]["status"].AsInt;
			if (status == 1)
			{
				// On success the row is destroyed and MainMenuUI's timer is reset to 120. The grid
				// is re-laid out and aCount drops by one; when it reaches zero the empty-list text
				// is shown.
				NGUITools.Destroy(base.gameObject);
				MainMenuUI.instance.timer = 120f;
				MainMenuUI.instance.timerOn1 = false;
				MainMenuUI.instance.alertGrid.repositionNow = true;
				MainMenuUI.instance.scrollviewComponent.ResetPosition();
				MainMenuUI.instance.aCount--;
				MainMenuUI.instance.objNative.Call("showTheToast", new object[]
				{
					"Deleting.. "
				});
				if (MainMenuUI.instance.aCount == 0)
				{
					MainMenuUI.instance.noAlerts.text = "No Alerts To Show";
					MainMenuUI.instance.clearAll.SetActive(false);
				}
			}
			else if (status == 0)
			{
				this.errorpopup.text = "try again later";
				base.StartCoroutine(this.errorPopup());
			}
		}
		yield break;
	}

	/// <summary>
	/// Called by name through Invoke in alertListButtonState, so renaming this method stops
	/// challengeStart from ever being cleared.
	/// </summary>
	private void stopchallengestart()
	{
		this.challengeStart = false;
	}

	/// <summary>
	/// Each check below tests the same single alertType value, so at most one branch body runs per
	/// tap.
	/// </summary>
	public void alertListButtonState()
	{
		if (this.alertType == 4 || this.alertType == 3)
		{
			CONTROLLER.isGameScreenInvitation = false;
			MainMenuUI.instance.googlePlayScript.gameScreenChallengeInvitation.PlayReverse();
			MainMenuUI.instance.isFromChallengeAlerts = true;
			if (MainMenuUI.instance.checkTheInternet())
			{
				// Returns early only when the player is signed in, a game client exists, and the
				// client is either not yet in the lobby or still has delayForChallenge left.
				if (GoogleRealTime.isSigned && MainMenuUI.instance.GameClientInstance != null && (MainMenuUI.instance.GameClientInstance.State != ClientState.JoinedLobby || MainMenuUI.instance.delayForChallenge > 0f))
				{
					if (MainMenuUI.instance.GameClientInstance.State != ClientState.JoinedLobby)
					{
						MainMenuUI.instance.objNative.Call("showTheToast", new object[]
						{
							"Please wait...connecting to lobby"
						});
					}
					else
					{
						// The cast truncates, so a remaining delay of 7.8 seconds is shown as
						// "Please try after 7 seconds".
						int num = (int)MainMenuUI.instance.delayForChallenge;
						MainMenuUI.instance.objNative.Call("showTheToast", new object[]
						{
							"Please try after " + num + " seconds"
						});
					}
					MainMenuUI.instance.isShowToastToLobby = true;
					return;
				}
			}
			else
			{
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
				MainMenuUI.instance.isFromChallengeAlerts = false;
			}
			MainMenuUI.instance.mpScript.BettingAssets.SetActive(false);
			MainMenuUI.instance.mpScript.scrollView.gameObject.SetActive(true);
			MainMenuUI.instance.mpScript.timer = 120f;
			MainMenuUI.instance.mpScript.tosscript.isPlayersConnected = false;
			MainMenuUI.instance.OpponentBet.text = "200";
			MainMenuUI.instance.mpScript.tosscript.BetTxt.text = "200";
			CONTROLLER.isMultiPlayer = true;
			UnityEngine.Debug.Log("ismultiplayertester..");
			if (!this.challengeStart)
			{
				// Example: GameType "4$1" splits to {"4", "1"}, so MPGameMode becomes 4 and
				// gameMode becomes "Timer". int.Parse throws FormatException if the first part is
				// not an integer, and an empty GameType is one such case.
				string[] array = this.GameType.Split(new char[]
				{
					"$"[0]
				});
				CONTROLLER.MPGameMode = int.Parse(array[0]);
				// Mode 3 logs no analytics event. A mode outside 1 to 5 leaves CONTROLLER.gameMode
				// at its previous value, and that value is still copied into SelectedGameType.
				if (CONTROLLER.MPGameMode == 1)
				{
					CONTROLLER.gameMode = "BlackWhite";
					AnalyticsController.Instance.FirebaselogEvent("CF_BW");
				}
				else if (CONTROLLER.MPGameMode == 2)
				{
					CONTROLLER.gameMode = "FreeStyle";
					AnalyticsController.Instance.FirebaselogEvent("CF_FREESTYLE");
				}
				else if (CONTROLLER.MPGameMode == 3)
				{
					CONTROLLER.gameMode = "Tournament";
				}
				else if (CONTROLLER.MPGameMode == 4)
				{
					CONTROLLER.gameMode = "Timer";
					AnalyticsController.Instance.FirebaselogEvent("CF_Blitz");
				}
				else if (CONTROLLER.MPGameMode == 5)
				{
					CONTROLLER.gameMode = "TrickShot";
					AnalyticsController.Instance.FirebaselogEvent("CF_Trick");
				}
				MainMenuUI.instance.SelectedGameType = CONTROLLER.gameMode;
				this.challengeStart = true;
				base.StartCoroutine(this.sendChallengeToFriend());
				base.Invoke("stopchallengestart", 5f);
			}
		}
		if (this.alertType == 1)
		{
			// Re-delivers the invitation held in googlePlayScript's try* fields, not any data
			// stored on this row.
			MainMenuUI.instance.googlePlayScript.OnInvitationReceived(MainMenuUI.instance.googlePlayScript.tryInviterId, MainMenuUI.instance.googlePlayScript.tryInviterName, MainMenuUI.instance.googlePlayScript.tryInviterProfileUrl, MainMenuUI.instance.googlePlayScript.tryInviterChallengeMode, MainMenuUI.instance.googlePlayScript.tryInviteInTime, MainMenuUI.instance.googlePlayScript.tryAlertId, MainMenuUI.instance.googlePlayScript.tryInviterSignedby, MainMenuUI.instance.googlePlayScript.tryinviterLoginId);
			MainMenuUI.instance.challengeAlertpanel.SetActive(false);
			CONTROLLER.isGameScreenInvitation = false;
			MainMenuUI.instance.googlePlayScript.gameScreenChallengeInvitation.PlayReverse();
		}
		if (this.alertType == 2)
		{
			// Passes this row's game object and label text to addAsFriend, then re-lays out the
			// alert grid.
			FriendsListScript.instance.addAsFriend(this.friendNwid, base.gameObject, this.ListContentLabel.text);
			MainMenuUI.instance.alertGrid.repositionNow = true;
			MainMenuUI.instance.scrollviewComponent.ResetPosition();
		}
		if (this.alertType == 0)
		{
			MainMenuUI.instance.isFromChallengeAlerts = true;
			MainMenuUI.instance.challengeAlertpanel.SetActive(false);
			MainMenuUI.instance.actionToAddAfriend(this.friendId, this.friendSignedBy, this.friendName);
		}
	}

	/// <summary>
	/// Starts the challenge coroutine with friend details supplied by the caller instead of those
	/// stored by UpdateContent.
	/// </summary>
	public void instanseOfSendChallenge(string fid, string fsignby, string fname)
	{
		base.StartCoroutine(this.sendChallengeToFriendFromChallengepanel(fid, fsignby, fname));
	}

	private IEnumerator sendChallengeToFriendFromChallengepanel(string fid, string fsignby, string frienndname)
	{
		// The friend details are stored first, so the receiver form fields and the "Waiting for"
		// label use them. This replaces the values set by UpdateContent.
		this.friendId = fid;
		this.friendSignedBy = fsignby;
		this.friendName = frienndname;
		MainMenuUI.instance.passAndPlayOppSideUi.SetActive(false);
		MainMenuUI.instance.isFrommpassandPlay = false;
		CONTROLLER.isFromGameOn = false;
		MainMenuUI.instance.isFrommpassandPlay = false;
		WWWForm form = new WWWForm();
		form.AddField("action", "PushNotificationSend");
		form.AddField("deviceid", CONTROLLER.DeviceID);
		// logintype is added only for signedBy 0, 1 or 2; for any other value the form is sent
		// without it.
		if (CONTROLLER.signedBy == 0)
		{
			form.AddField("logintype", "gp");
		}
		else if (CONTROLLER.signedBy == 1)
		{
			form.AddField("logintype", "fb");
		}
		else if (CONTROLLER.signedBy == 2)
		{
			form.AddField("logintype", "cl");
		}
		form.AddField("senderloginid", CONTROLLER.profileUserID);
		form.AddField("senderimageurl", CONTROLLER.UserImageUrl);
		// Joins the mode and signedBy with '$'. For example, MPGameMode 2 with signedBy 1 gives
		// "2$1", the same layout that alertListButtonState splits.
		form.AddField("challengetype", CONTROLLER.MPGameMode + "$" + CONTROLLER.signedBy);
		form.AddField("receiverloginid", this.friendId);
		form.AddField("receiversignedby", this.friendSignedBy);
		WWW download = new WWW("https://www.gameserver.example/service/unity.php", form);
		yield return download;
		// On a network error only isFromChallengeAlerts is cleared, and no popup is shown.
		if (!string.IsNullOrEmpty(download.error))
		{
			MainMenuUI.instance.isFromChallengeAlerts = false;
		}
		else
		{
			SimpleJSON.JSONNode jNode = SimpleJSON.JSONNode.Parse(download.text);
			string nStatus = jNode["PushNotificationSend"]["status"];
			int nMessageCount = jNode["PushNotificationSend"]["message"].Count;
			// Status is compared as a string. "1" switches the UI to the waiting screen, "3" shows
			// the server's own message, and anything else shows a generic error.
			if (nStatus == "1")
			{
				MainMenuUI.instance.challengeAlertpanel.SetActive(false);
				MainMenuUI.instance.obj_LandingPage.SetActive(false);
				MainMenuUI.instance.isComingFromCAF = true;
				MainMenuUI.instance.mpScript.Timer.text = MainMenuUI.instance.mpScript.timer.ToString();
				// Looked up before friendsListUi is deactivated below, because
				// GetComponentInParent without includeInactive does not search inactive objects.
				FriendsListScript friendListScriptRef = MainMenuUI.instance.friendsListUi.GetComponentInParent<FriendsListScript>();
				MainMenuUI.instance.friendsListUi.SetActive(false);
				MainMenuUI.instance.obj_ConnectingToLobbyScreen.SetActive(false);
				MainMenuUI.instance.OpponentProfileTexture.mainTexture = null;
				MainMenuUI.instance.OpponentplayerName.text = "OPPONENT";
				MainMenuUI.instance.mpScript.BettingAssets.SetActive(false);
				MainMenuUI.instance.mpScript.scrollView.gameObject.SetActive(true);
				MainMenuUI.instance.mpScript.timer = 120f;
				MainMenuUI.instance.mpScript.tosscript.isPlayersConnected = false;
				MainMenuUI.instance.OpponentBet.text = "200";
				MainMenuUI.instance.mpScript.tosscript.BetTxt.text = "200";
				PhotonBoltScript.instance.screenCreatedRoom.SetActive(false);
				MainMenuUI.instance.connectingIpAddress.gameObject.SetActive(false);
				MainMenuUI.instance.obj_MultiPlayerSelection.SetActive(true);
				if (CONTROLLER.isMultiPlayer)
				{
					// -1 is SleepTimeout.NeverSleep, which keeps the screen on while waiting in
					// multiplayer.
					Screen.sleepTimeout = -1;
				}
				MainMenuUI.instance.netInfo.SetActive(true);
				MainMenuUI.instance.mpScript.UserXp.text = CONTROLLER.xpValue + " XP";
				MainMenuUI.instance.uiConnectionText.text = "Waiting for " + this.friendName + " ...";
				friendListScriptRef.clearScroll();
				// The room request is named from the sender's id, name and signedBy joined with
				// '-'. Team assignment and isCAF are set only after this request.
				MainMenuUI.instance.GameClientInstance.photonGui.createTheGameWithFriendOnly(CONTROLLER.profileUserID + "-" + CONTROLLER.profileUserName + "-" + CONTROLLER.signedBy);
				CONTROLLER.MY_TEAM = CONTROLLER.USER;
				CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
				CONTROLLER.isCAF = true;
			}
			else if (nStatus == "3")
			{
				MainMenuUI.instance.isFromChallengeAlerts = false;
				this.challengeText = jNode["PushNotificationSend"]["message"];
				MainMenuUI.instance.obj_PopUp.ShowThePopup(this.challengeText, 0);
			}
			else
			{
				MainMenuUI.instance.isFromChallengeAlerts = false;
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Connection Error!!!", 0);
			}
		}
		yield break;
	}

	/// <summary>
	/// Sends the same request and handles the reply the same way as
	/// sendChallengeToFriendFromChallengepanel. It uses the friend details already stored on this
	/// row and runs after alertListButtonState has set MPGameMode.
	/// </summary>
	private IEnumerator sendChallengeToFriend()
	{
		MainMenuUI.instance.passAndPlayOppSideUi.SetActive(false);
		MainMenuUI.instance.isFrommpassandPlay = false;
		CONTROLLER.isFromGameOn = false;
		MainMenuUI.instance.isFrommpassandPlay = false;
		WWWForm form = new WWWForm();
		form.AddField("action", "PushNotificationSend");
		form.AddField("deviceid", CONTROLLER.DeviceID);
		if (CONTROLLER.signedBy == 0)
		{
			form.AddField("logintype", "gp");
		}
		else if (CONTROLLER.signedBy == 1)
		{
			form.AddField("logintype", "fb");
		}
		else if (CONTROLLER.signedBy == 2)
		{
			form.AddField("logintype", "cl");
		}
		form.AddField("senderloginid", CONTROLLER.profileUserID);
		form.AddField("senderimageurl", CONTROLLER.UserImageUrl);
		form.AddField("challengetype", CONTROLLER.MPGameMode + "$" + CONTROLLER.signedBy);
		form.AddField("receiverloginid", this.friendId);
		form.AddField("receiversignedby", this.friendSignedBy);
		WWW download = new WWW("https://www.gameserver.example/service/unity.php", form);
		yield return download;
		if (!string.IsNullOrEmpty(download.error))
		{
			MainMenuUI.instance.isFromChallengeAlerts = false;
		}
		else
		{
			SimpleJSON.JSONNode jNode = SimpleJSON.JSONNode.Parse(download.text);
			string nStatus = jNode["PushNotificationSend"]["status"];
			int nMessageCount = jNode["PushNotificationSend"]["message"].Count;
			if (nStatus == "1")
			{
				MainMenuUI.instance.challengeAlertpanel.SetActive(false);
				MainMenuUI.instance.obj_LandingPage.SetActive(false);
				MainMenuUI.instance.isComingFromCAF = true;
				MainMenuUI.instance.mpScript.Timer.text = MainMenuUI.instance.mpScript.timer.ToString();
				FriendsListScript friendListScriptRef = MainMenuUI.instance.friendsListUi.GetComponentInParent<FriendsListScript>();
				MainMenuUI.instance.friendsListUi.SetActive(false);
				MainMenuUI.instance.obj_ConnectingToLobbyScreen.SetActive(false);
				MainMenuUI.instance.OpponentProfileTexture.mainTexture = null;
				MainMenuUI.instance.OpponentplayerName.text = "OPPONENT";
				MainMenuUI.instance.mpScript.BettingAssets.SetActive(false);
				MainMenuUI.instance.mpScript.scrollView.gameObject.SetActive(true);
				MainMenuUI.instance.mpScript.timer = 120f;
				MainMenuUI.instance.mpScript.tosscript.isPlayersConnected = false;
				MainMenuUI.instance.OpponentBet.text = "200";
				MainMenuUI.instance.mpScript.tosscript.BetTxt.text = "200";
				PhotonBoltScript.instance.screenCreatedRoom.SetActive(false);
				MainMenuUI.instance.connectingIpAddress.gameObject.SetActive(false);
				MainMenuUI.instance.obj_MultiPlayerSelection.SetActive(true);
				if (CONTROLLER.isMultiPlayer)
				{
					Screen.sleepTimeout = -1;
				}
				MainMenuUI.instance.netInfo.SetActive(true);
				MainMenuUI.instance.mpScript.UserXp.text = CONTROLLER.xpValue + " XP";
				MainMenuUI.instance.uiConnectionText.text = "Waiting for " + this.friendName + " ...";
				friendListScriptRef.clearScroll();
				MainMenuUI.instance.GameClientInstance.photonGui.createTheGameWithFriendOnly(CONTROLLER.profileUserID + "-" + CONTROLLER.profileUserName + "-" + CONTROLLER.signedBy);
				CONTROLLER.MY_TEAM = CONTROLLER.USER;
				CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
				CONTROLLER.isCAF = true;
			}
			else if (nStatus == "3")
			{
				MainMenuUI.instance.isFromChallengeAlerts = false;
				this.challengeText = jNode["PushNotificationSend"]["message"];
				MainMenuUI.instance.obj_PopUp.ShowThePopup(this.challengeText, 0);
			}
			else
			{
				MainMenuUI.instance.isFromChallengeAlerts = false;
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Connection Error!!!", 0);
			}
		}
		yield break;
	}
}
