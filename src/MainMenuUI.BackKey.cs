/*
 * Handles the Android back button for the menus and the game by finding the topmost visible panel
 * and closing or leaving it, and it also steps a star-shine animation frame counter. AndroidBackFn
 * tests panels in a fixed priority. It first checks overlays and GameOn contest screens, each of
 * which returns at once, then home-level panels, then one long else-if chain in which only the
 * first matching branch acts. Almost every decision reads GameObject.activeSelf together with
 * shared static state on CONTROLLER, such as isFromGameOn, isMultiPlayer, gameMode, pageStatus and
 * singleAndMultiplayerMode, and several branches write that state back. Going home usually pairs
 * HomeScreenResetVariables with showing obj_BGpanel and obj_LandingPage, often adding a banner ad
 * and analytics that are logged only when checkTheInternet succeeds.
 */
using UnityEngine;
public partial class MainMenuUI : MonoBehaviour
{
    /// <summary>
    /// When several panels are active at once, the order of these checks decides which one a single
    /// press affects. Moving a check earlier or later therefore changes what the back button
    /// closes.
    /// </summary>
    public void AndroidBackFn()
    {
        Debug.Log("=======================AndroidBackFn start==================="+CONTROLLER.isFromGameOn+"/"+ obj_LeaderBoardPage.activeSelf);
        // While the rewarded-video loading bar is showing, the press is swallowed entirely, so
        // nothing underneath can be closed or left mid-load.
        if (RewardVideoLoadingScreen.instance.loadingBar.gameObject.activeSelf)
        {
            Debug.Log("=======================AndroidBackFn start===================1");
            return;
        }
        // The flag is cleared together with hiding the panel. If it were left set, the next press
        // would take this branch again even though the popup is already gone.
        if(obj_PopUp.isfromGameonPopup)
        {
            Debug.Log("=======================AndroidBackFn start===================2");

            obj_PopUp.popupPanel.SetActive(false);
            obj_PopUp.isfromGameonPopup = false;
            return;
        }
        if(gameonClaimprizePopup.activeSelf)
        {
            Debug.Log("=======================AndroidBackFn start===================3");

            gameonClaimprizePopup.SetActive(false);
            return;
        }
        // Backing out of the GameOn rules counts as rejecting the terms. It leaves GameOn for the
        // landing page, clears both GameOn and pass-and-play flags, and logs Contest_Terms_Reject.
        if(gameOnGeneralRules.activeSelf)
        {
            Debug.Log("=======================AndroidBackFn start===================4");
            gameOnGeneralRules.SetActive(false);
            CONTROLLER.isFromGameOn = false;
            instance.obj_LandingPage.SetActive(true);
            instance.isFrommpassandPlay = false;
            AnalyticsController.Instance.logEvent("Contest",new string[]{"Contest_Action","Contest_Terms_Reject"});
            return;
        }
        if(GameOnStorePopup.activeSelf)
        {
            Debug.Log("=======================AndroidBackFn start===================5");

            GameOnStorePopup.SetActive(false);
            return;
        }
        // Inside GameOn, board selection steps back to the GameOn homepage instead of using the
        // normal board-selection back path further down.
        if(CONTROLLER.isFromGameOn && instance.obj_BoardSelection.activeSelf)
        {
            Debug.Log("=======================AndroidBackFn start===================6");
            instance.obj_BoardSelection.SetActive(false);
            instance.gameOnHomepage.SetActive(true);
            return;
        }
        // The registration page sits on top of the GameOn homepage, so it closes first. Only a
        // press made while it is hidden leaves GameOn and resets the home screen.
        if(CONTROLLER.isFromGameOn && gameOnHomepage.activeSelf)
        {
            Debug.Log("=======================AndroidBackFn start===================7");
            if(gameOnRegistrationpage.activeSelf)
            {
                gameOnRegistrationpage.SetActive(false);
                return;
            }
            else
            {
                instance.gameOnHomepage.SetActive(false);
                instance.obj_LandingPage.SetActive(true);
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
                instance.HomeScreenResetVariables();
            }
            return;
        }
        // Leaderboard back inside GameOn is left to LeaderBoard.BackSelected, which runs before
        // the generic leaderboard handling in the later chain.
        if(CONTROLLER.isFromGameOn && obj_LeaderBoardPage.activeSelf)
        {
            Debug.Log("=======================AndroidBackFn start===================8");

            LeaderBoard.instance.BackSelected();
            return;
        }
        // From here each branch returns after closing its panel, except the local-multiplayer and
        // pass-and-play menu branches. Those two fall through to the checks below within the same
        // press.
        if (instance.boardSelectionScript.successfullyPurchasedPopup.activeSelf) 
        {
            instance.boardSelectionScript.successfullyPurchasedPopup.SetActive (false);
            return;
        }
        else if(StorePopup.activeSelf)
        {
            StorePopup.SetActive(false);
            return;
        } 
        else if (surpassedYourFriend.activeSelf)
        {
            surpassedYourFriend.SetActive (false);
            return;
        }
        else if (infoToLocalMultiplayer.activeSelf)
        {
            closeTheInfoToLocalmultiplayer ();
            return;
        }else if (oneTimeBoardAndStrikerUnlockPopup.activeSelf) 
        {
            closeoneTimeBoardAndStrikerUnlockPopup ();
            return;
        }
        else if (gamemodePopup.activeSelf)
        {
            gamemodePopup.SetActive(false);
            return;
        }
        else if (obj_SIngleOrMultiPlayerPlayPanel.activeSelf && !obj_PopUp.popupPanel.activeSelf)
        {
            
            obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
            CONTROLLER.isMultiPlayer = false;
            HomeScreenResetVariables();
            
            obj_BGpanel.SetActive(true);
            obj_LandingPage.SetActive(true);
            Singleton<AdIntegrate>.instance.ShowBannerAd ();
            Debug.Log ("showbannerAdCalled======5");
            // The analytics event is logged only when an internet check passes, while the banner
            // call above runs either way.
            if (instance.checkTheInternet ())
            {
                AnalyticsController.Instance.logEvent("BannerAds",new string[2]{"Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEMULTILOCAL_CHOOSESCREEN_BACK"});
            }
            return;
        }
        else if (gameModeSelectionpage.activeSelf)
        {
            gameModeSelectionpage.SetActive (false);
            // Pass-and-play returns to its own menu. Every other route returns to the
            // single/multiplayer chooser and restores singleAndMultiplayerMode from whichever mode
            // sprite is tinted blackColor.
            if (instance.isFrommpassandPlay) 
            {
                showpassAndPlaymenu ();
            } 
            else
            {
                instance.obj_SIngleOrMultiPlayerPlayPanel.SetActive (true);
                if (singlePlayerSprite.color == blackColor)
                    CONTROLLER.singleAndMultiplayerMode = 1;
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
            return;
        }
        else if (createOrJoinPanel.activeSelf)
        {
            createOrJoinPanel.SetActive (false);
            localMultimodesPanel.SetActive (true);
            return;
        } 
        else if (localMultimodesPanel.activeSelf)
        {
            localMultimodesPanel.SetActive (false);
            instance.obj_SIngleOrMultiPlayerPlayPanel.SetActive (true);
        }
        else if (passAndPlaymenuScreen.activeSelf) {
            passAndPlaymenuScreen.SetActive (false);
            localMultimodesPanel.SetActive (true);
        }
        // These two checks are separate if statements, not part of the chain. They run on every
        // press that gets this far, whatever happened just above.
        if (GameController.instance.generalRulesTutorial.activeSelf) {
            closeThegeneralRulesTutorial ();
        } 
        if (instance.obj_StrikerSelection.activeSelf) {
            // The coin label on striker selection is refreshed from CONTROLLER.coinsValue so it
            // shows the current balance.
            instance.MainGameController.StrikerSelectionCoinValue.text = CONTROLLER.coinsValue;
        }
        // From here to the end only the first matching branch of this else-if chain acts. Later
        // branches are reached only when every earlier panel is hidden.
        if (declinePopup.activeSelf)
        {
            declinePopup.SetActive (false);
            instance.friendsListUi.SetActive (true);
        }
		else if(challengeAlertpanel.activeSelf)
		{
            ChallengeAlerts.instance.hideChallengeAlerts ();
		}
        else if (infoToLocalMultiplayer.activeSelf)
        {
            // The info panel is closed only when its scale is exactly one. At any other scale this
            // branch is taken but does nothing.
            if (infoToLocalMultiplayer.transform.localScale == new Vector3(1, 1, 1))
            {
                closeTheInfoToLocalmultiplayer();
            }
        }
        else if (PhotonBoltScript.instance.screenClientInput.activeSelf) 
        {
            PhotonBoltScript.instance.backFromPhotonBolt ();
        }
        else if (PhotonBoltScript.instance.screenCreatedRoom.activeSelf)
        {
            MultiPlayerScript.instance.exitNow();
        }
        else if (OnNewIntentScript.instance.updatePopUp.activeSelf)
        {
            OnNewIntentScript.instance.updatePopUp.SetActive(false);
        }
		else if (Obj_SettingsScreen.activeSelf || obj_HelpPage.activeSelf)
		{
			// When settings or help were opened during play, back returns to the game screen. The
			// pause UI is shown again only outside multiplayer and fake-player games, because
			// their branch is empty.
			if (CONTROLLER.pageStatus == "INGAME")
			{
				closeThePausePopup ();
				CONTROLLER.CurrentPage = instance.obj_GameScreen;
				if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
				{
				}
                else
                {
                    ShowTheGamePauseUI();      
                }
				obj_BGpanel.SetActive (false);
				obj_GameScreen.SetActive (true);
				Obj_SettingsScreen.SetActive (false);
				obj_HelpPage.SetActive (false);

			} 
			else
			{
				// Outside a game, settings or help return to the landing page. The banner is
				// requested twice, with banner and interstitial analytics logged separately, each
				// only when online.
				CONTROLLER.CurrentPage = instance.obj_LandingPage;
				Obj_SettingsScreen.SetActive (false);
				obj_HelpPage.SetActive (false);
				obj_QuickPlayPanel.SetActive (false);
                Singleton<AdIntegrate> .instance.ShowBannerAd ();
                Debug.Log ("showbannerAdCalled======6");
                if (instance.checkTheInternet ())
                {
                    AnalyticsController.Instance.logEvent("BannerAds",new string[2]{"Ad_Network_Banner_Actions", "SPOT_GENERATED_SETTING_HELP_BACK"});
                }
                CONTROLLER.isMultiPlayer = false;
                HomeScreenResetVariables();;

                obj_BGpanel.SetActive (true);
                obj_LandingPage.SetActive (true);
                if (instance.checkTheInternet ()) {
                    AnalyticsController.Instance.logEvent ("InterstitialAds", new string[2]{ "Ad_Network_Interstitial_Actions", "SPOT_GENERATED_SETTING_HELP_BACK" });
                }
                Singleton<AdIntegrate>.instance.ShowBannerAd ();
                Debug.Log ("showbannerAdCalled======7");
                if (instance.checkTheInternet ()) {
                    AnalyticsController.Instance.logEvent ("BannerAds", new string[2]{ "Ad_Network_Banner_Actions", "SPOT_GENERATED_SETTING_HELP_BACK" });
                }
            }
            if (Obj_SettingsScreen.activeSelf) {
                PlayerPrefs.SetInt ("musicval", settingScript.musicVal);
                PlayerPrefs.SetInt ("soundval", settingScript.soundVal);
            }
		} 
		else if (obj_ConnectingToLobbyScreen.activeSelf)
		{
			gobackFromConnectingLobby ();
		} 
		else if (obj_GameScreen.activeSelf && GamePauseObj.activeSelf && !obj_PauseScreen.activeSelf) 
		{
			if (!instance.obj_LandingPage.activeSelf)
			{
				if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) 
				{
				} 
				else 
				{
					MainGameController._ResumeTheGame ();

					instance.hitBarWidget.SetActive (false);
					instance.GamePauseObj.SetActive (false);
					// Pass-and-play games hide the opponent-side UI while paused, so it is
					// restored here on resume.
					if (instance.isFrommpassandPlay)
					{
						instance.passAndPlayOppSideUi.SetActive (true);
					}
				}
			}
		}
		else if (obj_FBSharePreview.activeSelf) 
		{
			obj_FBSharePreview.SetActive (false);
		} 
		else if (obj_RejoinScreen.activeSelf && !obj_PopUp.popupPanel.activeSelf) 
		{
			if (obj_PauseScreen.activeSelf)
			{
				obj_PauseScreen.SetActive (false);
			} 
			else if (instance.challengeAlertpanel.activeSelf)
			{
				instance.challengeAlertpanel.SetActive (false);
			} 
			else if (instance.challengeAlertpanel.activeSelf)
			{
				instance.challengeAlertpanel.SetActive (false);
			} 
			else if (!isOpponentLeftInRejoin)
			{
				pauseScript.RecordingAssets.SetActive (false);
				pauseScript.othermodes.SetActive (true);
				pauseScript.othermodes.transform.eulerAngles = new Vector3(0,0,0);
				instance.obj_PauseScreen.SetActive (true);
				pauseScript.PauseObj.SetActive (false);
				pauseScript.QuitObj.SetActive (true);
			} 
			else if (ReJoinPopup.instance.msgText.text.Contains ("Opponent has left the game"))
			{
				CONTROLLER.CurrentPage.SetActive (false);
				Debug.Log ("ismultiplayerjdoe..");
				CONTROLLER.isMultiPlayer = true;
				// The opponent's stake is read back from ObscuredPrefs under OpponentBETAMOUNT. It
				// feeds the payout on the next line, not any value kept in memory.
				CONTROLLER.OpponentBETAMOUNT = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("OpponentBETAMOUNT");
				// The new balance is coins plus own bet plus opponent bet. For example, coinsValue
				// "500" with BETAMOUNT 100 and OpponentBETAMOUNT 100 becomes "700", which is then
				// stored under coinsValue.
				CONTROLLER.coinsValue =(CodeStage.AntiCheat.ObscuredTypes.ObscuredString) ((CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)( int.Parse (CONTROLLER.coinsValue) + (int)CONTROLLER.BETAMOUNT + (int)CONTROLLER.OpponentBETAMOUNT)).ToString ();
				instance.offlineEarnedCoins ((int)CONTROLLER.BETAMOUNT + (int)CONTROLLER.OpponentBETAMOUNT);
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString ("coinsValue", CONTROLLER.coinsValue);
				if (instance.checkTheInternet ())
				{       
					UpdatePoints ();
				}
				// The game client may be null here, so it is disconnected only when it exists.
				if (instance.GameClientInstance != null) 
				{
					instance.GameClientInstance.disconnectTheGame (true);
				}
				mpScript.resetPlayerSearchingScreen ();

				obj_BGpanel.SetActive (true);       
				if (CONTROLLER.gameMode == "Tournament") 
				{
					// A GameOn tournament goes straight to the tournament result table. Play-again
					// texts and the winner are cleared, and updateonce is reset so that points for
					// the opponent leaving can be sent.
					if (CONTROLLER.isFromGameOn)
					{
						obj_PopUp.popUpTxt.text =string.Empty;
						obj_GameScreen.SetActive(false);
						obj_BGpanel.SetActive(true);
						MainGameController.action = -1;
						obj_Result.SetActive(true);
						MainGameController.ResultScreenScript.Homebtn.SetActive(true);
						tournamentResult.SetActive(true);
						MainGameController.ResultScreenScript.TournamentTable.SetActive(true);
						MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text =string.Empty;
						MainGameController.ResultScreenScript.playagainTxt.text =string.Empty;
						MainGameController.Resultui.playagainTxt.text =string.Empty;
						MainGameController.ResultScreenScript.animPlayagn.text =string.Empty;
						MainGameController.ResultScreenScript.tournamentScript.updateonce = false;
						MainGameController.ResultScreenScript.tournamentScript.resultPage = true;
						MainGameController.winner =string.Empty;
						if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
						{
							MainGameController.ResultScreenScript.tournamentScript.updateonce=false;
							MainGameController.ResultScreenScript.tournamentScript.updatePointsWhenopponentleftInGameOn();
						}
						MainGameController.ResultScreenScript.animPlayagn.text=string.Empty;
						ResultScreen.instance.TournamentContent.text=string.Empty;
						ResultScreen.instance.playagainTxt.text=string.Empty;
						if(CONTROLLER.isFromGameOn)
                        {
                            AnalyticsController.Instance.logEvent("Contest",new string[]{"Contest_Action","Contest_Board_Complete"});    
                        }
					}
					else
					{
						// isFromPopup marks that the stats screen was reached from this popup, and
						// the ok button is kept hidden. TrickShot mode matches neither this nor
						// the next branch, so it only gets the background panel.
						isFromPopup = true;
						MainGameController.ResultScreenScript.ShowResultStatsScreen ();
						MainGameController.ResultScreenScript.okbtn.SetActive (false);
						Debug.Log("checkandActivateOkBtn==4");
						Debug.Log ("checkandActivateOkBtn==");
						tournamentResult.SetActive (false);
						CONTROLLER.isMultiPlayer = false;
					}				
				}       
				else if (CONTROLLER.gameMode != "Tournament" && CONTROLLER.gameMode != "TrickShot") 
				{
					instance.isFromPopup = true;
					instance.MainGameController.ResultScreenScript.TournamentTable.SetActive (false);
					Debug.Log ("checkandActivateOkBtn==");
					instance.obj_Result.SetActive (true);
					instance.MainGameController.ResultScreenScript.ShowResultStatsScreen ();
					instance.MainGameController.ResultScreenScript.okbtn.SetActive (false);
					Debug.Log("checkandActivateOkBtn==5");
					CONTROLLER.isMultiPlayer = false;
				}
			} 
			else 
			{
				// Any other rejoin message sends the player home. Points are pushed to the server
				// first, but only when online.
				CONTROLLER.CurrentPage.SetActive (false);
				CONTROLLER.isMultiPlayer = false;
				if (instance.checkTheInternet ()) 
				{       
					UpdatePoints ();
				}
				if (instance.checkTheInternet ()) {
					AnalyticsController.Instance.logEvent ("InterstitialAds", new string[2]{ "Ad_Network_Interstitial_Actions", "SPOT_GENERATED_PARTNER_LEFT_MULTIPLAYER" });
				}
				instance.HomeScreenResetVariables();

				obj_BGpanel.SetActive (true);            
				obj_LandingPage.SetActive (true);
			}
		} 
		else if (obj_InvitePage.activeSelf) 
		{
			googlePlayScript.declineInvitation ();
		} 
		else if (instance.FBGoogleSignInPopUp.activeSelf) 
		{
			instance.FBGoogleSignInPopUp.SetActive (false);
		} 
		else if (StorePopup.activeSelf) 
		{
			StorePopup.SetActive (false);
		} 
		else if (instance.obj_PopUp.popupPanel.activeSelf)
		{
			// What the generic popup does depends on its message text, matched by substring. The
			// ok action and plain closing are not interchangeable, because the ok action may carry
			// on the flow that the message describes.
			if (obj_PopUp.popUpTxt.text.Contains ("Your Opponent has left the game"))
			{

				obj_PopUp.OkBtnPopup();
			    instance.obj_RejoinScreen.SetActive (false);
					
			} 
			else if (obj_PopUp.popUpTxt.text.Contains ("Already your friend!!!")) 
			{
				obj_PopUp.OkBtnPopup();
			} 
			else if(obj_PopUp.popUpTxt.text.Contains ("Please check your Internet connection"))
			{
				obj_PopUp.CloseThePopup ();
			}  
			else if(obj_PopUp.popUpTxt.text.Contains ("Insufficient Coins Pro!"))
			{
				obj_PopUp.CloseThePopup ();
			}
			else
			{
				// In multiplayer or fake-player games, a play-again request is answered through
				// actiontoplayAgainPop(2), and any other message except the challenge choice is
				// accepted and the rejoin screen hidden. The done flag makes every remaining case
				// fall back to CloseThePopup.
				bool done = false;
				if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
					if (!obj_PopUp.popUpTxt.text.Contains ("Choose any one of the Challenges to continue")) {
						if (obj_PopUp.popUpTxt.text.Contains ("Your opponent wants to play again.")) {
							actiontoplayAgainPop (2);
							done = true;
						} else {
							obj_PopUp.OkBtnPopup();
							instance.obj_RejoinScreen.SetActive (false);
							done = true;
						}	
					}
				}
				if (!done) {
					obj_PopUp.CloseThePopup ();

				}

			}
		}
		else if (!(obj_LandingPage.activeSelf || signOutFn.Popup.activeSelf)) {

			// While the TrickShot result is showing, back is ignored.
			if (MainGameController.TrickShotScript.TrickshotUI.Result.activeSelf) {
			} else if (FBGoogleSignInPopUp.activeSelf) {
				FBGoogleSignInPopUp.SetActive (false);
			} else if (instance.obj_LeaderBoardPage.activeSelf) {
				instance.obj_LeaderBoardPage.SetActive (false);
				instance.obj_LandingPage.SetActive (true);
				CONTROLLER.CurrentPage = instance.obj_LandingPage;   
				if (instance.checkTheInternet ()) {
					AnalyticsController.Instance.logEvent ("InterstitialAds", new string[2]{ "Ad_Network_Interstitial_Actions", "SPOT_GENERATED_LEADERBOARDBACK" });
				}
				Singleton<AdIntegrate>.instance.ShowBannerAd ();
				Debug.Log ("showbannerAdCalled======8");
				if (instance.checkTheInternet ()) {
					AnalyticsController.Instance.logEvent ("BannerAds", new string[2]{ "Ad_Network_Banner_Actions", "SPOT_GENERATED_LEADERBOARDBACK" });
				}
			} else if (obj_QuickPlayPanel.activeSelf || obj_MultiPlayerSelection.activeSelf ||
			           obj_AchivementPage.activeSelf || obj_StorePage.activeSelf) {

				// These three tests match only when quick play is the open page, since
				// achievements, store and multiplayer selection must all be hidden. Mode 1 goes
				// back through actionToSIngleOrMultiPlayer, while modes 2 and 3 reopen the chooser
				// panel.
				if (CONTROLLER.singleAndMultiplayerMode == 1 && !obj_AchivementPage.activeSelf
				    && !obj_StorePage.activeSelf && !obj_MultiPlayerSelection.activeSelf) {
					actionToSIngleOrMultiPlayer ();
					return;
				}
				else if (CONTROLLER.singleAndMultiplayerMode == 2 && !obj_AchivementPage.activeSelf
				    && !obj_StorePage.activeSelf && !obj_MultiPlayerSelection.activeSelf) {
					showSIngleOrMultiPlayerPlayPanel ();
					return;
				}
				else if (CONTROLLER.singleAndMultiplayerMode == 3 && !obj_AchivementPage.activeSelf
				    && !obj_StorePage.activeSelf && !obj_MultiPlayerSelection.activeSelf) {
					showSIngleOrMultiPlayerPlayPanel ();
					return;
				}

				// Leaving a game that came from challenge alerts clears that flag, exits
				// multiplayer and disconnects without the true argument used when the opponent has
				// left.
				if (instance.isFromChallengeAlerts) {
					instance.isFromChallengeAlerts = false;
					instance.mpScript.exitNow ();
					if (instance.GameClientInstance != null) {
						instance.GameClientInstance.disconnectTheGame (false);
					}
				} else if ((CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) && !isPlayagain && instance.obj_MultiPlayerSelection.activeSelf) {
					instance.mpScript.exitNow ();
					if (instance.GameClientInstance != null) {
						instance.GameClientInstance.disconnectTheGame (false);
					}
				} else {
					// Every other case cancels any pending toss call, hides the current page and
					// goes home. A coroutine syncs coins with the server.
					MultiPlayerScript.instance.CancelCallToss ();
					CONTROLLER.CurrentPage.SetActive (false);
					CONTROLLER.isMultiPlayer = false;
                    Singleton<AdIntegrate>.instance.ShowBannerAd ();
					Debug.Log ("showbannerAdCalled======9");
					if (instance.checkTheInternet ()) {
						AnalyticsController.Instance.logEvent ("BannerAds", new string[2]{ "Ad_Network_Banner_Actions", "SPOT_GENERATED_" });
					}
					StartCoroutine (UpdateCoinsInServer ());
					HomeScreenResetVariables ();

					obj_BGpanel.SetActive (true);
					obj_LandingPage.SetActive (true);
				}
			} else if (Obj_EntryFee.activeSelf) {
				BackFromEntryfee ();
			} else if (BuyStrike.obj_popupPanel.activeSelf) {
				BuyStrike.obj_popupPanel.SetActive (false);
			} else if (obj_GameScreen.activeSelf && !obj_PauseScreen.activeSelf) {
				// During play, overlays close first in this order: aim card, then tutorial. After
				// that, multiplayer back goes to HomeActionforMp, and a single-player game is
				// paused only if it is not already paused.
				if (AimCard.activeSelf) {
					CloseTheAimCard ();
				} else if (TutScene.activeSelf) {
					CloseTheTutorial ();
				} else if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
					pauseScript.HomeActionforMp ();
				} 
				else if (!GamePauseObj.activeSelf) 
				{
					if (MainGameController.AngularRotationTutorial.activeSelf) {
						closeTheAngularRotation ();
					} 
					// The pause box animates only when the pause popup is not marked open and
					// pauseDoubleClick is set. Clearing pauseDoubleClick stops repeated presses
					// from restarting the animation.
					if (MainGameController.pauseBtn.activeSelf) {
						ShowTheGamePauseUI ();
						MainGameController.pausebox.gameObject.SetActive(true);
						if (!ispauseopen) {
							if (pauseDoubleClick) {
								pauseDoubleClick = false;
								// With timeScale at zero, the box is snapped to zero rotation and
								// pauseanimend is called directly instead of rotating it with
								// iTween.
								if (Time.timeScale == 0) {
									MainGameController.pausebox.transform.eulerAngles = new Vector3 (0, 0, 0);
									pauseanimend ();
								} else {
									iTween.RotateTo (MainGameController.pausebox, iTween.Hash ("z", 0, "time", 1f, "easetype", "spring", "oncomplete", "pauseanimend", "oncompletetarget", this.gameObject));
								}
								MainGameController.Resultui.animScript.playTheAnimationByAlpha (MainGameController.pausebox, 0, 1, 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0);
								passAndPlayOppSideUi.SetActive (false);
							}
						}
					}
				}
			} else if (Obj_AboutScreen.activeSelf) {
				Obj_AboutScreen.SetActive (false);
				obj_LandingPage.SetActive (true);
				CONTROLLER.CurrentPage = instance.obj_LandingPage;
			} else if (obj_PauseScreen.activeSelf) {
				// Closing the pause screen always restores timeScale to 1. From inside a game it
				// also makes the game screen current and hides the settings and help pages.
				if (obj_GameScreen.activeSelf) {
					obj_PauseScreen.SetActive (false);
					pauseScript.QuitObj.SetActive (false);
					Time.timeScale = 1;
					CONTROLLER.CurrentPage = obj_GameScreen;
					obj_BGpanel.SetActive (false);
					obj_GameScreen.SetActive (true);
					Obj_SettingsScreen.SetActive (false);
					obj_HelpPage.SetActive (false);
				} else {
					obj_PauseScreen.SetActive (false);
					pauseScript.QuitObj.SetActive (false);
					Time.timeScale = 1;
				}
			} else if (obj_StrikerSelection.activeSelf) {
				// Striker selection is hidden before BackFromStrikerSelection runs, and a banner
				// ad follows.
				obj_StrikerSelection.SetActive (false);
				BackFromStrikerSelection ();
                Singleton<AdIntegrate> .instance.ShowBannerAd ();
				Debug.Log ("showbannerAdCalled======10");
				if (instance.checkTheInternet ()) {
					AnalyticsController.Instance.logEvent ("BannerAds", new string[2]{ "Ad_Network_Banner_Actions", "SPOT_GENERATED_STRIKERSELECTION_BACK" });
				}
			} else if (instance.obj_BoardSelection.activeSelf) {
				instance.boardSelectionScript.goBackFromBoardSelection ();
			} else if (instance.friendsListUi.activeSelf) {
				// In the friends list, the profile, invite and search sub-panels close first, in
				// that order. Only with none of them open does back leave through the list's own
				// BackBtn.
				if (friendsListUi.activeSelf && FriendsListScript.instance.playersProfileactive) {
					UserProfile.instance.HideProfile ();
				} else if (friendsListUi.activeSelf && FriendsListScript.instance.invitePanelactive) {
					FriendsListScript.instance.hideInviteFriendspanel ();
				} else if (friendsListUi.activeSelf && FriendsListScript.instance.searchFriendPanelactive) {
					FriendsListScript.instance.hideADDfriendspanel ();
				}
                else if (declinePopup.activeSelf)
                {
                    BackFromChallengeMode();
                }
                else {
					FriendsListScript s = friendsListUi.GetComponentInParent<FriendsListScript> ();
					s.BackBtn ();
					CONTROLLER.CurrentPage = instance.obj_LandingPage;
				}
			} else if (instance.obj_ChalengeFriendModeSelection.activeSelf) {
				instance.obj_ChalengeFriendModeSelection.SetActive (false);
				BackFromChallengeMode ();
                Singleton<AdIntegrate> .instance.ShowBannerAd ();
				Debug.Log ("showbannerAdCalled======11");
				if (instance.checkTheInternet ()) {
					AnalyticsController.Instance.logEvent ("BannerAds", new string[2]{ "Ad_Network_Banner_Actions", "SPOT_GENERATED_CHALLENGEMODE_BACK" });
				}
			} else if (instance.obj_BlackWhiteSelectionPanel.activeSelf) {
				instance.obj_BlackWhiteSelectionPanel.SetActive (false);
				// Tournament mode returns to the chooser using the same mode rules as quick play.
				// Any other mode value goes home with an interstitial and a banner. Non-tournament
				// modes go back to quick play.
				if (CONTROLLER.gameMode == "Tournament") {
					if (CONTROLLER.singleAndMultiplayerMode == 1) {
						actionToSIngleOrMultiPlayer ();
						return;
					} else if (CONTROLLER.singleAndMultiplayerMode == 2) {
						showSIngleOrMultiPlayerPlayPanel ();
						return;
					} else if (CONTROLLER.singleAndMultiplayerMode == 3) {
						showSIngleOrMultiPlayerPlayPanel ();
						return;
					} else {
						CONTROLLER.isMultiPlayer = false;
						HomeScreenResetVariables ();
						Debug.Log("homescreenresetvariables====21");

						obj_BGpanel.SetActive (true);
						obj_LandingPage.SetActive (true);
						Singleton<AdIntegrate>.instance.DisplayInterestialAd ();
						Singleton<AdIntegrate>.instance.ShowBannerAd ();
						Debug.Log ("showbannerAdCalled======12");
						if (instance.checkTheInternet ()) {
							AnalyticsController.Instance.logEvent ("BannerAds", new string[2]{ "Ad_Network_Banner_Actions", "SPOT_GENERATED_" });
						}
					}
				} else {
					instance.obj_QuickPlayPanel.SetActive (true);
					CONTROLLER.CurrentPage = instance.obj_QuickPlayPanel;
				}
			} else if (Obj_SettingsScreen.activeSelf || instance.obj_HelpPage.activeSelf) {
				if (CONTROLLER.pageStatus == "INGAME") {
					Time.timeScale = 1;
					closeThePausePopup ();
					CONTROLLER.CurrentPage = instance.obj_GameScreen;
					if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
					} else {
						MainGameController._ResumeTheGame ();
					}
					obj_BGpanel.SetActive (false);
					obj_GameScreen.SetActive (true);
					Obj_SettingsScreen.SetActive (false);
					obj_HelpPage.SetActive (false);
				} else {
					CONTROLLER.CurrentPage = instance.obj_LandingPage;
					Obj_SettingsScreen.SetActive (false);
					obj_HelpPage.SetActive (false);

					instance.obj_QuickPlayPanel.SetActive (false);
					Singleton<AdIntegrate> .instance.ShowBannerAd ();
					Debug.Log ("showbannerAdCalled======13");
					if (instance.checkTheInternet ()) {
						AnalyticsController.Instance.logEvent ("BannerAds", new string[2]{ "Ad_Network_Banner_Actions", "SPOT_GENERATED_" });
					}
					HomeScreenResetVariables ();

					obj_BGpanel.SetActive (true);
					obj_LandingPage.SetActive (true);
				}
				if (Obj_SettingsScreen.activeSelf) {
					PlayerPrefs.SetInt ("musicval", settingScript.musicVal);
					PlayerPrefs.SetInt ("soundval", settingScript.soundVal);
				}
			} else if (instance.obj_Result.activeSelf) {
				// A tournament whose result has appeared clears its data and flag before leaving.
				// This stops the same result from being handled again on the next visit.
				if (CONTROLLER.gameMode == "Tournament" && MainGameController.ResultScreenScript.tournamentScript.isResultAppeared) {
					MainGameController.ResultScreenScript.tournamentScript.isResultAppeared = false;
					MainGameController.ResultScreenScript.tournamentScript.cleartheTournamentData ();
				}
                // Leaving the result screen shows an interstitial, then a banner, and clears
                // isPlayagain before the home reset.
                Singleton<AdIntegrate>.instance.DisplayInterestialAd();
				instance.obj_Result.SetActive (false);
                Singleton<AdIntegrate> .instance.ShowBannerAd ();
				Debug.Log ("showbannerAdCalled======14");
				if (instance.checkTheInternet ()) {
					AnalyticsController.Instance.logEvent ("BannerAds", new string[2]{ "Ad_Network_Banner_Actions", "SPOT_GENERATED_TOURNAMENT_RESULT_BACK" });
				}
				isPlayagain = false;
				instance.HomeScreenResetVariables();

				obj_BGpanel.SetActive (true);
				obj_LandingPage.SetActive (true);
			} else if (obj_EarnCoins.activeSelf) {
			} else if (BuyStrike.obj_popupPanel.activeSelf) {
				BuyStrike.obj_popupPanel.SetActive (false);
			} else if (instance.obj_TrickShotPage.activeSelf) {
				goToHome ();
			}

		} 
		else 
		{
			// With the landing page or sign-out popup up, back first closes top-level popups:
			// daily bonus, deep link, sign out, then pause. Only when none is open does it show
			// the quit screen.
			if (googlePlayScript.obj_DailyBonus.activeSelf && (googlePlayScript.obj_DailyCoins.activeSelf || googlePlayScript.obj_DailyWatchVideo.activeSelf)) {
				googlePlayScript.ExitDailBonus ();
			} else if (googlePlayScript.deeplinkpopup.activeSelf) {
				googlePlayScript.deeplinkpopup.SetActive (false);
			} else if (signOutFn.Popup.activeSelf) {
				signOutFn.ClosePopUp ();
			} else if (obj_PauseScreen.activeSelf) {
				instance.obj_PauseScreen.SetActive (false);
			} else {
				// An open daily bonus whose coins and video views are both hidden takes this empty
				// branch, so back does nothing.
				if (googlePlayScript.obj_DailyBonus.activeSelf) {
				}
				else if (instance.challengeAlertpanel.activeSelf) {
					instance.challengeAlertpanel.SetActive (false);
					pauseScript.Obj_PauseScreen.SetActive (false);
				} else {
					pauseScript.quitScreen ();
				}
			}
		}
	}
    /// <summary>
    /// Advances one shared frame counter for every star texture that is active. With several
    /// active, frameNo climbs more than once per call.
    /// </summary>
    public void increaseTheFrameNo()
    {
        for (byte i = 0; i < animStarTextures.Length; i++)
        {
            // Each active texture adds one before the test. For example, with two active and
            // frameNo 23, the first reaches 24 and shows frame 24, and the second reaches 25 and
            // hides the shine.
            if (animStarTextures[i].gameObject.activeSelf)
            {
                frameNo++;
                if (frameNo < 25)
                {
                    showTheStarShineAnim(i, frameNo);
                }
                else
                {
                    hideTheStarShineAnim();
                }
            }
        }
    }
}
