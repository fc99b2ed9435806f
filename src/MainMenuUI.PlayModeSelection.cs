/*
 * Runs the main menu's path from picking a game mode (quick play, tournament, trick shot or timer)
 * to picking how to play it: single player, online, local multiplayer or pass-and-play.
 * showSIngleOrMultiPlayerPlayPanel stores the picked mode in CONTROLLER.homePagegameMode and
 * MenugameMode, opens the play-type panel and rebuilds CONTROLLER.singleAndMultiplayerMode from
 * whichever option is highlighted. actionToSIngleOrMultiPlayer reads those shared values, checks
 * the coin balance for the mode, and then opens the store popup or moves on to single player,
 * online, create/join or pass-and-play. Rejoinupdate keeps polling the game client after a
 * reconnect until it has joined, then re-applies the board values.
 */
using UnityEngine;
using ExitGames.Client.Photon.LoadBalancing;
using Firebase;
using DG.Tweening;
using System.Security.Cryptography;

public partial class MainMenuUI : MonoBehaviour
{
	/// <summary>
	/// Starts single-player play for CONTROLLER.homePagegameMode after clearing every multiplayer
	/// flag. Each mode has its own coin minimum: mode 1 needs 50, mode 2 needs 150, mode 3 needs 25
	/// and mode 4 needs 125. With coinsValue "120", mode 3 goes ahead while modes 1... no: mode 1
	/// also goes ahead, and modes 2 and 4 open the store. coinsValue is read with int.Parse, so a
	/// non-numeric string throws here.
	/// </summary>
	private void actionToSingleOrPassAndPlay()
	{
		// Clearing these first sends the !CONTROLLER.isMultiPlayer checks below into their
		// single-player branches.
		CONTROLLER.tempismultiplayer = false;
		CONTROLLER.isMultiPlayer = false;
		instance.isLocalMultiplayer = false;

		if (CONTROLLER.homePagegameMode == 1)
		{
			if (int.Parse(CONTROLLER.coinsValue) >= 50)
			{

			}
			else
			{
				// Returns before any page changes, so the current page stays open under the store
				// popup.
				instance.StorePopup.SetActive(true);
				return;
			}
			if (!CONTROLLER.isMultiPlayer)
			{
				// Records the mode selection page as the current page in the shared CONTROLLER
				// state.
				CONTROLLER.CurrentPage = gameModeSelectionpage;
				obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
				obj_LandingPage.SetActive(false);
				gameModeSelectionpage.SetActive(true);
				obj_QuickPlayPanel.SetActive(false);
				playModeBlitzOkBtn.SetActive(false);
				playModeTrickshotOkBtn.SetActive(false);
				playModeTournamentOkBtn.SetActive(false);
				// Only the black-or-white OK and back buttons stay visible, so the selection page
				// offers just quick play's confirm and back paths.
				playModeBlackOrWhiteOkBtn.SetActive(true);


				playModeBlackOrWhiteBackBtn.SetActive(true);
				playModeTrickshotBackBtn.SetActive(false);
				playModeTournamentBackBtn.SetActive(false);
				playModeBlitzBackBtn.SetActive(false);



				// isMultiPlayer was cleared at the top of the method, so this picks the
				// single-player quick play back button.
				if (CONTROLLER.isMultiPlayer)
				{
					obj_SinglePlayerQuickPlayBackBtn.SetActive(false);
					obj_MultiPlayerQuickPlaybackBtn.SetActive(true);
				}
				else
				{
					obj_SinglePlayerQuickPlayBackBtn.SetActive(true);
					obj_MultiPlayerQuickPlaybackBtn.SetActive(false);
				}


				// The analytics events go to the three services only when checkTheInternet reports
				// a connection.
				if (checkTheInternet())
				{
					//GoogleAnalytics
					Analytics.gua.sendEventHit("Click", "SinglePlayer-QuickPlay", null, -1);

					// FaceBook Analytics
					AnalyticsController.Instance.LogEvent("SinglePlayer-QuickPlay", "Click");

					// Fire Base Analytics
					AnalyticsController.Instance.FirebaselogEvent("QP_SP");
				}
			}

		}
		else if (CONTROLLER.homePagegameMode == 2)
		{
			if (int.Parse(CONTROLLER.coinsValue) >= 150)
			{

			}
			else
			{
				instance.StorePopup.SetActive(true);
				return;
			}
			if (!CONTROLLER.isMultiPlayer)
			{
				// isFrommpassandPlay decides which saved board key is checked:
				// "TournamentBoardNoPassandPlay" for pass-and-play and "TournamentBoardNo"
				// otherwise.
				if (isFrommpassandPlay)
				{
					// With no saved board, the mode selection page opens so that a board can be
					// picked.
					if (!PlayerPrefs.HasKey("TournamentBoardNoPassandPlay"))
					{
						obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
						MenugameMode = 1;
						SelectedGameType = "Tournament";
						CONTROLLER.CurrentPage = gameModeSelectionpage;
						obj_LandingPage.SetActive(false);
						gameModeSelectionpage.SetActive(true);
						obj_QuickPlayPanel.SetActive(false);
						playModeBlitzOkBtn.SetActive(false);
						playModeTrickshotOkBtn.SetActive(false);
						playModeTournamentOkBtn.SetActive(true);
						playModeBlackOrWhiteOkBtn.SetActive(false);

						playModeBlackOrWhiteBackBtn.SetActive(false);
						playModeTrickshotBackBtn.SetActive(false);
						playModeTournamentBackBtn.SetActive(true);
						playModeBlitzBackBtn.SetActive(false);
					}
					else
					{
						// With a saved board, the selection page is not activated. The tournament
						// popup is shown instead, and gameModeIndex is restored from
						// "TournamentGameMode", which PlayerPrefs.GetInt returns as 0 if the key
						// is missing.
						obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
						MenugameMode = 1;
						SelectedGameType = "Tournament";
						CONTROLLER.CurrentPage = gameModeSelectionpage;
						obj_LandingPage.SetActive(false);
						obj_QuickPlayPanel.SetActive(false);
						playModeBlitzOkBtn.SetActive(false);
						playModeTrickshotOkBtn.SetActive(false);
						playModeTournamentOkBtn.SetActive(true);
						playModeBlackOrWhiteOkBtn.SetActive(false);

						playModeBlackOrWhiteBackBtn.SetActive(false);
						playModeTrickshotBackBtn.SetActive(false);
						playModeTournamentBackBtn.SetActive(true);
						playModeBlitzBackBtn.SetActive(false);
						MainGameController.ResultScreenScript.showTheTournamentpopup();
						CONTROLLER.gameModeIndex = PlayerPrefs.GetInt("TournamentGameMode");
					}
				}
				else
				{
					if (!PlayerPrefs.HasKey("TournamentBoardNo"))
					{
						obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
						MenugameMode = 1;
						SelectedGameType = "Tournament";
						CONTROLLER.CurrentPage = gameModeSelectionpage;
						obj_LandingPage.SetActive(false);
						gameModeSelectionpage.SetActive(true);
						obj_QuickPlayPanel.SetActive(false);
						playModeBlitzOkBtn.SetActive(false);
						playModeTrickshotOkBtn.SetActive(false);
						playModeTournamentOkBtn.SetActive(true);
						playModeBlackOrWhiteOkBtn.SetActive(false);
						playModeBlackOrWhiteBackBtn.SetActive(false);
						playModeTrickshotBackBtn.SetActive(false);
						playModeTournamentBackBtn.SetActive(true);
						playModeBlitzBackBtn.SetActive(false);
					}
					else if (PlayerPrefs.HasKey("TournamentBoardNo"))
					{
						// Same as the saved-board pass-and-play branch, except that the tournament
						// back button's state is left unchanged.
						obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
						MenugameMode = 1;
						SelectedGameType = "Tournament";
						CONTROLLER.CurrentPage = gameModeSelectionpage;
						obj_LandingPage.SetActive(false);
						obj_QuickPlayPanel.SetActive(false);
						playModeBlitzOkBtn.SetActive(false);
						playModeTrickshotOkBtn.SetActive(false);
						playModeTournamentOkBtn.SetActive(true);
						playModeBlackOrWhiteOkBtn.SetActive(false);
						playModeBlackOrWhiteBackBtn.SetActive(false);
						playModeTrickshotBackBtn.SetActive(false);
						playModeBlitzBackBtn.SetActive(false);
						MainGameController.ResultScreenScript.showTheTournamentpopup();
						CONTROLLER.gameModeIndex = PlayerPrefs.GetInt("TournamentGameMode");
					}
				}


				// Both branches set SelectedGameType to "Tournament", so the event name sent here
				// is "SinglePlayer-Tournament".
				if (checkTheInternet())
				{
					//GoogleAnalytics
					Analytics.gua.sendEventHit("Click", "SinglePlayer-" + SelectedGameType, null, -1);

					// FaceBook Analytics
					AnalyticsController.Instance.LogEvent("SinglePlayer-" + SelectedGameType, "Click");

					// Fire Base Analytics
					AnalyticsController.Instance.FirebaselogEvent("Tourn_SP");
				}
			}
		}
		else if (CONTROLLER.homePagegameMode == 3)
		{
			// Trick shot sets MenugameMode to 3 and leaves CONTROLLER.CurrentPage unchanged.
			if (int.Parse(CONTROLLER.coinsValue) >= 25)
			{

			}
			else
			{
				instance.StorePopup.SetActive(true);
				return;
			}
			if (!CONTROLLER.isMultiPlayer)
			{
				obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
				MenugameMode = 3;
				obj_LandingPage.SetActive(false);
				gameModeSelectionpage.SetActive(true);
				obj_QuickPlayPanel.SetActive(false);
				playModeBlitzOkBtn.SetActive(false);
				playModeTrickshotOkBtn.SetActive(true);
				playModeTournamentOkBtn.SetActive(false);
				playModeBlackOrWhiteOkBtn.SetActive(false);

				playModeBlackOrWhiteBackBtn.SetActive(false);
				playModeTrickshotBackBtn.SetActive(true);
				playModeTournamentBackBtn.SetActive(false);
				playModeBlitzBackBtn.SetActive(false);
			}

			// Unlike quick play and tournament, the analytics here sit outside the isMultiPlayer
			// check.
			if (instance.checkTheInternet())
			{
				//GoogleAnalytics
				Analytics.gua.sendEventHit("Click", "SinglePlayer-TrickShot", null, -1);

				// FaceBook Analytics
				AnalyticsController.Instance.LogEvent("SinglePlayer-TrickShot", "Click");

				// Fire Base Analytics
				AnalyticsController.Instance.FirebaselogEvent("Trick_SP");
			}
		}
		else if (CONTROLLER.homePagegameMode == 4)
		{
			// Timer mode maps to MenugameMode 5, and its analytics use the names "Timer" and
			// "Blitz".
			if (int.Parse(CONTROLLER.coinsValue) >= 125)
			{

			}
			else
			{
				instance.StorePopup.SetActive(true);
				return;
			}
			if (!CONTROLLER.isMultiPlayer)
			{
				obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
				MenugameMode = 5;
				obj_LandingPage.SetActive(false);
				gameModeSelectionpage.SetActive(true);
				obj_QuickPlayPanel.SetActive(false);
				playModeBlitzOkBtn.SetActive(true);
				playModeTrickshotOkBtn.SetActive(false);
				playModeTournamentOkBtn.SetActive(false);
				playModeBlackOrWhiteOkBtn.SetActive(false);

				playModeBlackOrWhiteBackBtn.SetActive(false);
				playModeTrickshotBackBtn.SetActive(false);
				playModeTournamentBackBtn.SetActive(false);
				playModeBlitzBackBtn.SetActive(true);
			}

			if (instance.checkTheInternet())
			{
				//GoogleAnalytics
				Analytics.gua.sendEventHit("Click", "SinglePlayer-Timer", null, -1);

				// FaceBook Analytics
				AnalyticsController.Instance.LogEvent("SinglePlayer-Timer", "Click");

				// Fire Base Analytics
				AnalyticsController.Instance.FirebaselogEvent("Blitz_SP");
			}
		}
	}

