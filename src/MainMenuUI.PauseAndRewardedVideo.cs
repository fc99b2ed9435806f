/*
 * Reacts to the app being sent to the background or brought back, with separate handling for
 * PhotonBoltScript sessions, online multiplayer, fake-player matches and single player. The
 * rewarded-video entry points for earning coins are here too. OnApplicationPause runs its steps in
 * a fixed order: hotspot teardown, the inactivity forfeit check, tournament key cleanup, timer
 * saving or rejoin, ad-control fetch, wake lock, then the mode-specific pause or resume branch. A
 * resume relies on the pause before it, which stored timeAtPause, isPaused, isGamePausedByMe and
 * the action/preAction pair.
 */
using System;
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour
{
	/// <summary>
	/// Unity calls this with true when the app loses focus to the background and false when it
	/// returns, so one method handles both directions.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		// Most later steps go through the static instance, so nothing runs until it exists.
		if (!(instance != null))
		{
			return;
		}
		// On pause outside a PhotonBoltScript session, any local hotspot is switched off, hotspot
		// state is cleared, and both permission-denied keys are set to 1.
		if (pauseStatus && !PhotonBoltScript.isMultiplayer)
		{
			if (instance.MainGameController.hotspotOnForLocalMulti)
			{
				instance.objNative.Call("turnOffTheWifiHotSpot");
			}
			instance.googlePlayScript.showTheCustomizeToast("Please wait your connection intializing...", 0);
			instance.MainGameController.hotspotIntializing = false;
			instance.MainGameController.hotspotOnForLocalMulti = false;
			instance.cancelinvokecheckhotspotState();
			PlayerPrefs.SetInt("permissionDeniedForLocalMulti2", 1);
			PlayerPrefs.SetInt("permissionDeniedForLocalMulti1", 1);
		}
		if (!PhotonBoltScript.isMultiplayer)
		{
			if (pauseStatus && (obj_GameScreen.activeSelf || mpScript.obj_TossDeclarationPage.activeSelf || mpScript.obj_TossWinScreen.activeSelf || mpScript.BettingAssets.activeSelf) && CONTROLLER.isMultiPlayer && !instance.obj_PopUp.popupPanel.activeSelf)
			{
				// Only the game screen records a time; the toss and betting screens store 0, and
				// the resume check below needs timeAtPause > 0.0, so they never trigger a forfeit.
				timeAtPause = ((!instance.obj_GameScreen.activeSelf) ? 0.0 : GetCurrentMilli());
			}
			else if ((obj_GameScreen.activeSelf || mpScript.obj_TossDeclarationPage.activeSelf || mpScript.obj_TossWinScreen.activeSelf || mpScript.BettingAssets.activeSelf) && CONTROLLER.isMultiPlayer && !instance.obj_PopUp.popupPanel.activeSelf && timeAtPause > 0.0 && (GetCurrentMilli() - timeAtPause) / 1000.0 >= 30.0)
			{
				// Reached on resume after at least 30 seconds away: paused at 1,000,000 ms and
				// resumed at 1,031,000 ms gives 31 s, so the player loses. Event 3 is raised only
				// while in a room, then the client disconnects.
				instance.obj_PopUp.ShowThePopup("The game has ended. You have lost the game due to your inactivity.", 0);
				if (CONTROLLER.isMultiPlayer)
				{
					if (instance.GameClientInstance != null && instance.GameClientInstance.CurrentRoom != null)
					{
						instance.GameClientInstance.raiseTheEvent(3);
					}
					if (instance.GameClientInstance != null)
					{
						instance.GameClientInstance.disconnectTheGame(true);
					}
					instance.googlePlayScript.disconnectedReason = "-1";
					instance.googlePlayScript.timerOn = false;
				}
			}
		}
		if (pauseStatus)
		{
			// After a tournament result has appeared, the saved board, point and coin keys are
			// deleted on pause, so they are gone even if the backgrounded app is killed.
			if (CONTROLLER.gameMode == "Tournament" && MainGameController.ResultScreenScript.tournamentScript.isResultAppeared)
			{
				PlayerPrefs.DeleteKey("TournamentBoardNoPassandPlay");
				PlayerPrefs.DeleteKey("TournamentBoardNo");
				PlayerPrefs.DeleteKey("TournamentUserPt");
				PlayerPrefs.DeleteKey("TournamentUserPtPassandPlay");
				PlayerPrefs.DeleteKey("TournamentAIPtPassandPlay");
				PlayerPrefs.DeleteKey("TournamentAIPt");
				PlayerPrefs.DeleteKey("UserBoard");
				PlayerPrefs.DeleteKey("AIBoard");
				PlayerPrefs.DeleteKey("TournamentCoin");
			}
			if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && obj_GameScreen.activeSelf)
			{
				// The current timer value is kept as a string in rejoinVariable5 and passed on, so
				// a later rejoin has it.
				instance.GameClientInstance.photonGui.rejoinVariable5 = instance.MainGameController.timerScript.timerval.ToString();
				instance.SetTImerValue(instance.GameClientInstance.photonGui.rejoinVariable5);
			}
		}
		else
		{
			// A rejoin starts on resume only when the room still holds exactly 2 players.
			int playersCount = instance.googlePlayScript.photonGui.CheckPlayersCount();
			if (playersCount == 2 && CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && obj_GameScreen.activeSelf)
			{
				rejoinStarted = true;
				if (obj_GameScreen.activeSelf && CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
				{
					Rejoinupdate();
				}
			}
		}
		// Ad control is fetched on resume only while the called flag is unset and the internet
		// check passes.
		if (!pauseStatus && !CONTROLLER.isGetAdControlCalled && instance.checkTheInternet())
		{
			StartCoroutine(GetAdControl());
		}
		if (!pauseStatus)
		{
			// The wake lock is held only while a multiplayer or fake-player match screen is
			// showing on resume; every pause releases it.
			if (objNative != null)
			{
				if ((CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) && obj_GameScreen.activeSelf)
				{
					objNative.Call("acquireTheWakeLock");
				}
				else
				{
					objNative.Call("releaseTheWakeLock");
				}
			}
		}
		else
		{
			objNative?.Call("releaseTheWakeLock");
		}
		if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF)
		{
			if (pauseStatus)
			{
				// Pause raises event 1, and resume raises event 2 further down, so the other side
				// sees both transitions.
				isGamePausedByMe = true;
				if (GameClientInstance != null && GameClientInstance.CurrentRoom != null)
				{
					GameClientInstance.raiseTheEvent(1);
					// The current action is parked in preAction and replaced by -1 to freeze play;
					// the resume branch copies it back.
					if (PhotonBoltScript.isMultiplayer && obj_GameScreen.activeSelf && MainGameController.action != -1)
					{
						MainGameController.preAction = MainGameController.action;
						MainGameController.action = -1;
					}
				}
				// Inside a PhotonBoltScript session that is not exiting, a pause either shows the
				// paused popup and pauses the session, or, if results are showing, clears all
				// replay text and resets the session.
				if (PhotonBoltScript.isMultiplayer && !PhotonBoltScript.instance.isExitNow && (instance.obj_GameScreen.activeSelf || PhotonBoltScript.instance.screenCreatedRoom.activeSelf || PhotonBoltScript.instance.manualConnectLocalMultiplayer.activeSelf || PhotonBoltScript.instance.localMultiplayerJoinScreen.activeSelf))
				{
					if (!obj_Result.activeSelf)
					{
						if (!PhotonBoltScript.instance.screenClientInput.activeSelf)
						{
							instance.obj_PopUp.ShowThePopup("Your game is paused!", 0);
							PhotonBoltScript.timeAtPause = ((!instance.obj_GameScreen.activeSelf) ? 0.0 : GetCurrentMilli());
							PhotonBoltScript.instance.pauseTheGame();
							Debug.Log("LOCALMULTIPLAYER===pauseTheGame==2");
						}
					}
					else
					{
						instance.obj_PopUp.CloseThePopup();
						instance.obj_RejoinScreen.SetActive(value: false);
						Debug.Log("bugFix===km3");
						MainGameController.Resultui.okbtn.SetActive(value: false);
						Debug.Log("checkandActivateOkBtn==2");
						MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
						MainGameController.Resultui.playagainTxt.text = string.Empty;
						MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
						MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
						PhotonBoltScript.instance.reset();
					}
				}
				// Outside a PhotonBoltScript session with results showing, the match status is set
				// to 1 and the client disconnects. A pending replay request is answered with
				// actiontoplayAgainPop(2), and the return skips the isPaused update at the end.
				if (!PhotonBoltScript.isMultiplayer && obj_Result.activeSelf)
				{
					if (pauseStatus)
					{
						isPaused = pauseStatus;
						instance.GameClientInstance.photonGui.rejoinVariable1 = 1;
						instance.SetMatchStatusAndDisconnect(instance.GameClientInstance.photonGui.rejoinVariable1);
						if (CONTROLLER.gameMode == "Tournament")
						{
							instance.MainGameController.ResultScreenScript.CancelAutomaticCall();
						}
						if (obj_PopUp.popupPanel.activeSelf && (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) && instance.obj_PopUp.popUpTxt.text.Contains("Your opponent wants to play again."))
						{
							actiontoplayAgainPop(2);
						}
						instance.obj_RejoinScreen.SetActive(value: false);
						MainGameController.Resultui.okbtn.SetActive(value: false);
						Debug.Log("checkandActivateOkBtn==3");
						Debug.Log("checkandActivateOkBtn==");
						MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
						MainGameController.Resultui.playagainTxt.text = string.Empty;
						MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
						MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
						MainGameController.ResultScreenScript.tournamentScript.content.text = string.Empty;
					}
					return;
				}
			}
			else if (isPaused && !obj_Result.activeSelf)
			{
				// Resume work runs only after a pause set isPaused, and not while results are
				// showing.
				if (GameClientInstance != null && GameClientInstance.CurrentRoom != null)
				{
					GameClientInstance.raiseTheEvent(2);
					if (PhotonBoltScript.isMultiplayer && obj_GameScreen.activeSelf)
					{
						MainGameController.action = MainGameController.preAction;
						if (MainGameController.boardAction == "WaitToStopCoinMovementPassed")
						{
							// Coin data buffered during the pause is applied once. isPaused and
							// tempCheckTheCoinsData are cleared, so it cannot be replayed.
							if (isPaused && GameController.plsRecall)
							{
								isPaused = false;
								MainGameController.CheckTheCoins(MainGameController.tempCheckTheCoinsData);
								MainGameController.tempCheckTheCoinsData = string.Empty;
							}
						}
						else if (MainGameController.boardAction == "WaitToStopCoinMovementSender" && !instance.MainGameController.changeOfTurn && MainGameController.ackNumber == MainGameController.shotNumber)
						{
							MainGameController.PostUpdateVector();
							MainGameController.cancelTheInvoke("PostUpdateVector");
						}
					}
				}
				if (PhotonBoltScript.isMultiplayer && !obj_Result.activeSelf && !PhotonBoltScript.instance.screenClientInput.activeSelf && !PhotonBoltScript.instance.isExitNow)
				{
					// The resume message is sent inside try/catch, so a failed send does not stop
					// the session that has already resumed.
					PhotonBoltScript.instance.resumeTheGame();
					try
					{
						googlePlayScript.sendMsg($"{PhotonBoltScript.EventResume}|1", false);
					}
					catch (Exception)
					{
					}
				}
			}
		}
		else if (CONTROLLER.FakePlayer)
		{
			// This branch has no pauseStatus check, so it runs on both pause and resume. It shows
			// the rejoin screen, freezes the action, and schedules resumeTheFakeplayer 2 seconds
			// later; the return skips the isPaused update.
			if (obj_GameScreen.activeSelf && MainGameController.action != -1 && !instance.obj_Result.activeSelf && instance.checkTheInternet())
			{
				instance.obj_RejoinScreen.SetActive(value: true);
				instance.MainGameController.preAction = instance.MainGameController.action;
				instance.MainGameController.action = -1;
				CONTROLLER.isLeaved = false;
				Invoke("resumeTheFakeplayer", 2f);
			}
			return;
		}
		else if (pauseStatus && obj_GameScreen.activeSelf && !obj_PauseScreen.activeSelf && !CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && !GamePauseObj.activeSelf && MainGameController.pauseBtn.activeSelf)
		{
			// In single player, the aim card is closed before the pause UI opens, and the pause UI
			// opens only if the pause button is visible and no pause screen is already up.
			if (AimCard.activeSelf)
			{
				CloseTheAimCard();
			}
			ShowTheGamePauseUI();
		}
		// Records the latest state for the next call. Branches that returned early above do not
		// reach this line.
		isPaused = pauseStatus;
	}

	/// <summary>
	/// Called by Invoke after 2 seconds; if CONTROLLER.isLeaved was set in between, the frozen
	/// action and rejoin screen are left as they are.
	/// </summary>
	public void resumeTheFakeplayer()
	{
		if (!CONTROLLER.isLeaved)
		{
			instance.isGamePausedByMe = false;
			ReJoinPopup.instance.msgText.text = "Please wait, re-joining… \n If you exit now you will lose your loot coins.";
			instance.obj_RejoinScreen.SetActive(value: false);
			instance.MainGameController.action = instance.MainGameController.preAction;
		}
	}

	public void showTheFBSharePreview()
	{
		shareScreeshot.share();
	}

	/// <summary>
	/// The analytics event is logged only when online, after the ad attempt has been made.
	/// </summary>
	public void homepageRewarded()
	{
		earnTheCoinsByRewardedVideo();
		if (instance.checkTheInternet())
		{
			AnalyticsController.Instance.logEvent("RewardedVideoAds", new string[] { "Ad_Network_Rewarded_Actions", "SPOT_GENERATED_HOMEPAGEREWARDBUTTON" });
		}
	}

	public void earnTheCoinsByRewardedVideo()
	{
		// Both the call key and the showRewardedVideo argument are 0 for this entry point.
		rewardedVideoCallKey = 0;
		if (instance.checkTheInternet())
		{
			instance.StorePopup.SetActive(value: false);
			AnalyticsController.Instance.RewardedVideoEvent(0);
			if (Singleton<AdIntegrate>.instance != null && Singleton<AdIntegrate>.instance.isRewardedVideoReadyToPlay())
			{
				Singleton<AdIntegrate>.instance.showRewardedVideo(0, false);
			}
			else
			{
				// With no ad ready, the loading timer runs and the method returns, so the daily
				// bonus panel stays as it is.
				StartCoroutine(RewardVideoLoadingScreen.instance.runLoadingTimer());
				return;
			}
			if (googlePlayScript.obj_DailyWatchVideo.activeSelf)
			{
				googlePlayScript.obj_DailyBonus.SetActive(value: false);
			}
		}
		else
		{
			// Offline, the store popups close and each flag marking the reward source is cleared,
			// so none stays set after the failed attempt.
			instance.GameOnStorePopup.SetActive(value: false);
			CONTROLLER.isFromGameOnRewardedVideo = false;
			StorePopup.SetActive(value: false);
			instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
			playSinglePlayerThroughWatchADBool = false;
			CONTROLLER.isFromBoardUnlockREwardedVideo = false;
			CONTROLLER.isFromStrikerUnlockREwardedVideo = false;
			googlePlayScript.isFromDoubleUp = false;
		}
	}

	public void showBtn()
	{
		// Both earn buttons are shown in the Disabled colour state, but their colliders are
		// enabled, so they still receive taps.
		MainGameController.EarnBtn1.SetState(UIButtonColor.State.Disabled, instant: false);
		MainGameController.EarnBtn1.gameObject.GetComponent<BoxCollider>().enabled = true;
		MainGameController.EarnBtn2.SetState(UIButtonColor.State.Disabled, instant: false);
		MainGameController.EarnBtn2.gameObject.GetComponent<BoxCollider>().enabled = true;
	}
}
