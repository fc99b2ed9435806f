using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using GooglePlayGames;
using SimpleJSON;
using UnityEngine;
using IEnumerator = System.Collections.IEnumerator;

/// <summary>
/// Sign-in (Google Play Games or the custom login) and the real-time message hub. Every match
/// message is a "code|field|..." string: sendMsg sends it to the opponent over Photon (room event)
/// or, in LAN play, over Bolt; OnRealTimeMessageReceived hands a received one to the handler that
/// parses it. Chat goes as "CHAT|0|preset" or "CHAT|2|typed text" so it never mixes with codes.
/// Also the invitations, the toast, the daily bonus, the promo banner/offers and the UI fields of
/// the profile and the game screen.
/// </summary>
public class GoogleRealTime : MonoBehaviour
{
	public static bool isSigned;
	public static int tryCount;

	private const string ChatCode = "CHAT";
	private const string ServerUrl = "https://game-api.example/minicarrom2/unity/unity.php";
	private const string ConfigUrl = "https://www.boardgameserver.example/mini2/unity/unity.php";

	public EntryFeePage EntryFeeScript;
	public SignOutScript SignoutFn;
	public PhotonMatchGui photonGui;

	public UILabel playerName;
	public UITexture ProfileTexture;
	public UITexture InnerProfileTexture;
	public UILabel[] GameScreenAIName;
	public UITexture[] GameScreenAITexture;
	public UITexture[] GameScreenUserTexture;
	public UILabel ChallengeProgressTxt;
	public GameObject InGameChallengeLoader;

	public GameObject toastObject;
	public UILabel toastLabel;

	public UITweener gameScreenChallengeInvitation;
	public UILabel inviterName;
	public UISprite invitedModeImg;

	public GameObject obj_DailyBonus;
	public GameObject obj_DailyCoins;
	public GameObject obj_DailyWatchVideo;
	public UILabel DailyBonusTxt;
	public GameObject claim;
	public GameObject doubleUp;
	public bool isFromDoubleUp;

	public GameObject deeplinkpopup;
	public bool isfromdeeplinkpopup;
	public int deeplinkButtonIndex;
	public int slidemovement;
	public string[] offerStrikerUnlockIndex;
	public string[] offerBoardunlockIndex;

	public bool isOfflineSynching;

	/// <summary>Opponent paused or away: MainMenuUI.Update counts the time and ends the match.</summary>
	public bool timerOn;
	public float oppPlayerPauseDuration;
	public int disconnectedDuration;
	/// <summary>"1" our own connection dropped, "0" the opponent went away, "-1" nothing pending.</summary>
	public string disconnectedReason = "-1";

	public string tryInviterId = string.Empty;
	public string tryInviterName = string.Empty;
	public string tryInviterProfileUrl = string.Empty;
	public string tryInviterChallengeMode = string.Empty;
	public long tryInviteInTime;
	public string tryAlertId = string.Empty;
	public string tryInviterSignedby = string.Empty;
	public string tryinviterLoginId = string.Empty;

	public string xpLeaderboardId = "leaderboard_xp";
	public string[] achievementIds = { "achievement_white_slam", "achievement_black_slam", "achievement_all_corners", "achievement_king_corner", "achievement_cover_the_queen", "achievement_win_streak" };

	#region Messages
	/// <summary>Sends one match message to the opponent; the flag asks for an unreliable send.</summary>
	public void sendMsg(string msg, bool unreliable)
	{
		if (string.IsNullOrEmpty(msg))
		{
			return;
		}
		if (PhotonBoltScript.isMultiplayer)
		{
			if (PhotonBoltScript.instance != null)
			{
				PhotonBoltScript.instance.sendMsg(msg);
			}
			return;
		}
		if (CONTROLLER.FakePlayer || MainMenuUI.instance == null)
		{
			return;
		}
		PhotonClient client = MainMenuUI.instance.GameClientInstance;
		if (client != null)
		{
			client.sendMatchMessage(msg, !unreliable);
		}
	}

	/// <summary>"0|preset text" or "2|typed text" (MainMenuUI.sendTheChatMsgBtn).</summary>
	public void sendTheChatMsg(string msg)
	{
		sendMsg(ChatCode + "|" + msg, false);
	}