	/// <summary>
	/// Handles the action button on the play-type panel by branching on
	/// CONTROLLER.singleAndMultiplayerMode. Mode 1 is single player, 2 is online, 3 is local
	/// create/join, 4 is pass-and-play and 5 opens the local sub-panel. Any other value shows
	/// gamemodePopup. Unless a branch returns early, the method then re-applies the
	/// SelectedGameType selection and the create/join toggle state.
	/// </summary>
	public void actionToSIngleOrMultiPlayer()
	{
		if (SoundController.instance != null)
		{
			SoundController.instance.playButtonSnd();
		}
		if (CONTROLLER.singleAndMultiplayerMode == 1)
		{
			isFrommpassandPlay = false;
			actionToSingleOrPassAndPlay();
		}
		else if (CONTROLLER.singleAndMultiplayerMode == 2)
		{
			isFrommpassandPlay = false;
			CONTROLLER.tempismultiplayer = true;
			CONTROLLER.isMultiPlayer = true;
			Debug.Log("ismultiplayertester..");
			instance.isLocalMultiplayer = false;

			// Online play goes ahead if PhotonBoltScript.isMultiplayer is set or checkTheInternet
			// succeeds. A forced update blocks it and shows CONTROLLER.isForcedUpdateString.
			if (PhotonBoltScript.isMultiplayer || instance.checkTheInternet())
			{
				if (!CONTROLLER.isGameForcedUpdate)
				{
					if (PhotonBoltScript.isMultiplayer)
					{
						// The Photon path and the signed-in Google path both need 200 coins. With
						// enough coins, actionsToLandingPageButtons continues the flow and this
						// panel is hidden.
						if (int.Parse(CONTROLLER.coinsValue) >= 200)
						{
							actionsToLandingPageButtons();
							obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);

						}
						else
						{
							instance.StorePopup.SetActive(true);
						}
					}
					else if (GoogleRealTime.isSigned)
					{
						if (int.Parse(CONTROLLER.coinsValue) >= 200)
						{
							actionsToLandingPageButtons();
							obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);

						}
						else
						{
							instance.StorePopup.SetActive(true);
						}
					}
					else
					{
						// Here only a popup is shown, and the multiplayer flags set above stay
						// true.
						instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
					}
				}
				else
				{
					instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
				}
			}
			else
			{
				instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
			}
		}
		else if (CONTROLLER.singleAndMultiplayerMode == 3)
		{
			isFrommpassandPlay = false;
			// The forced-update check runs before the 200-coin check. Either failure returns
			// before the flags below are touched and before the shared code at the end of the
			// method runs.
			if (!CONTROLLER.isGameForcedUpdate)
			{
				if (int.Parse(CONTROLLER.coinsValue) >= 200)
				{

				}
				else
				{
					instance.StorePopup.SetActive(true);
					return;
				}
			}
			else
			{
				instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
				return;
			}
			if (localMultimodesPanel != null && localMultimodesPanel.activeSelf)
			{
				localMultimodesPanel.SetActive(false);
			}
			CONTROLLER.tempismultiplayer = false;
			// "isFirstTimeLocal" defaults to 0. The first visit stores 1 and shows the local
			// multiplayer info before opening create/join; later visits open create/join directly.
			// Both paths set isMultiPlayer and isLocalMultiplayer to true, while tempismultiplayer
			// stays false.
			isFirstTime = PlayerPrefs.GetInt("isFirstTimeLocal", 0);
			if (isFirstTime > 0)
			{
				CONTROLLER.isMultiPlayer = true;
				Debug.Log("ismultiplayertester..");
				instance.isLocalMultiplayer = true;
				createOrJoinPanel.SetActive(true);
				obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
			}
			else
			{
				isFirstTime = 1;
				PlayerPrefs.SetInt("isFirstTimeLocal", isFirstTime);
				instance.showTheInfoToLocalmultiplayerFirstTime();
				CONTROLLER.isMultiPlayer = true;
				Debug.Log("ismultiplayertester..");
				instance.isLocalMultiplayer = true;
				createOrJoinPanel.SetActive(true);
				obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
			}
		}
		else if (CONTROLLER.singleAndMultiplayerMode == 4)
		{
			// If either panel is open, the coin minimums from actionToSingleOrPassAndPlay apply
			// and the pass-and-play menu opens. A homePagegameMode outside 1 to 4 skips the coin
			// check. If neither panel is open, this falls through to single-player handling with
			// isFrommpassandPlay unchanged.
			if (obj_SIngleOrMultiPlayerPlayPanel.activeSelf || localMultimodesPanel.activeSelf)
			{
				if (CONTROLLER.homePagegameMode == 1)
				{
					if (int.Parse(CONTROLLER.coinsValue) >= 50)
					{

					}
					else
					{
						instance.StorePopup.SetActive(true);
						return;
					}

				}
				else if (CONTROLLER.homePagegameMode == 2)
				{
					if (int.Parse(CONTROLLER.coinsValue) >= 150)
					{

					}
					else
					{
						instance.StorePopup.SetActive(true);
						return;
					}
				}
				else if (CONTROLLER.homePagegameMode == 3)
				{
					if (int.Parse(CONTROLLER.coinsValue) >= 25)
					{

					}
					else
					{
						instance.StorePopup.SetActive(true);
						return;
					}
				}
				else if (CONTROLLER.homePagegameMode == 4)
				{
					if (int.Parse(CONTROLLER.coinsValue) >= 125)
					{

					}
					else
					{
						instance.StorePopup.SetActive(true);
						return;
					}
				}
				if (localMultimodesPanel != null && localMultimodesPanel.activeSelf)
				{
					localMultimodesPanel.SetActive(false);
				}
				showpassAndPlaymenu();
				obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
			}
			else
			{
				actionToSingleOrPassAndPlay();
			}
		}
		else if (CONTROLLER.singleAndMultiplayerMode == 5)
		{
			// Mode 5 opens the local sub-panel and turns the mode into 4 or 3, depending on which
			// sub-option sprite is black. If neither is black, option 1 is highlighted and mode 4
			// is chosen. For example, a black option-2 sprite gives mode 3, so the next press goes
			// to create/join.
			localMultimodesPanel.SetActive(true);
			obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
			if (localMultiMode1Sprite.color == blackColor)
			{
				localMultiMode1Text.color = whiteColor;
				CONTROLLER.singleAndMultiplayerMode = 4;
			}
			else if (localMultiMode2Sprite.color == blackColor)
			{
				localMultiMode2Text.color = whiteColor;
				CONTROLLER.singleAndMultiplayerMode = 3;
			}
            else
            {
				localMultiMode1Sprite.color = blackColor;
				localMultiMode1Text.color = whiteColor;
				CONTROLLER.singleAndMultiplayerMode = 4;
			}
			// Logs a Firebase event whose name ends in "_LM" for the current game mode.
			if (CONTROLLER.homePagegameMode == 1)
			{
				if (checkTheInternet())
				{						
						//Fire Base Analytics
						AnalyticsController.Instance.FirebaselogEvent("QP_LM");
					
				}
			}
			else if (CONTROLLER.homePagegameMode == 2)
			{
				if (checkTheInternet())
				{
					//Fire Base Analytics
					AnalyticsController.Instance.FirebaselogEvent("Tourn_LM");
				}
			}
			else if (CONTROLLER.homePagegameMode == 3)
			{
				if (checkTheInternet())
				{
					//Fire Base Analytics
					AnalyticsController.Instance.FirebaselogEvent("Trick_LM");
				}
			}
			else if (CONTROLLER.homePagegameMode == 4)
			{
				if (checkTheInternet())
				{
					//Fire Base Analytics
					AnalyticsController.Instance.FirebaselogEvent("Blitz_LM");
				}
			}
		}
        else
        {
			// Any other value, such as 0, shows the game mode popup instead.
			gamemodePopup.SetActive(true);
        }

		// Re-applies a "BlackWhite" or "FreeStyle" selection to the UI; any other value leaves it
		// as it is.
		if (SelectedGameType == "BlackWhite")
		{
			selecttheBlackOrWhite();
		}
		else if (SelectedGameType == "FreeStyle")
		{
			selecttheFreeStyle();
		}


		// Mode 1 highlights create and dims join. Mode 2 only sets the join toggle's group and
		// value and leaves the colours unchanged.
		if (CONTROLLER.localMultiplayerMode == 1)
		{
			createToggle.group = 1;
			createToggle.value = true;
			joinToggle.group = 0;
			joinToggle.value = false;

			createRoomText.color = whiteColor;
			createRoomSprite.color = blackColor;
			joinRoomText.color = blackColor;
			joinRoomSprite.color = whiteColoralpha;

		}
		else if (CONTROLLER.localMultiplayerMode == 2)
		{
			joinToggle.group = 1;
			joinToggle.value = true;
		}
	}

	/// <summary>
	/// Opens the play-type panel after a game-mode button is pressed. It first resets the blitz
	/// timer label and closes any open create/join or local sub-panel. Outside multiplayer, the
	/// game mode comes from the pressed object's tag, or from the deep-link index when the press
	/// came through the deep-link popup. It then reopens create/join when returning from local
	/// multiplayer, shows the pass-and-play menu, or shows this panel.
	/// </summary>
	public void showSIngleOrMultiPlayerPlayPanel()
	{
		passAndPlayOppSideUi.SetActive(false);

		// Puts the blitz timer label back at the top left, offset by (54, -133) pixels with no
		// rotation, and stops googlePlayScript's timer.
		MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
		UIAnchor uIAnchor = MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>();
		uIAnchor.pixelOffset = new Vector2(54f, -133f);
		MainGameController.BlitzTimerLabel.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

		googlePlayScript.timerOn = false;

		if (SoundController.instance != null)
		{
			SoundController.instance.playButtonSnd();
		}
		if (CONTROLLER.singleAndMultiplayerMode == 2)
		{
			// For online mode, highlights the online option and dims the single-player and local
			// options.
			onlinemultiplayerYellowselection.group = 1;
			multiPlayerText.color = whiteColor;
			multiplayerSprite.color = blackColor;
			singlePlayerText.color = blackColor;
			singlePlayerSprite.color = whiteColoralpha;
			localMultiplayerText.color = blackColor;
			localMultiplayerSprite.color = whiteColoralpha;
		}


		if (createOrJoinPanel != null && createOrJoinPanel.activeSelf)
		{
			createOrJoinPanel.SetActive(false);
		}

		if (localMultimodesPanel != null && localMultimodesPanel.activeSelf)
		{
			localMultimodesPanel.SetActive(false);
		}

		if (!CONTROLLER.isMultiPlayer)
		{

			var tag = 0;
			if (!googlePlayScript.isfromdeeplinkpopup)
			{
				// The tag must be a numeric string, or int.Parse throws. Tags outside 1 to 4 leave
				// homePagegameMode unchanged.
				tag = int.Parse(UICamera.selectedObject.tag);
			}
			else
			{
				// Clears the flag so that the next press reads the button tag again.
				googlePlayScript.isfromdeeplinkpopup = false;
				tag = googlePlayScript.deeplinkButtonIndex;
			}
			Debug.Log("singleormultiplayer........" + tag);


			switch (tag)
			{
				case 1://Quick play
					// Quick play sets only homePagegameMode. The other modes also set
					// MenugameMode: tournament 2/1, trick shot 3/3 and timer 4/5.
					CONTROLLER.homePagegameMode = 1;
					gameModeSelectionpage.SetActive(false);
		
					obj_QuickPlayPanel.SetActive(false);

					if (checkTheInternet())
					{
						//Fire Base Analytics
						AnalyticsController.Instance.FirebaselogEvent("QP");
						AnalyticsController.Instance.FirebaselogEventNew("QP_Click");
					}
					break;
				case 2://Tournament
					obj_BoardSelection.SetActive(false);
					gameModeSelectionpage.SetActive(false);
					// Only tournament also sets CONTROLLER.gameMode.
					CONTROLLER.gameMode = "Tournament";
					CONTROLLER.homePagegameMode = 2;
					MenugameMode = 1;
					if (checkTheInternet())
					{
						//Fire Base Analytics
						AnalyticsController.Instance.FirebaselogEvent("Tourn");
						AnalyticsController.Instance.FirebaselogEventNew("TN_Click");
					}
					break;
				case 3://Trick
					gameModeSelectionpage.SetActive(false);
					obj_BoardSelection.SetActive(false);
					CONTROLLER.homePagegameMode = 3;
					MenugameMode = 3;
					if (checkTheInternet())
					{
						//Fire Base Analytics
						AnalyticsController.Instance.FirebaselogEvent("Trick");
						AnalyticsController.Instance.FirebaselogEventNew("TS_Click");
					}
					break;
				case 4://Timer
					gameModeSelectionpage.SetActive(false);
					obj_BoardSelection.SetActive(false);
					CONTROLLER.homePagegameMode = 4;
					MenugameMode = 5;
					if (checkTheInternet())
					{
						//Fire Base Analytics
						AnalyticsController.Instance.FirebaselogEvent("Blitz");
						AnalyticsController.Instance.FirebaselogEventNew("BZ_Click");

					}
					break;
			}
		}
		else
		{
			// In multiplayer, the game mode already in homePagegameMode is kept, and only its page
			// is hidden.
			if (CONTROLLER.homePagegameMode == 1)
			{
				obj_QuickPlayPanel.SetActive(false);
			}
			else if (CONTROLLER.homePagegameMode == 2)
			{
				instance.obj_BoardSelection.SetActive(false);
			}
			else if (CONTROLLER.homePagegameMode == 3)
			{
				instance.obj_BoardSelection.SetActive(false);
			}
			else if (CONTROLLER.homePagegameMode == 4)
			{
				instance.obj_BoardSelection.SetActive(false);
			}
		}
		CONTROLLER.CurrentPage = obj_SIngleOrMultiPlayerPlayPanel;
		obj_LandingPage.SetActive(false);

		// When returning from local multiplayer, this reopens create/join and turns off the
		// hotspot through the native call if it is on. It also clears the hotspot flags, cancels
		// the hotspot check and sets both permission keys to 1. It then returns before the
		// background panel is activated.
		if (isFromlocalmultiplayer)
		{
			isFromlocalmultiplayer = false;
			createOrJoinPanel.SetActive(true);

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
			return;
		}
		else if (isFrommpassandPlay)
		{
			showpassAndPlaymenu();
		}
		else
		{
			obj_SIngleOrMultiPlayerPlayPanel.SetActive(true);

			// Rebuilds the mode from whichever option sprite is black, checking single player,
			// online and local in that order. If none is black, online is highlighted and chosen.
			// For example, a highlighted local option gives 5, so the next action press opens the
			// local sub-panel.
			if (singlePlayerSprite.color == blackColor)
			{
				CONTROLLER.singleAndMultiplayerMode = 1;
			}
			else if (multiplayerSprite.color == blackColor)
			{
				CONTROLLER.singleAndMultiplayerMode = 2;
			}
			else if (localMultiplayerSprite.color == blackColor)
			{
				CONTROLLER.singleAndMultiplayerMode = 5;
			}
			else
			{
				multiPlayerText.color = whiteColor;
				multiplayerSprite.color = blackColor;
				onlinemultiplayerYellowselection.group = 1;
				CONTROLLER.singleAndMultiplayerMode = 2;
			}
		}
		obj_BGpanel.SetActive(true);

	}
	private void checkAndDisconnect()
	{
	}


	/// <summary>
	/// Raises event code 2 through the game client.
	/// </summary>
	private void invokeRaiseevents()
    {
        GameClientInstance.raiseTheEvent(2);
    }

	/// <summary>
	/// Whenever GameClientInstance is null, this also reschedules itself with Invoke and a delay of
	/// 0, so polling continues until a client exists and has joined. Once joined, the work runs
	/// only if readyToRejoinUpdate is set and the game is multiplayer but not through Photon.
	/// </summary>
	public void Rejoinupdate()
    {
   

        if (instance.GameClientInstance != null)
		{

			// While the client is not in the Joined state, the sync overlay and a "Synching" toast
			// are shown when the game screen is active, and the method is scheduled to run again
			// on a later frame.
			if (instance.GameClientInstance.State != ClientState.Joined)
			{
				if (instance.obj_GameScreen.activeSelf)
				{
					instance.MainGameController.multiplayerSync.SetActive(true);
					instance.googlePlayScript.showTheCustomizeToast("Please wait...Synching", 70);
				}
				Invoke("Rejoinupdate", 0f);
			}
			else
			{
				if (instance.MainGameController.rotationIndicator.transform.position.z < 500)
				{
					// Ends polling without rescheduling while the rotation indicator's z position
					// is below 500.
					return;
				}
				if (CONTROLLER.readyToRejoinUpdate && CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
				{
					// Stops any scheduled PostUpdateVector calls before the board values are
					// re-applied.
					CancelInvoke("PostUpdateVector");
					if (MainGameController.action != 2)
					{
						// An action of 2 is kept; any other value is reset to -1.
						MainGameController.action = -1;
					}
				


					// Both branches call rejoinvalueUpdate whatever boardAction is. rejoinTempShot
					// is cleared only when ackNumber equals shotNumber.
					if (instance.MainGameController.ackNumber != instance.MainGameController.shotNumber)
					{
						if (CONTROLLER.isMultiPlayer)
						{
							if (instance.MainGameController.boardAction == "coinMovement")
							{
								instance.MainGameController.rejoinvalueUpdate();
							}
							else
							{
								instance.MainGameController.rejoinvalueUpdate();
							}
						}
					}
					else
					{
						if (instance.MainGameController.boardAction == "coinMovement")
						{
							instance.MainGameController.rejoinvalueUpdate();
						}
						else
						{
							instance.MainGameController.rejoinvalueUpdate();
						}
						instance.MainGameController.rejoinTempShot = string.Empty;

					}
				}
			}
		}
		else
		{
			// With no client yet, retries on a later frame.
			Invoke("Rejoinupdate", 0f);
		}
	}

}
