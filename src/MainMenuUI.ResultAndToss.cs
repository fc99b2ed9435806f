/*
 * Handles taps on the match result screen and the multiplayer selection screen, the toss outcome,
 * and avatar downloads for the MainMenuUI partial class. Each tap handler reads the tapped NGUI
 * object's tag as an integer to pick a branch. It then toggles panels, checks the coin balance
 * against the mode's entry cost and updates static CONTROLLER state that later screens read.
 * Online play-again either reconnects the Photon client to the lobby or hands off to the lobby or
 * GameOn flows, while single-player replays charge coins and reset the game locally. TossResult
 * stores its outcome so pauseAndResumeTossResult can replay it once a pause or rejoin screen
 * closes.
 */
using UnityEngine;
using System.Collections;
using Facebook.Unity;
using System.Collections.Generic;
using System;
using SimpleJSON;
using ExitGames.Client.Photon.LoadBalancing;


public partial class MainMenuUI : MonoBehaviour
{  
    /// <summary>
    /// Result-screen button handler: tag 0 is play again and tag 1 is quit. Any other tag only
    /// stops the game sound, plays the button sound and reaches the leaderboard refresh at the end.
    /// Several branches return early, which also skips that refresh.
    /// </summary>
    public void actionsToResultScreens()
    {
	Debug.Log("ghghhghhghghhhghghghghghg4km1" + CONTROLLER.isMultiPlayer + "/" + CONTROLLER.FakePlayer);
		
        // The pass-and-play score labels, both main and side copies, are zeroed on every tap,
        // whichever branch follows.
        if (isFrommpassandPlay)
        {
            instance.UserPointsPassAndplay.text = "0";
            instance.UserPointsPassAndplaySide.text = "0";
            instance.AIPointsPassAndPlay.text = "0";
            instance.AIPointsPassAndPlaySide.text = "0";
        }

        SoundController.instance.StopTheGameSound();
        // int.Parse throws if the tapped object's tag is not an integer string, so every button
        // wired to this handler needs a numeric tag.
        int i = int.Parse(UICamera.selectedObject.tag);
		if (SoundController.instance != null) 
        {
			SoundController.instance.playButtonSnd ();
		}
        switch (i)
        {
            //play again
            case 0:
				Debug.Log("playagain=====text==="+CONTROLLER.isFromGameOn);

				Debug.Log("Resultscreen===Check==1");
				CONTROLLER.isFromPlayAgain = true;
				if (CONTROLLER.isFromGameOn) {
					AnalyticsController.Instance.logEvent ("Contest", new string[] { "Contest_Action", "Contest_Go_PlayAgain" });

				}
				// Rematch from a non-GameOn online match. This runs only while the result label
				// still shows the play-again question. Once that label holds a waiting or
				// opponent-left message, the tap falls through to the later blocks.
				if (MainGameController.Resultui.playagainTxt.text == "Do you want to play another match") {
					//playagain multiplayer
					if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
						if (!CONTROLLER.isFromGameOn && !PhotonBoltScript.isMultiplayer) {
							// FakePlayer is cleared and isMultiPlayer set before the coin check,
							// so these flags stay changed even when the store popup ends the tap.
							CONTROLLER.FakePlayer = false;
							CONTROLLER.isMultiPlayer = true;
							if (CONTROLLER.gameMode != "Tournament") {
								Debug.Log ("Resultscreen===Check==2");
								// coinsValue is round-tripped through ToString and int.Parse. The
								// player needs at least BETAMOUNT coins, otherwise only the store
								// popup opens.
								if (int.Parse (CONTROLLER.coinsValue.ToString ()) >= CONTROLLER.BETAMOUNT) {
									Debug.Log ("Resultscreen===Check==3");
									// Without internet or Google sign-in this whole check is
									// skipped and the flow goes straight to the lobby hand-off
									// below.
									if (instance.checkTheInternet () && GoogleRealTime.isSigned) {
										Debug.Log ("Resultscreen===Check==4");
										if (instance.GameClientInstance != null) {
											Debug.Log ("Resultscreen===Check==5"+instance.GameClientInstance.State);
											// When the client is not in the lobby, it is
											// disconnected and reconnected to the region master
											// with isRejoin reset to 0. A toast is shown through
											// objNative, and the method returns without starting a
											// match.
											if (instance.GameClientInstance.State != ClientState.JoinedLobby) {
												Debug.Log ("tttttttttttttttttttt====entered");
												instance.objNative.Call ("showTheToast", new object[] { "Please wait...connecting to lobby" });
												instance.isShowToastToLobby = true;
												instance.GameClientInstance.disconnectTheGame (true);
												Debug.Log ("rejoin==disconnect====3");
												CONTROLLER.isRejoin = 0;
												instance.GameClientInstance.ConnectToRegionMaster (instance.connectRegion);
												Debug.Log ("MainMenuUI.instance.connectRegion...6");
												return;
											}
										}
										else
										{
											// A null client aborts here with a popup. The
											// Tournament branch below has no such case and
											// continues to the hand-off instead.
											instance.obj_PopUp.ShowThePopup("Server connection lost.", 0);
											return;
										}
									}
									// Hand-off: mpScript.exitNow runs, home-screen and multiplayer
									// state are reset, and the landing page and result panel are
									// hidden. checkTheLobbyAndGotoMultiplayer then takes over with
									// SelectedGameType copied from the current mode.
									mpScript.exitNow();
									CONTROLLER.isFromPlayAgain = true;
									HomeScreenResetVariables ();
									HomeScreenResetVariablesMulti ();
									obj_LandingPage.SetActive (false);
									CONTROLLER.isFromPlayAgain = true;
									// FakePlayer was cleared above, so this test passes and
									// isMultiPlayer stays true.
									if (!CONTROLLER.FakePlayer) {
										CONTROLLER.isMultiPlayer = true;
										Debug.Log ("ismultiplayerjordan..");
									}
									instance.SelectedGameType = CONTROLLER.gameMode;
									obj_Result.SetActive (false);
									
									Debug.Log("checkandActivateOkBtn==");

									checkTheLobbyAndGotoMultiplayer ();
									return;
								} else {
									instance.StorePopup.SetActive (true);
									return;
								}
							} else {
								// Tournament variant of the same path, with the same BETAMOUNT
								// check and lobby reconnect.
								if (int.Parse (CONTROLLER.coinsValue.ToString ()) >= CONTROLLER.BETAMOUNT) {
									

									if (instance.checkTheInternet () && GoogleRealTime.isSigned) {
										if (instance.GameClientInstance != null) {
											if (instance.GameClientInstance.State != ClientState.JoinedLobby) {
												Debug.Log ("tttttttttttttttttttt====entered");
												instance.objNative.Call ("showTheToast", new object[] { "Please wait...connecting to lobby" });
												instance.isShowToastToLobby = true;
												instance.GameClientInstance.disconnectTheGame (true);
												Debug.Log ("rejoin==disconnect====3");
												CONTROLLER.isRejoin = 0;
												instance.GameClientInstance.ConnectToRegionMaster (instance.connectRegion);
												Debug.Log ("MainMenuUI.instance.connectRegion...6");
												return;
											}
										}
									}
									mpScript.exitNow();
									CONTROLLER.isFromPlayAgain = true;
									HomeScreenResetVariables ();
									HomeScreenResetVariablesMulti ();
									obj_LandingPage.SetActive (false);
									CONTROLLER.isFromPlayAgain = true;
									if (!CONTROLLER.FakePlayer) {
										CONTROLLER.isMultiPlayer = true;
										Debug.Log ("ismultiplayerjordan..");
									}

									instance.SelectedGameType = CONTROLLER.gameMode;
									obj_Result.SetActive (false);

									checkTheLobbyAndGotoMultiplayer ();
									return;
								} else {
									instance.StorePopup.SetActive (true);
									return;
								}
							}
						}
					}
				
				}
				// GameOn rematch: same trigger text, but only for matches that came from GameOn.
				// The entry threshold here is a fixed 500 coins instead of BETAMOUNT.
				if (MainGameController.Resultui.playagainTxt.text == "Do you want to play another match") {
				//gameOn playagain start
				if (CONTROLLER.isMultiPlayer ||CONTROLLER.FakePlayer) {

					if (CONTROLLER.isFromGameOn && !PhotonBoltScript.isMultiplayer) {
						CONTROLLER.FakePlayer = false;
						CONTROLLER.isMultiPlayer = true;
						if (int.Parse (CONTROLLER.coinsValue.ToString ()) >= 500) {
							if (instance.checkTheInternet () && GoogleRealTime.isSigned) {
								if (instance.GameClientInstance != null) {
									if (instance.GameClientInstance.State != ClientState.JoinedLobby) {
										Debug.Log ("tttttttttttttttttttt====entered");
										instance.objNative.Call ("showTheToast", new object[] { "Please wait...connecting to lobby" });
										instance.isShowToastToLobby = true;
										instance.GameClientInstance.disconnectTheGame (true);
										Debug.Log ("rejoin==disconnect====3");
										CONTROLLER.isRejoin = 0;
										instance.GameClientInstance.ConnectToRegionMaster (instance.connectRegion);
										Debug.Log ("MainMenuUI.instance.connectRegion...6");
										return;
									}
								}
							}
							// After the resets, this path sets isFromGameOn again and registers
							// through initRegisterGameon instead of going to the lobby.
							mpScript.exitNow ();
						
							CONTROLLER.isFromPlayAgain = true;
							HomeScreenResetVariables ();
							HomeScreenResetVariablesMulti ();
							obj_LandingPage.SetActive (false);
							CONTROLLER.isFromPlayAgain = true;
							CONTROLLER.isMultiPlayer = true;
							Debug.Log ("ismultiplayerjordan..");
							CONTROLLER.isFromGameOn = true;
							instance.SelectedGameType = CONTROLLER.gameMode;
							obj_Result.SetActive (false);
							initRegisterGameon ();
							return;
						
						} else {
							instance.StorePopup.SetActive (true);
							return;
						}
					}
				
				}
				}
				// Reached when no rematch block above returned, for example when the label no
				// longer holds the question or when PhotonBoltScript.isMultiplayer is set.
				CONTROLLER.WHITESLAMBOOL = true;
				if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {

					// isPlayagain marks a pending rematch request; the quit branch clears it
					// before it decides whether to disconnect.
					isPlayagain = true;
					CONTROLLER.CurrentPage = obj_Result;
					if (CONTROLLER.gameMode != "Tournament") {

						if (int.Parse (CONTROLLER.coinsValue.ToString ()) >= CONTROLLER.BETAMOUNT) {
							// All four play-again labels get the waiting text, and
							// waitingForOpponentReply is scheduled one second later.
							MainGameController.Resultui.okbtn.SetActive(false);
							Debug.Log("checkandActivateOkBtn==11");
							
							Debug.Log("checkandActivateOkBtn==");
							MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = "Waiting for your Opponent's reply";
							MainGameController.ResultScreenScript.playagainTxt.text = "Waiting for your Opponent's reply";
							MainGameController.Resultui.playagainTxt.text = "Waiting for your Opponent's reply";
							MainGameController.ResultScreenScript.animPlayagn.text = "Waiting for your Opponent's reply";
							Invoke("waitingForOpponentReply",1);
							if (CONTROLLER.isMultiPlayer) {
								// With Photon rather than Bolt, a player count other than 2 means
								// the opponent is gone. The labels then switch to the left message
								// and no request is sent.
								int checkPlayersCount = instance.googlePlayScript.photonGui.CheckPlayersCount();
								if(!PhotonBoltScript.isMultiplayer && checkPlayersCount != 2)
								{
									MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = "Opponent has left the game.";
									MainGameController.ResultScreenScript.playagainTxt.text = "Opponent has left the game.";
									MainGameController.Resultui.playagainTxt.text = "Opponent has left the game.";
									MainGameController.ResultScreenScript.animPlayagn.text = "Opponent has left the game.";
								}
								else if(CONTROLLER.gameMode == "TrickShot")
								{
									// Integer Random.Range excludes its upper bound, so count is 1
									// to 10. Only 10 passes count > 9, so a TrickShot rematch goes
									// to playAgainError one time in ten and SendThePlayagainReq
									// otherwise.
									int count=UnityEngine.Random.Range(1,11);
									if(count>9)
									{
										Invoke("playAgainError", 1);
									}
									else
									{
										SendThePlayagainReq();
									}
								}
								else
								{
									// Same draw for the other modes, but 9 and 10 both pass count
									// > 8, so two draws in ten end in playAgainError.
									int count=UnityEngine.Random.Range(1,11);
									if(count>8)
									{
										Invoke("playAgainError", 1);
									}
									else
									{
										SendThePlayagainReq();
									}
								}
							}
							else {
								// A fake opponent gets no request; playAgainDeclined runs three
								// seconds later.
								Invoke ("playAgainDeclined", 3);
							}
							MainGameController.Resultui.okbtn.SetActive(false);
							Debug.Log("checkandActivateOkBtn==12");
							Debug.Log("checkandActivateOkBtn==");
						} else {
							// With too few coins the store popup opens, and every play-again
							// label, including the tournament content text, is blanked.
							instance.StorePopup.SetActive (true);
							MainGameController.Resultui.okbtn.SetActive(false);
							Debug.Log("checkandActivateOkBtn==13");
							
							Debug.Log("checkandActivateOkBtn==");
							MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
							MainGameController.Resultui.playagainTxt.text = string.Empty;
							MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
							MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
							MainGameController.ResultScreenScript.tournamentScript.content.text = string.Empty;
						}
					} else {
						if (int.Parse (CONTROLLER.coinsValue.ToString ()) >= CONTROLLER.BETAMOUNT) {
							// isResultAppeared chooses between two paths. When the tournament
							// result is showing, a rematch request is sent; otherwise the next
							// tournament match starts on the game screen.
							if (MainGameController.ResultScreenScript.tournamentScript.isResultAppeared) {
								Debug.Log("checkandActivateOkBtn==");
								MainGameController.Resultui.okbtn.SetActive(false);
								Debug.Log("checkandActivateOkBtn==14");
								MainGameController.ResultScreenScript.tournamentScript.content.text = string.Empty;
								MainGameController.Resultui.playagainTxt.text = "Waiting for Opponent's Reply...";
								MainGameController.ResultScreenScript.animPlayagn.text = "Waiting for your Opponent's reply";
                                if (CONTROLLER.isMultiPlayer)
                                {
                                    SendThePlayagainReq();


                                }
                                else
                                {
                                    Invoke("playAgainDeclined", 3);
                                }
								MainGameController.Resultui.okbtn.SetActive(false);
								Debug.Log("checkandActivateOkBtn==15");
								Debug.Log("checkandActivateOkBtn==");

							} else {
								obj_Result.SetActive(false);
								obj_BGpanel.SetActive(false);
								obj_GameScreen.SetActive(true);
								// The test below holds for either value of isFromGameOn, so
								// tossWonBy is always restored from tempTossWonBY after
								// ContinueMatch.
								MainGameController.ResultScreenScript.tournamentScript.ContinueMatch ();
								if (CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn) {
									MainGameController.tossWonBy = MainGameController.ResultScreenScript.tournamentScript.tempTossWonBY;
								}
								UserRedCoinpassAndPlay.SetActive(false);
								AIRedCoinPassAndPlay.SetActive(false);

							}

						} else {

							// A tournament with too few coins shows a text popup rather than the
							// store.
							instance.obj_PopUp.ShowThePopup ("You do not have enough coins to play again.", 0);
							MainGameController.Resultui.okbtn.SetActive(false);
							Debug.Log("checkandActivateOkBtn==16");
							
							Debug.Log("checkandActivateOkBtn==");
							MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
							MainGameController.Resultui.playagainTxt.text = string.Empty;
							MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
							MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
							MainGameController.ResultScreenScript.tournamentScript.content.text = string.Empty;
						}

					}


				} else {//single player
					
					// Single player: an interstitial ad is requested and the won and lost panels
					// are hidden before the mode decides what comes next.
					Singleton<AdIntegrate>.instance.DisplayInterestialAd ();
					Debug.Log("ghghhghhghghhhghghghghghg4km6");

					MainGameController.ResultScreenScript.WonScreen.SetActive (false);
					MainGameController.ResultScreenScript.LostScreen.SetActive (false);
					MainGameController.ResultScreenScript.WonScreenSinglePlayer.SetActive (false);

					if (CONTROLLER.gameMode != "Tournament") {
						if (CONTROLLER.gameMode == "BlackWhite") {
							// BlackWhite needs 50 coins to return to the coin-colour selection
							// panel. No coins are taken here, and both coin toggles are put back
							// in NGUI group 1.
							if (int.Parse (CONTROLLER.coinsValue.ToString ()) >= 50) {
								string GameType = CONTROLLER.gameMode;
								HomeScreenResetVariables ();
								obj_LandingPage.SetActive (false);
								obj_Result.SetActive (false);
								obj_BGpanel.SetActive (true);
								obj_BlackWhiteSelectionPanel.SetActive (true);
								CONTROLLER.CurrentPage = obj_BlackWhiteSelectionPanel;
								GameType = "BlackWhite";
								CONTROLLER.gameMode = GameType;
								SelectedGameType = GameType;
								BlackCoinbtn.group = 1;
								WhiteCoinbtn.group = 1;

							} else {
								instance.StorePopup.SetActive (true);
								MainGameController.ResultScreenScript.animPlayagn.gameObject.SetActive(false);
								MainGameController.ResultScreenScript.okbtn.SetActive(false);
								Debug.Log("checkandActivateOkBtn==17");
							}
						} else {
							
							// CurrentPage points at the game screen even when the coin check below
							// fails and the store popup opens.
							CONTROLLER.CurrentPage = obj_GameScreen;
							string GameType = CONTROLLER.gameMode;
							// && binds tighter than ||, so each clause pairs one mode with its
							// cost: Timer 125, FreeStyle 75, TrickShot 25. With 100 coins,
							// FreeStyle passes and Timer fails; any other mode string fails every
							// clause.
							if (int.Parse (CONTROLLER.coinsValue.ToString ()) >= 125 && GameType == "Timer"
							    || (int.Parse (CONTROLLER.coinsValue.ToString ()) >= 75 && GameType == "FreeStyle")
							    || (int.Parse (CONTROLLER.coinsValue.ToString ()) >= 25 && GameType == "TrickShot")) {
								
								// The cost is subtracted from coinsValue and recorded through
								// offlineSpendCoins, then UpdateCoinsInServer starts as a
								// coroutine. Because of the exact match above, only one Contains
								// branch applies.
								if (GameType.Contains ("FreeStyle")) {
									CONTROLLER.coinsValue = (int.Parse (CONTROLLER.coinsValue.ToString ()) - 75).ToString ();
									instance.offlineSpendCoins (75);
								} else if (GameType.Contains ("Timer")) {
									CONTROLLER.coinsValue = (int.Parse (CONTROLLER.coinsValue.ToString ()) - 125).ToString ();
									instance.offlineSpendCoins (125);
								} else if (GameType.Contains ("TrickShot")) {
									CONTROLLER.coinsValue = (int.Parse (CONTROLLER.coinsValue.ToString ()) - 25).ToString ();
									instance.offlineSpendCoins (25);
								}

								StartCoroutine (UpdateCoinsInServer ());
								HomeScreenResetVariables ();
								
								// ResetTheGame runs before SetUIForGameScreen and before the game
								// screen is shown. isInGame is set last, and from then on
								// TossResult ignores any late toss call.
								MainGameController.ResetTheGame ();
								SetUIForGameScreen (GameType);
								obj_LandingPage.SetActive (false);
								obj_Result.SetActive (false);
								obj_BGpanel.SetActive (false);
								obj_GameScreen.SetActive (true);
								CONTROLLER.gameMode = GameType;
								CONTROLLER.isInGame = true;
							} else {
								instance.StorePopup.SetActive (true);
								MainGameController.ResultScreenScript.animPlayagn.gameObject.SetActive(false);
								MainGameController.ResultScreenScript.okbtn.SetActive(false);
								Debug.Log("checkandActivateOkBtn==18");
							}
						}
					} else {
						if (CONTROLLER.isMultiPlayer) {
							instance.MainGameController.ResultScreenScript.CancelAutomaticCall ();
							
						}
						// When the tournament result is showing, 150 coins clear the stored
						// tournament data and reopen the coin-colour panel. Otherwise the next
						// match continues on the game screen.
						if (MainGameController.ResultScreenScript.tournamentScript.isResultAppeared) {
							
							if (int.Parse (CONTROLLER.coinsValue.ToString ()) >= 150) {

								HomeScreenResetVariables ();
								
								MainGameController.ResultScreenScript.tournamentScript.isResultAppeared = false;
								MainGameController.ResultScreenScript.tournamentScript.cleartheTournamentData ();
							
								obj_Result.SetActive (false);
								obj_BlackWhiteSelectionPanel.SetActive (true);
								obj_BGpanel.SetActive (true);
							
								BlackCoinbtn.group = 1;
								WhiteCoinbtn.group = 1;
							
								CONTROLLER.CurrentPage = obj_BlackWhiteSelectionPanel;
							
								SelectedGameType = "Tournament";
								CONTROLLER.gameMode = "Tournament";
							
								MainGameController.ResultScreenScript.tournamentScript.ResultTitle.text = "TOURNAMENT";
								MainGameController.ResultScreenScript.tournamentScript.ContinueMatch ();
								if (CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn) {
									MainGameController.tossWonBy = MainGameController.ResultScreenScript.tournamentScript.tempTossWonBY;
								}
								UserRedCoinpassAndPlay.SetActive(false);
								AIRedCoinPassAndPlay.SetActive(false);
							} else {
								instance.StorePopup.SetActive(true);
								MainGameController.ResultScreenScript.animPlayagn.gameObject.SetActive(false);
								MainGameController.ResultScreenScript.tournamentScript.content.text = string.Empty;
								MainGameController.ResultScreenScript.okbtn.SetActive(false);
								Debug.Log("checkandActivateOkBtn==19");
								
							}
						} else {
							obj_Result.SetActive (false);
							obj_BGpanel.SetActive (false);
							obj_GameScreen.SetActive (true);
							MainGameController.ResultScreenScript.tournamentScript.ContinueMatch ();
							UserRedCoinpassAndPlay.SetActive(false);
							AIRedCoinPassAndPlay.SetActive(false);
							if (CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn) {
								MainGameController.tossWonBy = MainGameController.ResultScreenScript.tournamentScript.tempTossWonBY;
							}
						}
					}
					// UpdatePoints runs after every single-player branch, including those that
					// only opened the store popup.
					UpdatePoints ();
				}
                break;
		//Quit
		case 1:
            Debug.Log("ghghhghhghghhhghghghghghg4km3");
			// Quit clears the pass-and-play and play-again flags first, so the disconnect check
			// below always sees isPlayagain false.
			isFrommpassandPlay=false;
                isPlayagain = false;
			if (CONTROLLER.gameMode == "Tournament")
			{
				MainGameController.ResultScreenScript.LoserPlayAgain.SetActive(false);
				if (MainGameController.ResultScreenScript.tournamentScript.isResultAppeared)
				{
					MainGameController.ResultScreenScript.TournamentContent.text = string.Empty;
					MainGameController.ResultScreenScript.tournamentScript.isResultAppeared = false;
					MainGameController.ResultScreenScript.tournamentScript.cleartheTournamentData();
					MainGameController.ResultScreenScript.tournamentScript.ResultTitle.text = "TOURNAMENT";
				}
                    // Leaving an unfinished GameOn tournament takes two taps. The first shows the
                    // gameonExit confirmation and returns. The next tap, with it visible, clears
                    // isFromGameOn, passes -150 to EncryptionService.SaveToPlayerPrefs and
                    // submitScoreGameOn, and logs the abandon.
                    if (CONTROLLER.isFromGameOn)
                    {
                        if (!MainGameController.ResultScreenScript.tournamentScript.gameOnTournamentFinished.activeSelf && !MainGameController.ResultScreenScript.tournamentScript.TournamentCompleted.activeSelf)
                        {
                            if (!gameonExit.activeSelf)
                            {

                                gameonExit.SetActive(true);
                                return;
                            }
                            else
                            {
                                CONTROLLER.isFromGameOn = false;
								var deduct_val = -150;

								EncryptionService.instance.SaveToPlayerPrefs(new valbeliaCrypto.PackData.PackData(deduct_val), "Black");
                                base.StartCoroutine(instance.submitScoreGameOn(deduct_val));

								AnalyticsController.Instance.logEvent("Contest", new string[] { "Contest_Action", "Contest_Board_Abandon" });

							}
                        }
                    }
			}

			// Any multiplayer or fake-player quit disconnects the Photon client if one exists.
			if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
			{
				
				if (!isPlayagain)
				{				
						
						if (instance.GameClientInstance != null) {
							instance.GameClientInstance.disconnectTheGame(true);
						}
                        
				}
				
			}

			MainGameController.TrickShotScript.stats.SetActive (false);
			obj_Result.SetActive (false);
			Obj_SettingsScreen.SetActive (false);
			obj_QuickPlayPanel.SetActive (false);
			
			isPlayagain = false;
			
            obj_BGpanel.SetActive(true);
            obj_LandingPage.SetActive(true);
		
                instance.isFrommpassandPlay=false;

			MainGameController.TrickShotScript.stats.SetActive (false);
			MainGameController.ResultScreenScript.WonScreen.SetActive (false);
			MainGameController.ResultScreenScript.WonScreenSinglePlayer.SetActive (false);
			
			if (MainGameController.ResultScreenScript != null)
			{
				MainGameController.ResultScreenScript.WinObj.SetActive (false);
				MainGameController.ResultScreenScript.bg1.SetActive (false);
				MainGameController.ResultScreenScript.bg2.SetActive (false);
			}
			
			// Logs the quit and clears isFromGameOn when the abandon path above has not already
			// cleared it.
			if (CONTROLLER.isFromGameOn) {
				AnalyticsController.Instance.logEvent ("Contest", new string[] { "Contest_Action", "Contest_Go_Quit" });
				CONTROLLER.isFromGameOn = false;

			}

		
			HomeScreenResetVariables ();
			Singleton<AdIntegrate>.instance.DisplayInterestialAd ();
			
			
			obj_BGpanel.SetActive (true);
			obj_LandingPage.SetActive (true);
			break;
        }
		// Refreshes the landing-page leaderboard data when online.
		if (instance.checkTheInternet()) { 
			Debug.Log("PHPGetUIDRequest=1==57");
			googlePlayScript.getTheLBdataToLandingPage ();
		}
    }

	/// <summary>
	/// Repeats the quit branch's teardown, including the two-tap GameOn exit that can return early.
	/// It does not show the interstitial ad, activate the background panel or refresh the
	/// leaderboard.
	/// </summary>
	private void resetFakePlayer (){
       
		Debug.Log("ghghhghhghghhhghghghghghg4km3");
			isFrommpassandPlay=false;
                isPlayagain = false;
			if (CONTROLLER.gameMode == "Tournament")
			{
				MainGameController.ResultScreenScript.LoserPlayAgain.SetActive(false);
				if (MainGameController.ResultScreenScript.tournamentScript.isResultAppeared)
				{
					MainGameController.ResultScreenScript.TournamentContent.text = string.Empty;
					MainGameController.ResultScreenScript.tournamentScript.isResultAppeared = false;
					MainGameController.ResultScreenScript.tournamentScript.cleartheTournamentData();
					MainGameController.ResultScreenScript.tournamentScript.ResultTitle.text = "TOURNAMENT";
				}
                    if (CONTROLLER.isFromGameOn)
                    {
                        if (!MainGameController.ResultScreenScript.tournamentScript.gameOnTournamentFinished.activeSelf && !MainGameController.ResultScreenScript.tournamentScript.TournamentCompleted.activeSelf)
                        {
                            if (!gameonExit.activeSelf)
                            {

                                gameonExit.SetActive(true);
                                return;
                            }
                            else
                            {
                                CONTROLLER.isFromGameOn = false;
								var deduct_val = -150;
									EncryptionService.instance.SaveToPlayerPrefs(new valbeliaCrypto.PackData.PackData(deduct_val), "Black");
                                base.StartCoroutine(instance.submitScoreGameOn(deduct_val));

								AnalyticsController.Instance.logEvent("Contest", new string[] { "Contest_Action", "Contest_Board_Abandon" });

							}
                        }
                    }
			}

			if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
			{
				
				if (!isPlayagain)
				{				
						
						if (instance.GameClientInstance != null) {
							instance.GameClientInstance.disconnectTheGame(true);
						}
                        
				}
				
			}

			MainGameController.TrickShotScript.stats.SetActive (false);
			obj_Result.SetActive (false);
			Obj_SettingsScreen.SetActive (false);
			obj_QuickPlayPanel.SetActive (false);
			
			isPlayagain = false;
			
            obj_LandingPage.SetActive(true);
		
                instance.isFrommpassandPlay=false;

			MainGameController.TrickShotScript.stats.SetActive (false);
			MainGameController.ResultScreenScript.WonScreen.SetActive (false);
			MainGameController.ResultScreenScript.WonScreenSinglePlayer.SetActive (false);
			
			if (MainGameController.ResultScreenScript != null)
			{
				MainGameController.ResultScreenScript.WinObj.SetActive (false);
				MainGameController.ResultScreenScript.bg1.SetActive (false);
				MainGameController.ResultScreenScript.bg2.SetActive (false);
			}
			
			if (CONTROLLER.isFromGameOn) {
				AnalyticsController.Instance.logEvent ("Contest", new string[] { "Contest_Action", "Contest_Go_Quit" });
				CONTROLLER.isFromGameOn = false;

			}

		
			HomeScreenResetVariables ();
	}

	/// <summary>
	/// Downloads the image with the legacy WWW class. The 4x4 texture is a placeholder that
	/// LoadImageIntoTexture resizes to the downloaded image. On an error nothing is assigned and
	/// earlier pictures stay.
	/// </summary>
	public IEnumerator LoadPlayer1Image(string url)
	{

		Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
		WWW www = new WWW(url);
		yield return www;
		if (www.isDone) {
			if (www.error == null || www.error == string.Empty) {
				www.LoadImageIntoTexture (ProfilePic2D);
				OpponentProfileTexture.mainTexture = ProfilePic2D;
				// Besides the user slots, this sets OpponentProfileTexture and
				// CONTROLLER.OpponentTexture, which the loop below and LoadPlayer2Image read.
				CONTROLLER.OpponentTexture = ProfilePic2D;
				userPhotoEntryFeesPassAndPlay.mainTexture = ProfilePic2D;
				userPhotoInGamePassAndPlay.mainTexture = ProfilePic2D;
				MainGameController.ResultScreenScript.userImage.mainTexture = ProfilePic2D;
				this.userPhotoInGameTrickPassAndPlay.mainTexture = ProfilePic2D;
				// Both in-game AI picture slots take CONTROLLER.OpponentTexture; a slot is skipped
				// while the BuyStrike popup is open.
				for(int i = 0; i < 2; i++){
					if(!BuyStrike.obj_popupPanel.activeSelf)
					instance.googlePlayScript.GameScreenAITexture [i].mainTexture = CONTROLLER.OpponentTexture;
				}
			}
		}
	}
	/// <summary>
	/// Same download for the second player's slots. It does not change CONTROLLER.OpponentTexture,
	/// so the AI slots below get whatever that field last held.
	/// </summary>
	public IEnumerator LoadPlayer2Image(string url)
	{
		
		Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
		WWW www = new WWW(url);
		yield return www;
		if (www.isDone) {
			if (www.error == null || www.error == string.Empty) {
				www.LoadImageIntoTexture (ProfilePic2D);
				OpponentProfileTexture.mainTexture = ProfilePic2D;
				this.oppPhotoEntryFeesPassAndPlay.mainTexture = ProfilePic2D;
				oppPhotoInGamePassAndPlay.mainTexture = ProfilePic2D;
				this.oppPhotoInGameTrickPassAndPlay.mainTexture = ProfilePic2D;
				MainGameController.ResultScreenScript.oppImage.mainTexture = ProfilePic2D;
				for(int i = 0; i < 2; i++){
					if(!BuyStrike.obj_popupPanel.activeSelf)
						instance.googlePlayScript.GameScreenAITexture [i].mainTexture = CONTROLLER.OpponentTexture;
				}
			}
		}
	}


    /// <summary>
    /// Multiplayer selection buttons by tag: 0 continues from the toss, 5 starts a local FreeStyle
    /// game, and other tags only play the sound.
    /// </summary>
    public void actionsToMultiPlayerSelection()
    {
        int i = int.Parse(UICamera.selectedObject.tag);
		if (SoundController.instance != null) 
        {
			SoundController.instance.playButtonSnd ();
		}
        switch (i)
        {
            case 0:
                obj_MultiPlayerSelection.SetActive(false);
                // tossres comes from the last TossResult call. A winner picks a coin colour; a
                // loser waits on the loss screen with both coin images hidden and the text blank.
                if (tossres) {
					CONTROLLER.CurrentPage = obj_BlackWhiteSelectionPanel;
                    obj_BlackWhiteSelectionPanel.SetActive(true);
                } else {
					CONTROLLER.CurrentPage = obj_LossResultScreen;
                    obj_LossResultScreen.SetActive(true);
					PleaseWait.SetActive(true);
					LossScreenBlackCoin.SetActive(false);
					LossScreenWhiteCoin.SetActive(false);
					LossScreenText.text = string.Empty;
                }

                break;
				
            case 5:
			// FreeStyle is set on both SelectedGameType and gameMode, and the game is reset and
			// marked in progress before the FreeStyle UI is built.
			CONTROLLER.CurrentPage = obj_GameScreen;
                obj_MultiPlayerSelection.SetActive(false);
				obj_BGpanel.SetActive(false);
                obj_GameScreen.SetActive(true);
			SelectedGameType = "FreeStyle";
			CONTROLLER.gameMode = SelectedGameType;
			MainGameController.ResetTheGame();
			CONTROLLER.isInGame = true;
                SetUIForGameScreen(SelectedGameType);
                break;
        }
    }

    /// <summary>
    /// Polls once a second while the rejoin screen is up or Bolt is paused, then replays TossResult
    /// with the saved tempResult. CancelInvoke runs first, so at most one poll is pending.
    /// </summary>
    private void pauseAndResumeTossResult() {
        if (obj_RejoinScreen.activeSelf || PhotonBoltScript.isPaused)
        {
            base.CancelInvoke("pauseAndResumeTossResult");
            base.Invoke("pauseAndResumeTossResult", 1f);
        }
        else
        {
            this.TossResult(this.tempResult);
        }

    }

    /// <summary>
    /// Ignored once a game is running. The result is kept in tempResult for
    /// pauseAndResumeTossResult and in tossres for actionsToMultiPlayerSelection.
    /// </summary>
    public void TossResult(bool res)
    {
		if (CONTROLLER.isInGame)
			return;
        tempResult = res;
		tossres = res;



		// Modes other than FreeStyle, Timer and TrickShot, such as BlackWhite or Tournament, get
		// the coin-choice toss screen. The winner sees Obj_TossWonScreen and the loser the waiting
		// loss screen.
		if(SelectedGameType != "FreeStyle" && SelectedGameType !="Timer" && SelectedGameType != "TrickShot")
		{
			mpScript.tosswonScreentwo.SetActive(false);
			mpScript.tosswonScreenone.SetActive(true);
			mpScript.BlackCoin.SetActive(true);
			mpScript.WhiteCoin.SetActive(true);
			mpScript.YourChoice.SetActive(true);
			if (tossres) {
				
				MultiplayerTossScreen.SetActive(true);
				CONTROLLER.CurrentPage = Obj_TossWonScreen;
				Obj_TossWonScreen.SetActive(true);
			} else {
				CONTROLLER.CurrentPage = obj_LossResultScreen;
				obj_LossResultScreen.SetActive(true);
				PleaseWait.SetActive(true);
				LossScreenBlackCoin.SetActive(false);
				LossScreenWhiteCoin.SetActive(false);
				LossScreenText.text = string.Empty;
			}
		}

		else {
			if (tossres) {


				// A win starts a server coin update and, against a fake opponent, clears
				// isMultiPlayer. MY_TEAM and YOUR_TEAM take USER or COMPUTER depending on the
				// result.
				StartCoroutine (instance.UpdateCoinsInServer ());
				if (CONTROLLER.FakePlayer) {
					CONTROLLER.isMultiPlayer = false;
				}
				CONTROLLER.MY_TEAM = CONTROLLER.USER;
				CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
				mpScript.TossResTxt.text = "You have WON the TOSS!";
			} else {
				CONTROLLER.MY_TEAM = CONTROLLER.COMPUTER;
				CONTROLLER.YOUR_TEAM = CONTROLLER.USER;
				mpScript.TossResTxt.text = "You have LOST the TOSS!";
			}
			
			// The declaration page shows the toss text for three seconds before mpFreeStyleToss
			// runs.
			mpScript.obj_TossDeclarationPage.SetActive (true);
			CONTROLLER.CurrentPage = mpScript.obj_TossDeclarationPage;
			Invoke("mpFreeStyleToss", 3);
		}
    }


}