	/// <summary>A received message: the text is under "KEYNAME" (Photon event content or Bolt event).</summary>
	public void OnRealTimeMessageReceived(Hashtable data)
	{
		if (data == null || data["KEYNAME"] == null || MainMenuUI.instance == null)
		{
			return;
		}
		string msg = data["KEYNAME"].ToString();
		try
		{
			handleTheMessage(msg);
		}
		catch (Exception e)
		{
			Debug.Log("OnRealTimeMessageReceived " + msg + " : " + e.Message);
		}
	}

	private void handleTheMessage(string msg)
	{
		MainMenuUI ui = MainMenuUI.instance;
		GameController game = ui.MainGameController;
		string[] f = msg.Split('|');
		string code = f[0];
		int num;
		if (code == ChatCode)
		{
			string chat = msg.Substring(ChatCode.Length + 1);
			if (chat.StartsWith("2|"))
			{
				InGameChat.instance.isFromopponent = true;
				InGameChat.instance.opponentChat = true;
				InGameChat.instance.sendChat(chat.Substring(2));
			}
			else
			{
				ui.showTheChatMsg(chat);
			}
			return;
		}
		if (code == PhotonBoltScript.EventPause)
		{
			PhotonBoltScript.instance.pauseTheGame();
			return;
		}
		if (code == PhotonBoltScript.EventResume)
		{
			PhotonBoltScript.instance.resumeTheGame();
			return;
		}
		if (code == PhotonBoltScript.AreYouLive)
		{
			sendMsg(PhotonBoltScript.YesILive + "|1", false);
			return;
		}
		if (code == PhotonBoltScript.YesILive)
		{
			PhotonBoltScript.instance.yesOpponentLiveCount = 1;
			return;
		}
		switch (code)
		{
			case "0": ui.receiveTheData(msg); break;
			case "1": ui.receiveTheCoinSelection(msg); break;
			case "2": ui.GameStart(msg); break;
			case "3": ui.gamePlay(msg); break;
			case "4": ui.CheckCoins(msg); break;
			case "5": ui.StrikerPos(msg); break;
			case "7": ui.SettingInitialAngle(msg); break;
			case "8": if (f.Length > 1) ui.SetTheBetAmount(f[1]); break;
			case "9":
				ui.ConformationForPlay(msg);
				if (f.Length > 2) ui.ConformationForTeam(f[2]);
				break;
			case "10": ui.Playagain(msg); break;
			case "12": ui.playAgainDeclined(); break;
			case "13":
				// The striker's clock: Blitz uses the match timer, the other modes the turn timer.
				float timerValue;
				if (f.Length > 1 && float.TryParse(f[1], out timerValue))
				{
					if (CONTROLLER.gameMode == "Timer") game.timerScript.timerval = timerValue;
					else game.mptime.timerval = timerValue;
				}
				break;
			case "16": game.HandShakeFromTheOpponentForCompletionOfShot(msg); break;
			case "17": game.CompleteShot("1"); break;
			case "18": game.SyncPointsInMultiplayer(msg); break;
			case "19": ui.ReplyforNotEnoughCoinForPlayAgain(); break;
			case "21":
				// "21|1" asks whether the other board is ready; "21|2" is the answer.
				GameController.canTouchAndStartGame = true;
				if (f.Length > 1 && f[1] == "1") sendMsg("21|2", false);
				break;
			case "25":
				// The rematch was accepted: both sides go back to the betting screen.
				ui.isPlayagain = true;
				ui.obj_Result.SetActive(false);
				ui.obj_GameScreen.SetActive(false);
				ui.obj_BGpanel.SetActive(true);
				MultiPlayerScript.instance.contentWait.SetActive(true);
				break;
			case "26": game.centreBreakCounter++; break;
			case "30":
				// The rejoined side tells its shot count; a shot it missed is sent again.
				if (f.Length > 1 && int.TryParse(f[1], out num) && num < game.shotNumber && game.rejoinTempShot != string.Empty)
				{
					game.ResendTheHitValueRejoin();
				}
				break;
			case "32":
				// The rejoined side acknowledged our last shot: it still needs the coin positions.
				if (f.Length > 1 && int.TryParse(f[1], out num) && num >= game.shotNumber && game.rejoinPostUpdate != string.Empty)
				{
					sendMsg(game.rejoinPostUpdate, false);
					game.rejoinPostUpdate = string.Empty;
				}
				break;
			case "35":
				// "Are you there?" before a confirm: answered with the same fields under 36.
				sendMsg("36" + msg.Substring(2), false);
				break;
			case "36": opponentIsAlive(f); break;
			case "38": game.CheckTheCoinsOnlyCoinPosition(msg); break;
			case "39": game.AnnounceTheWinnerHardcoded1(); break;
			case "99": ui.showTheChatMsgEmoticons(msg); break;
			case "555": game.SettingTheMPArrowAngle(msg); break;
		}
	}

	/// <summary>The reply to "35|...": the held confirm goes ahead (1 bet, 2 coin choice, 3 start).</summary>
	private void opponentIsAlive(string[] f)
	{
		MainMenuUI.instance.MainGameController.opponentAlive = true;
		string action = f.Length > 1 ? f[1] : string.Empty;
		if (action == "1")
		{
			TossScript.instance.RaisingStakes();
		}
		else if (action == "2")
		{
			MultiPlayerScript.instance.OppWhiteCoinSelection = f.Length > 2 && f[2] == "2";
			MultiPlayerScript.instance.actionsToCoinSelectionMP();
		}
		else if (action == "3")
		{
			MultiPlayerScript.instance.okButton();
		}
	}

	/// <summary>Photon room events 1 (paused), 2 (resumed), 3 (left or lost).</summary>
	public void OnOpponentEvent(byte code)
	{
		MainMenuUI ui = MainMenuUI.instance;
		if (code == PhotonClient.EventPause)
		{
			disconnectedReason = "0";
			timerOn = true;
		}
		else if (code == PhotonClient.EventResume)
		{
			timerOn = false;
			oppPlayerPauseDuration = 0;
			disconnectedDuration = 0;
			disconnectedReason = "-1";
		}
		else if (code == PhotonClient.EventLeft)
		{
			timerOn = false;
			disconnectedReason = "-1";
			if (ui.obj_Result.activeSelf)
			{
				ui.MainGameController.Resultui.okbtn.SetActive(false);
				ui.MainGameController.ResultScreenScript.playagainTxt.text = "Opponent has left the game.";
				ui.MainGameController.Resultui.playagainTxt.text = "Opponent has left the game.";
				ui.MainGameController.ResultScreenScript.animPlayagn.text = "Opponent has left the game.";
				ui.MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = "Opponent has left the game.";
			}
			else if (!ui.obj_PopUp.popupPanel.activeSelf && (ui.obj_GameScreen.activeSelf || ui.mpScript.BettingAssets.activeSelf || ui.mpScript.obj_TossDeclarationPage.activeSelf || ui.mpScript.obj_TossWinScreen.activeSelf))
			{
				ui.obj_PopUp.ShowThePopup("Your Opponent has left the game", 0);
			}
		}
	}

	/// <summary>The opponent declined the rematch and left the room.</summary>
	public void OnOpponentDeclined()
	{
		MainMenuUI.instance.playAgainDeclined();
		MainMenuUI.instance.isPlayagain = false;
	}
	#endregion

	#region Toast
	/// <summary>Shows msg for the given seconds; 0 hides the toast.</summary>
	public void showTheCustomizeToast(string msg, int seconds)
	{
		CancelInvoke("hideTheCustomizeToast");
		if (seconds <= 0)
		{
			hideTheCustomizeToast();
			return;
		}
		if (toastLabel != null)
		{
			toastLabel.text = msg;
		}
		if (toastObject != null)
		{
			toastObject.SetActive(true);
		}
		Invoke("hideTheCustomizeToast", seconds);
	}

	private void hideTheCustomizeToast()
	{
		if (toastObject != null)
		{
			toastObject.SetActive(false);
		}
	}
	#endregion

	#region Invitations
	/// <summary>A challenge from a friend (push, Android intent or the alerts list).</summary>
	public void OnInvitationReceived(string inviterId, string inviterNameText, string inviterProfileUrl, string challengeMode, long inviteInTime, string alertId, string inviterSignedBy, string inviterLoginId)
	{
		tryInviterId = inviterId;
		tryInviterName = inviterNameText;
		tryInviterProfileUrl = inviterProfileUrl;
		tryInviterChallengeMode = challengeMode;
		tryInviteInTime = inviteInTime;
		tryAlertId = alertId;
		tryInviterSignedby = inviterSignedBy;
		tryinviterLoginId = inviterLoginId;
		MainMenuUI ui = MainMenuUI.instance;
		// On the result screen the card cannot open; it is offered again a few times.
		if (ui == null || ui.obj_Result.activeSelf)
		{
			if (tryCount < 5)
			{
				tryCount++;
				Invoke("retryTheInvitation", 2f);
			}
			return;
		}
		tryCount = 0;
		int mode, signedBy;
		if (!int.TryParse(challengeMode, out mode))
		{
			mode = 1;
		}
		int.TryParse(inviterSignedBy, out signedBy);
		if (ui.obj_GameScreen.activeSelf && (CONTROLLER.isInGame || CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer))
		{
			ui.showTheInvitationCardPageInGameScreen(inviterId, inviterNameText, mode, signedBy, inviteInTime);
		}
		else
		{
			ui.showTheInvitationCardPage(inviterId, inviterNameText, mode, signedBy, inviteInTime);
		}
	}

	private void retryTheInvitation()
	{
		OnInvitationReceived(tryInviterId, tryInviterName, tryInviterProfileUrl, tryInviterChallengeMode, tryInviteInTime, tryAlertId, tryInviterSignedby, tryinviterLoginId);
	}

	/// <summary>Closes the invitation card and goes back to the page under it.</summary>
	public void declineInvitation()
	{
		MainMenuUI ui = MainMenuUI.instance;
		PlayerInviteCardScript card = ui.obj_InvitePage.GetComponent<PlayerInviteCardScript>();
		if (card != null)
		{
			card.StopChallengeTimer();
		}
		ui.obj_InvitePage.SetActive(false);
		CONTROLLER.isCAF = false;
		GameObject back = CONTROLLER.PreviousPage;
		if (back == null || back == ui.obj_InvitePage)
		{
			back = ui.obj_LandingPage;
		}
		back.SetActive(true);
		CONTROLLER.CurrentPage = back;
		StartCoroutine(sendTheDeclineToChallenger());
	}

	/// <summary>
	/// The reply to the challenger as a push through the game server, sent as the challenge is;
	/// it arrives as "challengeReplyData|mode|id|name|picture|2" (2: declined).
	/// </summary>
	private IEnumerator sendTheDeclineToChallenger()
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "PushNotificationSend");
		form.AddField("deviceid", CONTROLLER.DeviceID);
		form.AddField("logintype", CONTROLLER.signedBy == 0 ? "gp" : CONTROLLER.signedBy == 1 ? "fb" : "cl");
		form.AddField("senderloginid", CONTROLLER.profileUserID);
		form.AddField("senderimageurl", CONTROLLER.UserImageUrl);
		form.AddField("challengetype", tryInviterChallengeMode + "$" + CONTROLLER.signedBy);
		form.AddField("receiverloginid", tryInviterId);
		form.AddField("receiversignedby", tryInviterSignedby);
		form.AddField("replytype", "2");
		yield return new WWW(ServerUrl, form);
	}

	/// <summary>Hides the in-match challenge banner; the match goes on.</summary>
	public void declineInvitationForGameScreen()
	{
		CONTROLLER.isGameScreenInvitation = false;
		if (gameScreenChallengeInvitation != null)
		{
			gameScreenChallengeInvitation.PlayReverse();
		}
		MainMenuUI ui = MainMenuUI.instance;
		if (CONTROLLER.CurrentPage == ui.obj_InvitePage && !ui.obj_InvitePage.activeSelf)
		{
			CONTROLLER.CurrentPage = ui.obj_GameScreen.activeSelf ? ui.obj_GameScreen : ui.obj_Result;
		}
	}
	#endregion

	#region Daily bonus
	public void ExitDailBonus()
	{
		obj_DailyBonus.SetActive(false);
		DailyBonusTxt.text = string.Empty;
	}

	/// <summary>Double-up button: a rewarded video pays the extra coins (AdIntegrate.getreward).</summary>
	public void doubleUpTheDailyBonus()
	{
		isFromDoubleUp = true;
		MainMenuUI.instance.earnTheCoinsByRewardedVideo();
	}
	#endregion

	#region Sign-in
	/// <summary>Google Play Games sign-in; the game's server then gives the user id and coins.</summary>
	public void signIn()
	{
		if (!MainMenuUI.instance.checkTheInternet())
		{
			MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
			return;
		}
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.localUser.Authenticate((bool success) =>
		{
			if (success)
			{
				CONTROLLER.signedBy = (int)SignedBy.LOGIN_BY_GOOGLE;
				CONTROLLER.profileUserID = PlayGamesPlatform.Instance.localUser.id;
				CONTROLLER.profileUserName = PlayGamesPlatform.Instance.localUser.userName;
				CONTROLLER.UserName = CONTROLLER.profileUserName;
				CONTROLLER.profileEmailId = retrieveTheUserEmail();
				PlayerPrefs.SetInt("signedBy", CONTROLLER.signedBy);
				StartCoroutine(registerWithTheServer());
			}
			else
			{
				isSigned = false;
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Sign in failed. Please try again.", 0);
			}
		});
	}

	/// <summary>Asks the game's server for the signed-in player's account (GetUID); loginType "gp" (Google) or "fb" (Facebook).</summary>
	public static WWW requestTheUserID(string loginType)
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "GetUID");
		form.AddField("logintype", loginType);
		form.AddField("uid", CONTROLLER.profileUserID);
		form.AddField("username", CONTROLLER.profileUserName);
		form.AddField("userimageurl", CONTROLLER.UserImageUrl);
		form.AddField("deviceid", CONTROLLER.DeviceID);
		form.AddField("region", MainMenuUI.instance.connectRegion);
		form.AddField("store", CONTROLLER.TargetPlatform);
		form.AddField("emailid", CONTROLLER.profileEmailId);
		return new WWW(ServerUrl, form);
	}

	/// <summary>Keeps the account of a GetUID answer (user id, coins and XP, also in PlayerPrefs): the player is signed in.</summary>
	public static void keepTheUserID(JSONNode account)
	{
		CONTROLLER.solviraUserID = account["userid"];
		CONTROLLER.coinsValue = account["coins"];
		CONTROLLER.xpValue = account["xp"];
		PlayerPrefs.SetString(CONTROLLER.kSolviraUserIDKey, CONTROLLER.solviraUserID);
		PlayerPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
		PlayerPrefs.SetString("xpValue", CONTROLLER.xpValue);
		PlayerPrefs.SetString("SinginVar", "1");
		isSigned = true;
	}

	private IEnumerator registerWithTheServer()
	{
		WWW download = requestTheUserID("gp");
		yield return download;
		if (!string.IsNullOrEmpty(download.error))
		{
			MainMenuUI.instance.obj_PopUp.ShowThePopup("Sign in failed. Please try again.", 0);
			yield break;
		}
		JSONNode node = JSONNode.Parse(download.text);
		string status = node["GetUID"]["status"];
		if (status != "1" && status != "2")
		{
			yield break;
		}
		keepTheUserID(node["GetUID"]);
		updateAftrSignout();
		checkAndSyncOfflineData();
		// The contest tile for this player, then the contest clock, rounds and a qualifier win.
		StartCoroutine(GameOn.instanse.gameonDetails());
		StartCoroutine(MainMenuUI.instance.checkforTournamentWinner());
	}

	/// <summary>The custom login (PHPManager) is done: keep it and show it.</summary>
	public void updateUserDataInCustomLogin()
	{
		CONTROLLER.signedBy = (int)SignedBy.LOGIN_BY_CUSTOM_ID;
		CONTROLLER.UserName = CONTROLLER.profileUserName;
		isSigned = true;
		PlayerPrefs.SetString(CONTROLLER.kSolviraUserIDKey, CONTROLLER.solviraUserID);
		PlayerPrefs.SetString("SinginVar", "1");
		PlayerPrefs.SetInt("signedBy", CONTROLLER.signedBy);
		updateAftrSignout();
	}

	/// <summary>Pushes the local coins and XP to the server (after a sign-in or a finished match).</summary>
	public void SyncPoints()
	{
		StartCoroutine(syncThePoints());
	}

	private IEnumerator syncThePoints()
	{
		// A new e-mail sign-in (not the saved one of a restart) first takes the account's coins and XP.
		bool newSignIn = !isSigned && !PlayerPrefs.HasKey("SinginVar");
		// The callers sign in right after this call, so the push waits one frame.
		yield return null;
		if (isSigned && MainMenuUI.instance.checkTheInternet())
		{
			if (newSignIn)
			{
				WWW download = requestTheUserID("cl");
				yield return download;
				JSONNode node = string.IsNullOrEmpty(download.error) ? JSONNode.Parse(download.text)["GetUID"] : null;
				if (node != null && (string)node["status"] == "1")
				{
					keepTheUserID(node);
				}
			}
			yield return StartCoroutine(MainMenuUI.instance.UpdateCoinsInServer());
		}
	}

	/// <summary>Landing page: fresh coins from the server for a signed-in player.</summary>
	public void getTheLBdataToLandingPage()
	{
		updateAftrSignout();
		if (isSigned && MainMenuUI.instance.checkTheInternet())
		{
			StartCoroutine(MainMenuUI.instance.syncCoins());
		}
	}

	/// <summary>Brings the profile name, pictures and the sign-in notice in line with isSigned.</summary>
	public void updateAftrSignout()
	{
		string name = isSigned ? CONTROLLER.profileUserName : "SIGN IN";
		Texture2D picture = isSigned ? CONTROLLER.UserTexture : null;
		if (playerName != null)
		{
			playerName.text = name;
		}
		if (ProfileTexture != null)
		{
			ProfileTexture.mainTexture = picture;
		}
		if (InnerProfileTexture != null)
		{
			InnerProfileTexture.mainTexture = picture;
		}
		if (MainMenuUI.instance.signInWarningLabel != null)
		{
			MainMenuUI.instance.signInWarningLabel.gameObject.SetActive(!isSigned);
		}
	}

	/// <summary>Sign-out button of the sign-out popup.</summary>
	public void SignOutManual()
	{
		if (CONTROLLER.signedBy == (int)SignedBy.LOGIN_BY_GOOGLE && PlayGamesPlatform.Instance.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.SignOut();
		}
		if (MainMenuUI.instance.GameClientInstance != null)
		{
			MainMenuUI.instance.GameClientInstance.permanentlyDisonnect();
		}
		isSigned = false;
		CONTROLLER.signedBy = -1;
		CONTROLLER.solviraUserID = string.Empty;
		CONTROLLER.profileUserID = string.Empty;
		CONTROLLER.profileUserName = string.Empty;
		CONTROLLER.profileEmailId = string.Empty;
		CONTROLLER.UserName = string.Empty;
		CONTROLLER.UserTexture = null;
		PlayerPrefs.DeleteKey("SinginVar");
		PlayerPrefs.DeleteKey(CONTROLLER.kSolviraUserIDKey);
		PlayerPrefs.DeleteKey("signedBy");
		PlayerPrefs.DeleteKey("profileUserName");
		PlayerPrefs.DeleteKey("profileEmailId");
		if (SignoutFn != null)
		{
			SignoutFn.Popup.SetActive(false);
		}
		updateAftrSignout();
	}

	public string retrieveTheUserEmail()
	{
		if (CONTROLLER.signedBy == (int)SignedBy.LOGIN_BY_GOOGLE && PlayGamesPlatform.Instance.localUser.authenticated)
		{
			string email = PlayGamesPlatform.Instance.GetUserEmail();
			return email ?? string.Empty;
		}
		return CONTROLLER.profileEmailId;
	}

	/// <summary>XP goes to the Google Play leaderboard.</summary>
	public void submitTheScore()
	{
		long xp;
		if (CONTROLLER.signedBy == (int)SignedBy.LOGIN_BY_GOOGLE && PlayGamesPlatform.Instance.localUser.authenticated && long.TryParse(CONTROLLER.xpValue, out xp))
		{
			PlayGamesPlatform.Instance.ReportScore(xp, xpLeaderboardId, (bool ok) => { });
		}
	}

	/// <summary>Statistics from the server unlock the matching Google Play achievements.</summary>
	public void submitTheAchievementIntoGoogle()
	{
		if (CONTROLLER.signedBy != (int)SignedBy.LOGIN_BY_GOOGLE || !PlayGamesPlatform.Instance.localUser.authenticated)
		{
			return;
		}
		string[] counts = { CONTROLLER.WHITESLAMCount, CONTROLLER.BLACKSLAMCount, CONTROLLER.ALLCORNERCount, CONTROLLER.KINGCORNERCount, CONTROLLER.COVERQUEENCount, CONTROLLER.WINSTREAKCount };
		for (int i = 0; i < counts.Length && i < achievementIds.Length; i++)
		{
			int n;
			if (int.TryParse(counts[i], out n) && n > 0)
			{
				PlayGamesPlatform.Instance.ReportProgress(achievementIds[i], 100.0, (bool ok) => { });
			}
		}
	}

	/// <summary>
	/// The Google friends go to objectName.methodName: the friends list reads "NAMES$a,b" then
	/// "IDS$1,2"; the share-coins panel reads the ids alone.
	/// </summary>
	public void findFriends(string objectName, string methodName)
	{
		var user = PlayGamesPlatform.Instance.localUser;
		user.LoadFriends((bool ok) =>
		{
			GameObject target = GameObject.Find(objectName);
			if (target == null)
			{
				return;
			}
			List<string> ids = new List<string>();
			List<string> names = new List<string>();
			if (ok && user.friends != null)
			{
				foreach (var friend in user.friends)
				{
					ids.Add(friend.id);
					names.Add(friend.userName);
				}
			}
			if (objectName == "FriendsList")
			{
				target.SendMessage(methodName, "NAMES$" + string.Join(",", names.ToArray()));
				target.SendMessage(methodName, "IDS$" + string.Join(",", ids.ToArray()));
			}
			else
			{
				target.SendMessage(methodName, string.Join(",", ids.ToArray()));
			}
		});
	}
	#endregion

	#region Offline data
	/// <summary>Coins, XP and match results kept while offline go to the server once signed in.</summary>
	public void checkAndSyncOfflineData()
	{
		if (isOfflineSynching || !isSigned || !MainMenuUI.instance.checkTheInternet())
		{
			return;
		}
		StartCoroutine(syncTheOfflineData());
	}

	private IEnumerator syncTheOfflineData()
	{
		isOfflineSynching = true;
		yield return StartCoroutine(MainMenuUI.instance.UpdateCoinsInServer());
		// MATCHRESULT: "dd-MM-yyyy$won|lost|xp" per day, "@" between days (MainMenuUI.SyncMatchResultFinal).
		// STATISTICS: "dd-MM-yyyy$whiteSlam|blackSlam|allCorner|kingCorner|coverQueen|winStreak" counts.
		if (PlayerPrefs.HasKey("MATCHRESULT"))
		{
			Dictionary<string, string[]> stats = new Dictionary<string, string[]>();
			foreach (string day in PlayerPrefs.GetString("STATISTICS", string.Empty).Split('@'))
			{
				string[] parts = day.Split('$');
				if (parts.Length > 1)
				{
					stats[parts[0]] = parts[1].Split('|');
				}
			}
			bool allSent = true;
			foreach (string day in PlayerPrefs.GetString("MATCHRESULT").Split('@'))
			{
				string[] parts = day.Split('$');
				if (parts.Length < 2)
				{
					continue;
				}
				string[] dayStats;
				stats.TryGetValue(parts[0], out dayStats);
				string[] counts = parts[1].Split('|');
				int won, lost, xp;
				if (counts.Length < 3 || !int.TryParse(counts[0], out won) || !int.TryParse(counts[1], out lost) || !int.TryParse(counts[2], out xp))
				{
					continue;
				}
				for (int i = 0; i < won + lost && allSent; i++)
				{
					WWWForm form = new WWWForm();
					form.AddField("action", "MatchSyncNew");
					form.AddField("userid", CONTROLLER.solviraUserID);
					form.AddField("opponentid", string.Empty);
					form.AddField("oppnwid", string.Empty);
					form.AddField("result", i < won ? "1" : "0");
					// Each match carries a 1 for every statistic still left to count that day.
					string[] flags = new string[6];
					for (int k = 0; k < 6; k++)
					{
						int left;
						flags[k] = dayStats != null && k < dayStats.Length && int.TryParse(dayStats[k], out left) && i < left ? "1" : "0";
					}
					form.AddField("statistics", string.Join("|", flags));
					form.AddField("coins", CONTROLLER.coinsValue);
					form.AddField("xp", i == 0 ? xp.ToString() : "0");
					WWW www = new WWW(ConfigUrl, form);
					yield return www;
					allSent = string.IsNullOrEmpty(www.error) && (string)JSONNode.Parse(www.text)["MatchSyncNew"]["status"] == "1";
				}
			}
			if (allSent)
			{
				PlayerPrefs.DeleteKey("MATCHRESULT");
				PlayerPrefs.DeleteKey("STATISTICS");
			}
		}
		isOfflineSynching = false;
	}
	#endregion

	#region Promotions
	/// <summary>
	/// The promo banner of the landing page. Server answer: {"DeeplinkBanner":{"status":"1",
	/// "id","mode","modelink","buttontext","image"}}; a banner the player muted is not shown.
	/// </summary>
	public IEnumerator DeeplinkingBanner()
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "DeeplinkBanner");
		form.AddField("userid", CONTROLLER.solviraUserID);
		WWW www = new WWW(ConfigUrl, form);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			yield break;
		}
		JSONNode node = JSONNode.Parse(www.text)["DeeplinkBanner"];
		if (node == null || (string)node["status"] != "1")
		{
			yield break;
		}
		string id = node["id"];
		if (PlayerPrefs.HasKey("deeplinkdonotshow" + id))
		{
			yield break;
		}
		DeeplinkPopup popup = deeplinkpopup.GetComponent<DeeplinkPopup>();
		if (popup == null)
		{
			yield break;
		}
		popup.DeeplinkUpdateContent(id, node["mode"], node["modelink"], node["buttontext"]);
		// Asked for while the splash shows: the banner waits for the landing page.
		while (!MainMenuUI.instance.obj_LandingPage.activeSelf)
		{
			yield return null;
		}
		if (!obj_DailyBonus.activeSelf)
		{
			deeplinkpopup.SetActive(true);
		}
		string image = node["image"];
		if (!string.IsNullOrEmpty(image))
		{
			WWW picture = new WWW(image);
			yield return picture;
			if (string.IsNullOrEmpty(picture.error))
			{
				Texture2D tex = new Texture2D(4, 4, TextureFormat.ARGB32, false);
				picture.LoadImageIntoTexture(tex);
				popup.UpdateDeeplinkPic(tex);
			}
		}
	}

	/// <summary>
	/// Strikers and boards on trial offer. Server answer: {"CarromOffer":{"status":"1",
	/// "strikers":"expiry|3|5","boards":"expiry|2"}}: entry 0 is the offer's end (Unix seconds,
	/// which is why every reader skips it), the others are striker (1-based) or board indexes.
	/// </summary>
	public IEnumerator carromOffer()
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "CarromOffer");
		form.AddField("userid", CONTROLLER.solviraUserID);
		WWW www = new WWW(ConfigUrl, form);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			yield break;
		}
		JSONNode node = JSONNode.Parse(www.text)["CarromOffer"];
		if (node == null || (string)node["status"] != "1")
		{
			yield break;
		}
		int expiry;
		string strikers = node["strikers"];
		if (!string.IsNullOrEmpty(strikers) && strikers.Contains("|") && int.TryParse(strikers.Split('|')[0], out expiry))
		{
			offerStrikerUnlockIndex = strikers.Split('|');
			CONTROLLER.strikerOfferUnlockExpiryTime = expiry;
		}
		string boards = node["boards"];
		if (!string.IsNullOrEmpty(boards) && boards.Contains("|") && int.TryParse(boards.Split('|')[0], out expiry))
		{
			offerBoardunlockIndex = boards.Split('|');
			CONTROLLER.boardOfferUnlockExpiryTime = expiry;
		}
	}
	#endregion
}
