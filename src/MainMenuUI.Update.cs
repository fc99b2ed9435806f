/*
 * Runs the main menu's per-frame supervision, plus a few button and callback handlers. Update
 * reads which panels are active and the shared static flags on CONTROLLER, PhotonBoltScript and
 * googlePlayScript, then acts on them. It times out a stalled multiplayer opponent, expires board
 * and striker offers, aborts a slow GameOn load and renders the tournament countdown. It also
 * ticks the challenge-alert timer and drives Photon reconnection through GameClientInstance.
 * Several blocks share mutable fields such as timeTaken and RejoinRandomCount, and the latches
 * forFirst, forcall and playerRejoinCheck, so changing one branch can change the timing of
 * another.
 */
using UnityEngine;
using ExitGames.Client.Photon.LoadBalancing;
using System;

public partial class MainMenuUI : MonoBehaviour
{
    /// <summary>
    /// Unity calls this once per frame. The blocks run in order, so a later block sees any panel
    /// that an earlier block has just shown or hidden in the same frame.
    /// </summary>
    void Update()
    {
        if (CONTROLLER.isFromGameOn||!CONTROLLER.isFromGameOn)
        {
            // Stall watchdog for multiplayer games that do not run through PhotonBoltScript. While
            // googlePlayScript.timerOn is set and a match panel (game, toss or betting) is
            // visible, two counters grow. When the timer is off they are cleared, so only an
            // uninterrupted pause can reach the limit.
            if (!PhotonBoltScript.isMultiplayer&& CONTROLLER.isMultiPlayer)
            {
                if (googlePlayScript.timerOn && (obj_GameScreen.activeSelf || mpScript.obj_TossDeclarationPage.activeSelf || mpScript.obj_TossWinScreen.activeSelf || mpScript.BettingAssets.activeSelf) && CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && CONTROLLER.isMultiPlayer)
                {
                    // oppPlayerPauseDuration accumulates seconds, while disconnectedDuration below
                    // grows by one per frame whatever the frame length.
                    googlePlayScript.oppPlayerPauseDuration += Time.deltaTime;
                    googlePlayScript.disconnectedDuration++;
                }
                else if (!googlePlayScript.timerOn && (obj_GameScreen.activeSelf || mpScript.obj_TossDeclarationPage.activeSelf || mpScript.obj_TossWinScreen.activeSelf || mpScript.BettingAssets.activeSelf) && CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && CONTROLLER.isMultiPlayer)
                {
                    googlePlayScript.oppPlayerPauseDuration = 0;
                    googlePlayScript.disconnectedDuration = 0;
                }

                // Either limit ends the wait: 35 accumulated seconds or 2250 frames. The frame
                // limit trips first only when the game runs faster than about 64 frames per second
                // (2250 / 35); at 60 fps, 2250 frames take 37.5 seconds.
                if (googlePlayScript.oppPlayerPauseDuration >= 35 || googlePlayScript.disconnectedDuration >= 2250)
                {
                    if (googlePlayScript.timerOn && !PhotonBoltScript.isMultiplayer && CONTROLLER.isMultiPlayer)
                    {                     
                        // Clearing timerOn keeps this shutdown from running again for the same
                        // stall, and setting timeScale to 1 undoes any pause that was in effect.
                        googlePlayScript.timerOn = false;
                        Time.timeScale = 1;
                        // If a menu screen such as settings, store or the friends list is open, no
                        // popup or disconnect is issued here. The result-screen button and texts
                        // below are still cleared.
                        if (instance.obj_ChalengeFriendModeSelection.activeSelf || instance.friendsListUi.activeSelf ||
                            instance.Obj_SettingsScreen.activeSelf|| instance.Obj_AboutScreen.activeSelf|| instance.obj_StorePage.activeSelf || instance.obj_BoardSelection.activeSelf || instance.obj_HelpPage.activeSelf || instance.obj_AchivementPage.activeSelf)
                        {
                        }
                        else if (obj_GameScreen.activeSelf || mpScript.obj_TossDeclarationPage.activeSelf || mpScript.obj_TossWinScreen.activeSelf || mpScript.BettingAssets.activeSelf)
                        {
                            // The popup and disconnect are skipped while a popup, the result
                            // screen, the landing page or a friend screen is already showing, so
                            // no second message is stacked on top of those.
                            if (!obj_PopUp.popupPanel.activeSelf && !instance.obj_Result.activeSelf && !instance.obj_LandingPage.activeSelf && !instance.obj_ChalengeFriendModeSelection.activeSelf && !instance.friendsListUi.activeSelf)
                            {
                                // A disconnectedReason of "1" selects the server-loss message, and
                                // if the client still has a current room, event 3 is raised before
                                // disconnecting. Any other reason is reported as the opponent
                                // leaving.
                                if (googlePlayScript.disconnectedReason == "1")
                                {
                                    instance.obj_PopUp.ShowThePopup("Server connection lost.", 0);
                                    if (instance.GameClientInstance != null && instance.GameClientInstance.CurrentRoom != null)
                                    {
                                        instance.GameClientInstance.raiseTheEvent(3);
                                    }
                                }
                                else
                                {
                                    instance.obj_PopUp.ShowThePopup("Your Opponent has left the game", 0);
                                }
                                if (instance.GameClientInstance != null)
                                {
                                    instance.GameClientInstance.disconnectTheGame(true);
                                }
                            }
                        }
                        // Hiding the OK button and blanking every play-again label leaves the
                        // result screen without a rematch prompt. Resetting isRejoin to 0 keeps
                        // the later retry branch, which requires isRejoin == 1, from being taken.
                        instance.MainGameController.Resultui.okbtn.SetActive(false);
                        Debug.Log("checkandActivateOkBtn==1");
                        instance.MainGameController.ResultScreenScript.playagainTxt.text = string.Empty; instance.MainGameController.Resultui.playagainTxt.text = string.Empty; instance.MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
                        instance.MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
                        CONTROLLER.isRejoin = 0;
                    }
                }
            }
           
        }
        // Board offer expiry. CONTROLLER.boardOfferUnlockExpiryTime of -1 means there is no offer.
        // Both timestamps pass through getTime and are subtracted, and a difference of zero
        // seconds or less counts as expired.
        if (instance.googlePlayScript.offerBoardunlockIndex!=null&&CONTROLLER.boardOfferUnlockExpiryTime!=-1)
        {
            if ((instance.getTime(CONTROLLER.boardOfferUnlockExpiryTime) - instance.getTime(GlobalTimer.instanse.getGameOnCurrentTimeStamp())).TotalSeconds <=0)
            {
                // Off the board-selection screen, the offer list is cleared at once. On that
                // screen it is kept and labels are changed instead, so this check repeats every
                // frame until the screen closes and the list can be dropped.
                if (!obj_BoardSelection.activeSelf)
                {
                    instance.googlePlayScript.offerBoardunlockIndex = null;
                    Debug.Log("offerBoardIndex=====ull89000");
                }
                else if (obj_BoardSelection.activeSelf)
                {
                    // Entries are strings parsed with int.Parse, which throws on non-numeric text,
                    // and entry 0 is skipped. A board whose unlock label reads "TRY NOW" has its
                    // expiry label replaced with "OFFER".
                    for (int a = 0; a < instance.googlePlayScript.offerBoardunlockIndex.Length; a++)
                    {
                        if (a != 0 && boardSelectionScript.afterUnlocked[int.Parse(instance.googlePlayScript.offerBoardunlockIndex[a])].transform.GetChild(0).transform.gameObject.GetComponent<UILabel>().text == "TRY NOW")
                        {
                            boardSelectionScript.offerExpiryTime[int.Parse(instance.googlePlayScript.offerBoardunlockIndex[a])].text = "OFFER";
                        }
                    }
                }
            }
        }
        // Same expiry pattern for striker offers, except the parsed indices are one-based: an
        // entry "3" addresses element 2 of StrikerTextValueForOffer and offerExpiryTime.
        if (instance.googlePlayScript.offerStrikerUnlockIndex != null&& CONTROLLER.strikerOfferUnlockExpiryTime != -1)
        {
            if ((instance.getTime(CONTROLLER.strikerOfferUnlockExpiryTime) - instance.getTime(GlobalTimer.instanse.getGameOnCurrentTimeStamp())).TotalSeconds <= 0)
            {
                if (!obj_StrikerSelection.activeSelf)
                {
                    instance.googlePlayScript.offerStrikerUnlockIndex = null;
                }
                else if (obj_StrikerSelection.activeSelf)
                {
                    for (int s = 0; s < instance.googlePlayScript.offerStrikerUnlockIndex.Length; s++)
                    {
                        if (s != 0 && instance.BuyStrike.StrikerTextValueForOffer[int.Parse(instance.googlePlayScript.offerStrikerUnlockIndex[s]) - 1].gameObject.activeSelf)
                        {
                            strikerselectionRef.offerExpiryTime[int.Parse(instance.googlePlayScript.offerStrikerUnlockIndex[s]) - 1].text = "OFFER";
                        }
                    }
                }
            }
        }
        // GameOn loading timeout. loadingTimeForGameOn accumulates seconds while the loading panel
        // is up and is zeroed as soon as the panel hides, so only a continuous wait of more than
        // 10 seconds triggers the timeout.
        if (gameOnLoading.activeSelf)
        {
            loadingTimeForGameOn += Time.deltaTime;
            if (loadingTimeForGameOn > 10)
            {
                loadingTimeForGameOn = 0;
                gameOnLoading.SetActive(false);
                gameOnLoadingText.text = string.Empty;
                instance.obj_PopUp.ShowThePopup("Connection Time out", 0);
                obj_PopUp.isfromGameonPopup = true;
                // After a timeout the user returns to where the load began. Coming from
                // registration reopens the GameOn home page. Otherwise gameOnleaerBoardIndex 1
                // reopens the home page, 2 reopens the result screen, and any other value opens
                // the landing page. Indices 1 and 2 are reset to 0 so a later timeout does not
                // reuse them.
                if(isFromRegisterGameon)
                    gameOnHomepage.SetActive(true);
                else if (gameOnleaerBoardIndex == 1)
                {
                    instance.gameOnHomepage.SetActive(true);
                    instance.gameOnleaerBoardIndex = 0;
                }
                else if (gameOnleaerBoardIndex == 2)
                {
                    instance.obj_Result.SetActive(true);
                    instance.gameOnleaerBoardIndex = 0;
                }
                else
                {
                    obj_LandingPage.SetActive(true);
                }
            }
        }
        else if (loadingTimeForGameOn != 0)
        {
            loadingTimeForGameOn = 0;
        }
        if (gameOnHomepage.activeSelf && !CONTROLLER.gameonTournamentEnd && CONTROLLER.isFromGameOn)
        {
            // difference is the time left until CONTROLLER.gameonStartOrEndTime. Each branch drops
            // the largest zero unit. For example, 1 day 3 hours 5 minutes gives tagText +
            // "01d:03h:05m", 2 hours 4 minutes 9 seconds gives "02h:04m:09s", and 45 seconds gives
            // "45s".
            TimeSpan difference = getTime(CONTROLLER.gameonStartOrEndTime) - getTime(GlobalTimer.instanse.getGameOnCurrentTimeStamp());
            if (difference.TotalSeconds > 0)
            {
                if (difference.Days > 0)
                {
                    CONTROLLER.gameOnTournDuration = tagText + string.Format("{0:D2}d:{1:D2}h:{2:D2}m", difference.Days, difference.Hours, difference.Minutes);
                    tournDurationGameon.text = CONTROLLER.gameOnTournDuration;
                    if (CONTROLLER.gameonTournamentEnd)
                    {
                        tournDurationGameon.text = "Contest Ended";
                    }
                }
                else if (difference.Hours > 0)
                {
                    CONTROLLER.gameOnTournDuration = tagText + string.Format("{0:D2}h:{1:D2}m:{2:D2}s", difference.Hours, difference.Minutes, difference.Seconds);
                    tournDurationGameon.text = CONTROLLER.gameOnTournDuration;
                    if (CONTROLLER.gameonTournamentEnd)
                    {
                        tournDurationGameon.text = "Contest Ended";
                    }
                }
                else if (difference.Minutes > 0)
                {
                    CONTROLLER.gameOnTournDuration = tagText + string.Format("{0:D2}m:{1:D2}s", difference.Minutes, difference.Seconds);
                    tournDurationGameon.text = CONTROLLER.gameOnTournDuration;
                    if (CONTROLLER.gameonTournamentEnd)
                    {
                        tournDurationGameon.text = "Contest Ended";
                    }
                }
                else
                {
                    CONTROLLER.gameOnTournDuration = tagText + string.Format("{0:D2}s", difference.Seconds);
                    tournDurationGameon.text = CONTROLLER.gameOnTournDuration;
                    if (CONTROLLER.gameonTournamentEnd)
                    {
                        tournDurationGameon.text = "Contest Ended";
                    }
                }
            }
            else if (gameOnHomepage.activeSelf && tournDurationGameon.text != "Contest Ended")
            {
                tournDurationGameon.text = "Contest Ended";
                if (instance.checkTheInternet())
                {
                    StartCoroutine(GameOn.instanse.gameonDetails());
                }
            }
        }
        else if (gameOnHomepage.activeSelf && CONTROLLER.gameonTournamentEnd && CONTROLLER.isFromGameOn && tournDurationGameon.text!= "Contest Ended")
        {
            tournDurationGameon.text = "Contest Ended";
        }
        // delayForChallenge counts down in seconds and stops once it drops below zero, so it can
        // end slightly negative. For example, 0.01 minus a 0.016-second frame gives -0.006.
        if (delayForChallenge >= 0)
        {
            delayForChallenge -= Time.deltaTime;
        }
        // On every frame where the banner is shown and test is set, the particle system is played
        // again and StopParticleEffectForSurpassedYourFriend is scheduled 0.8 seconds later.
        if (surpassedYourFriend.activeSelf&&test)
        {
            surpassedYourFriend.SetActive(true);
            particleAnim.SetActive(true);
            ps = particleAnim.GetComponent<ParticleSystem>();
            ps.Play();
            Invoke("StopParticleEffectForSurpassedYourFriend", 0.8f);
        }
        
        // challengeTimer decrements and reads the timer field itself; the argument passed here is
        // not used inside it.
        if (timerOn)
        {
            challengeTimer(timer);
        }
        // All following housekeeping and reconnection logic is suspended while either this menu or
        // PhotonBoltScript reports a pause.
        if (!isPaused && !PhotonBoltScript.isPaused)
        {
            // These blocks repair panel combinations that are not meant to show together. For
            // example, the multiplayer selection is hidden while a setup, quick-play,
            // friend-challenge or result panel is open, and the page status becomes "Home"
            // whenever the landing page shows.
            if (obj_BlackWhiteSelectionPanel.activeSelf || obj_QuickPlayPanel.activeSelf|| obj_ChalengeFriendModeSelection.activeSelf|| obj_Result.activeSelf)
            {
                if (obj_MultiPlayerSelection.activeSelf)
                {
                    obj_MultiPlayerSelection.SetActive(false);
                }
            }

            if (obj_LandingPage.activeSelf && (CONTROLLER.pageStatus != "Home"))
            {
                CONTROLLER.pageStatus = "Home";
            }

            // The rejoin screen is hidden on the landing page, on the achievement page, or on the
            // multiplayer selection when betting is not showing.
            if (instance.obj_LandingPage.activeSelf||( obj_MultiPlayerSelection.activeSelf && !mpScript.BettingAssets.activeSelf)||obj_AchivementPage.activeSelf)
            {
                if (instance.obj_RejoinScreen.activeSelf)
                {
                    instance.obj_RejoinScreen.SetActive(false);
                }
            }
            if (instance.obj_LandingPage.activeSelf&& instance.obj_GameScreen.activeSelf)
            {
                instance.obj_GameScreen.SetActive(false);
            }
           
            // A leftover "Your opponent wants to play again." popup is dismissed once the user is
            // back on the landing page.
            if (instance.obj_LandingPage.activeSelf && instance.obj_PopUp.popupPanel.activeSelf&& instance.obj_PopUp.popUpTxt.text.Contains("Your opponent wants to play again."))
            {
                instance.obj_PopUp.popupPanel.SetActive(false);
            }
            if (instance.obj_ConnectingToLobbyScreen.activeSelf)
            {
                if (obj_MultiPlayerSelection.activeSelf || obj_QuickPlayPanel.activeSelf)
                {
                    instance.obj_ConnectingToLobbyScreen.SetActive(false);
                }
                
            }
           


            if (obj_BlackWhiteSelectionPanel.activeSelf && obj_MultiPlayerSelection.activeSelf)
            {
                obj_MultiPlayerSelection.SetActive(false);
            }

            // Being on the landing page clears CONTROLLER.isInGame. The friends list is closed
            // there too.
            if (instance.obj_LandingPage.activeSelf && CONTROLLER.isInGame)
            {
                CONTROLLER.isInGame = false;
            }

            if (obj_LandingPage.activeSelf && friendsListUi.activeSelf)
            {
                friendsListUi.SetActive(false);
            }

            // RejoinRandomCount is zeroed here whenever the rejoin screen is hidden, so the "> 40"
            // check below counts frames spent on that screen.
            if (!PhotonBoltScript.isMultiplayer && !PhotonBoltScript.instance.isForceToClose)
            {
                if (!obj_RejoinScreen.activeSelf)
                    RejoinRandomCount = 0;

                // Watchdog that runs only while online, in a multiplayer match panel, with no
                // popup open. isLobbyDisconnected is cleared here because the connection is being
                // checked directly.
                if (checkTheInternet() && CONTROLLER.isMultiPlayer&&!obj_PopUp.popupPanel.activeSelf)
                {
                    if (obj_GameScreen.activeSelf || mpScript.obj_TossDeclarationPage.activeSelf || mpScript.obj_TossWinScreen.activeSelf || mpScript.BettingAssets.activeSelf)
                    {
                        instance.isLobbyDisconnected = false;
                        if (instance.GameClientInstance != null)
                        {
                            // If the client is not in the Joined state, connectinglobby is
                            // scheduled for 15 seconds later and isRejoin is set to 1. The
                            // forFirst latch allows only one such schedule until forFirst is
                            // cleared elsewhere.
                            if (instance.GameClientInstance.State != ClientState.Joined)
                            {
                                if (obj_GameScreen.activeSelf || mpScript.obj_TossDeclarationPage.activeSelf || mpScript.obj_TossWinScreen.activeSelf || mpScript.BettingAssets.activeSelf)
                                {
                                    if (!obj_Result.activeSelf && !forFirst)
                                    {
                                        forFirst = true;
                                        CONTROLLER.isRejoin = 1;
                                        Debug.Log("Isrejoin===Finder===1");
                                        Invoke("connectinglobby", 15f);
                                    }
                                }
                            }
                        }
                        if (instance.GameClientInstance != null)
                        {
                            // When CheckPlayersCount is not 2, forFirstCheckRoomCount latches. If
                            // the client is also not Joined, it is disconnected and reconnected to
                            // the region master with timeTaken zeroed. checkRoomCount is scheduled
                            // 10 seconds later whether or not a reconnect started.
                            if (instance.googlePlayScript.photonGui.CheckPlayersCount() != 2 && !forFirstCheckRoomCount)
                            {
                                forFirstCheckRoomCount = true;
                                if (checkTheInternet() && CONTROLLER.isMultiPlayer && !obj_PopUp.popupPanel.activeSelf)
                                {
                                    if (obj_GameScreen.activeSelf || mpScript.obj_TossDeclarationPage.activeSelf || mpScript.obj_TossWinScreen.activeSelf || mpScript.BettingAssets.activeSelf)
                                    {
                                        if (!obj_Result.activeSelf && instance.GameClientInstance.State != ClientState.Joined)
                                        {
                                            timeTaken = 0;
                                            GameClientInstance.disconnectTheGame(true);
                                            CONTROLLER.isRejoin = 1;
                                            Debug.Log("Isrejoin===Finder===2");
                                            GameClientInstance.ConnectToRegionMaster(instance.connectRegion);
                                        }
                                    }
                                }
                                Invoke("checkRoomCount", 10);
                            }
                        }
                    }
                }

                // RejoinRandomCount counts frames spent on the rejoin screen over the game. Once
                // it passes 40 (about two-thirds of a second at 60 fps), a step below runs and
                // usually resets it to 0, so the checks repeat in rounds of roughly 41 frames.
                if (CONTROLLER.isMultiPlayer && obj_RejoinScreen.activeSelf && obj_GameScreen.activeSelf)
                {
                    RejoinRandomCount++;
                    if (RejoinRandomCount > 40 && GameClientInstance != null)
                    {
                        // First round (playerRejoinCheck false). Offline: the game is marked
                        // paused by this player, the client is disconnected, and
                        // playerRejoinCheckIfInternetOn records false. Online but without two
                        // players: the opponent-left text is shown and the flag records true. Both
                        // paths set playerRejoinCheck and start timeTaken at -1.
                        if (!playerRejoinCheck)
                        {
                            if ((instance.googlePlayScript.photonGui != null) && obj_RejoinScreen.activeSelf)
                            {
                                if (!checkTheInternet())
                                {
                                    isGamePausedByMe = true;
                                    RejoinRandomCount = 0;
                                    playerRejoinCheck = true;
                                    playerRejoinCheckIfInternetOn = false;
                                    ReJoinPopup.instance.TimerTxt.text = string.Empty;
                                    if (ReJoinPopup.instance.heading != null)
                                    {
                                        ReJoinPopup.instance.heading.text = "GAME INTERRUPTED";
                                    }
                                    ReJoinPopup.instance.msgText.text = "It seems like your internet has some problem.Check whether there are any network problems.";
                                    GameClientInstance.disconnectTheGame(true);
                                    timeTaken = -1;
                                }
                                else if (instance.googlePlayScript.photonGui.CheckPlayersCount() != 2)
                                {
                                    RejoinRandomCount = 0;
                                    playerRejoinCheck = true;
                                    playerRejoinCheckIfInternetOn = true;
                                    ReJoinPopup.instance.TimerTxt.text = string.Empty;
                                    if (ReJoinPopup.instance.heading != null)
                                    {
                                        ReJoinPopup.instance.heading.text = "GAME INTERRUPTED";
                                    }
                                    ReJoinPopup.instance.msgText.text = "It seems like your opponent has left the game. Choose to wait for them to rejoin or exit now as the winner and claim the winning coins.";
                                    timeTaken = -1;
                                }

                            }
                        }
                        else if (CONTROLLER.isRejoin == 1)
                        {
                            // Later rounds retry only when the first round found no internet or
                            // the lobby flag is set. A disconnected client reconnects to the
                            // region master. A connected client that is not yet in the lobby adds
                            // to timeTaken and is restarted once timeTaken passes 25.
                            if (!playerRejoinCheckIfInternetOn || instance.isLobbyDisconnected)
                            {
                                RejoinRandomCount = 0;
                                if (checkTheInternet())
                                {
                                    instance.isLobbyDisconnected = false;
                                    if (instance.GameClientInstance != null)
                                    {
                                        if (instance.GameClientInstance.IsConnected == false)
                                        {
                                            timeTaken = 0;
                                            instance.GameClientInstance.ConnectToRegionMaster(instance.connectRegion);
                                        }
                                         else if (instance.GameClientInstance.State != ClientState.JoinedLobby)
                                        {
                                            // RejoinRandomCount was reset above, so this line runs
                                            // about once per 41-frame round and adds only that
                                            // frame's deltaTime. For example, at 60 fps each round
                                            // adds about 0.0167 to timeTaken.
                                            timeTaken += Time.deltaTime;
                                           
                                            if (timeTaken > 25)
                                            {
                                                timeTaken = 0;
                                                GameClientInstance.disconnectTheGame(true);
                                                CONTROLLER.isRejoin = 1;
                                                Debug.Log("Isrejoin===Finder===3");
                                                GameClientInstance.ConnectToRegionMaster(instance.connectRegion);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (!PhotonBoltScript.isMultiplayer)
                {
                    // When the rejoin screen is not up in a multiplayer or fake-player game, the
                    // connection is probed about once a second. forcall latches the start time
                    // while the game screen shows, the check runs once Time.time is more than 1
                    // second past it, and forcall is then cleared to start the next interval.
                    if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                        {
                        if (!obj_RejoinScreen.activeSelf)
                        {
                            if (obj_GameScreen.activeSelf || obj_Result.activeSelf)
                            {
                                if (!forcall&& obj_GameScreen.activeSelf)
                                {
                                    forcall = true;
                                    checkforstop = Time.time;
                                }
                                if (Time.time - checkforstop > 1)
                                {
                                    // Offline on the game screen: the pause flag and the rejoin
                                    // popup texts are set. action is copied to preAction only when
                                    // it is not already -1, so a -1 never overwrites the last real
                                    // action stored there.
                                    if (!checkTheInternet() &&  obj_GameScreen.activeSelf)
                                    {
                                        if (!instance.obj_LandingPage.activeSelf && !instance.obj_Result.activeSelf)
                                        {
                                            instance.isGamePausedByMe = true;
                                            if (ReJoinPopup.instance.heading != null)
                                            {
                                                ReJoinPopup.instance.heading.text = "GAME INTERRUPTED";
                                            }
                                            ReJoinPopup.instance.msgText.text = "It seems like your opponent has left the game. Choose to wait for them to rejoin or exit now as the winner and claim the winning coins.";
                                        }

                                        if (instance.obj_GameScreen.activeSelf && instance.obj_RejoinScreen.activeSelf && (instance.MainGameController.action != -1))
                                        {
                                            instance.MainGameController.preAction = instance.MainGameController.action;
                                            instance.MainGameController.action = -1;
                                        }
                                    }
                                    else
                                    {
                                        // Online: the player count goes to the debug label. A
                                        // count other than 2 with no popup open sets
                                        // playerRejoinCheck, fills the opponent-left texts and
                                        // zeroes timeTaken.
                                        int playerCount = instance.googlePlayScript.photonGui.CheckPlayersCount();
                                        MainGameController.Debug2.text = "PlayerCount ::" + playerCount;
                                        if (playerCount != 2 && obj_GameScreen.activeSelf && !obj_PopUp.popupPanel.activeSelf)
                                        {
                                            RejoinRandomCount = 0;
                                            playerRejoinCheck = true;

                                            ReJoinPopup.instance.TimerTxt.text = string.Empty;
                                            if (ReJoinPopup.instance.heading != null)
                                            {
                                                ReJoinPopup.instance.heading.text = "GAME INTERRUPTED";
                                            }
                                            ReJoinPopup.instance.msgText.text = "It seems like your opponent has left the game. Choose to wait for them to rejoin or exit now as the winner and claim the winning coins.";
                                            timeTaken = 0;
                                        }
                                    }
                                    forcall = false;
                                }
                            }
                        }
                    }
                }
            }

            // Unity reports the Android back button as KeyCode.Escape, so this routes the device
            // back key to AndroidBackFn.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.Log("devicebackcalled===");
                AndroidBackFn();
            }

            // The coin and XP labels are rewritten every frame from CONTROLLER. For example, an
            // xpValue of 250 shows as "250 XP".
            CoinVal.text = "" + CONTROLLER.coinsValue;
            XPVal.text = CONTROLLER.xpValue + " XP";


            // Lobby keep-alive for signed-in users on the landing, connecting or friends screens.
            // If the client is disconnected or not in JoinedLobby, timeTaken (shared with the
            // rejoin logic above) accumulates, and after more than 5 seconds the client is
            // disconnected and reconnected. With no client at all, againConnectWithPhoton runs on
            // every such frame.
            if (GoogleRealTime.isSigned && !(PhotonBoltScript.isMultiplayer))
            {
                if (obj_LandingPage.activeSelf || obj_ConnectingToLobbyScreen.activeSelf || friendsListUi.activeSelf)
                {
                    if (GameClientInstance != null)
                    {
                        if (!GameClientInstance.IsConnected || instance.GameClientInstance.State != ClientState.JoinedLobby)
                        {
                            timeTaken += Time.deltaTime;
                            if (timeTaken > 5)
                            {
                                timeTaken = 0;
                                GameClientInstance.disconnectTheGame(true);
                                GameClientInstance.ConnectToRegionMaster(instance.connectRegion);
                            }
                        }
                    }
                    else
                    {
                        againConnectWithPhoton();
                    }
                    obj_MultiPlayerSelection.SetActive(false);
                }
            }

        }
    }
	
    /// <summary>
    /// Counts down the shared challenge timer and writes the whole seconds left onto the counter
    /// label (child 4) of every type-1 alert in alertGridItems. Calling it also sets timerOn, which
    /// keeps Update calling it until an alert expires; timer1 is not read.
    /// </summary>
    public void challengeTimer(float timer1)
    {
        timerOn = true;
        float? frameTimer = null;
        for (int j = 0; j < alertGridItems.Count; j++)
        {
            GameObject test1 = alertGridItems[j];
            GameObject counter1 = alertGridItems[j].transform.GetChild(4).gameObject;
            UILabel counterText = counter1.GetComponent<UILabel>();

            ChallengeAlertItems ca1 = test1.GetComponent<ChallengeAlertItems>();

            if (ca1.alertType == 1)
            {
                counter1.SetActive(true);
                // All type-1 alerts share one timer, which is counted down once per call.
                if (frameTimer == null)
                {
                    timer -= Time.deltaTime;
                    frameTimer = timer;
                }
                // For example, a timer of 75.4 gives minutes 1 and seconds 15, so totalTimer is 75
                // and the label reads "75 SECS LEFT". A timer of 0.6 gives 0, so the alert expires
                // while a fraction of a second is still left.
                int minutes = Mathf.FloorToInt(frameTimer.Value / 60);
                int seconds = (int)(frameTimer.Value % 60);
                int totalTimer = (minutes * 60) + seconds;
                counterText.text = "" + totalTimer;
                counterText.text = counterText.text + " SECS LEFT";
                if (totalTimer <= 0)
                {
                    // On expiry the alert's removeAlert coroutine starts, and aCount drops, with
                    // the empty-state text at 0. timer is reset to 120 and timerOn cleared, and
                    // the item is destroyed. frameTimer keeps the expired value, so any later
                    // type-1 alert in the same loop also expires in this call.
                    StartCoroutine(ca1.removeAlert(ca1.alertID));
                    aCount = aCount - 1;
                    if (aCount == 0)
                    {
                        noAlerts.text = "No Alerts To Show";
                        clearAll.SetActive(false);
                    }
                    timerOn = false;
                    counter1.SetActive(false);
                    timer = 120;
                    counterText.text = "1";
                    NGUITools.Destroy(test1.gameObject);
                }
            }
        }
    }
	
    public void againConnectWithPhoton()
    {
        // Unity calls OnEnable only when an object becomes enabled, so calling it directly makes
        // photonGui rerun that setup even when it was already enabled.
        instance.objPhotonGUI.SetActive(true);
        instance.googlePlayScript.photonGui.OnEnable();
    }

    public void AboutScreen()
    {
        // About is recorded as CONTROLLER.CurrentPage, so code that later hides CurrentPage, such
        // as case 2 below, hides the About screen.
        CONTROLLER.CurrentPage = Obj_AboutScreen;
        obj_LandingPage.SetActive(false);
        Obj_AboutScreen.SetActive(true);
    }

    public void actionstoStorePopup()
    {
        // Dispatches on the tag of the NGUI object just clicked, parsed with int.Parse. Every
        // button wired here therefore needs a numeric tag, or this throws. 1 closes the popups, 2
        // opens the store, and 3 starts a rewarded video.
        switch (int.Parse(UICamera.selectedObject.tag))
        {
            case 1:
                StorePopup.SetActive(false);
                instance.GameOnStorePopup.SetActive(false);
                break;
            case 2: // BUYING FROM STORE PAGE.......
                // The store needs both internet and a signed-in account, and each missing one
                // shows its own popup. The game-mode and local-multiplayer panels close as soon as
                // both checks pass.
                if (instance.checkTheInternet())
                {
                    if (GoogleRealTime.isSigned)
                    {
						gameModeSelectionpage.SetActive(false);
						if (localMultimodesPanel != null)
						{
							if (localMultimodesPanel.activeSelf)
							{
								localMultimodesPanel.SetActive(false);
							}
						}
						// Unless the invite page is open, the current page and other panels are
						// hidden and the store becomes CurrentPage. The coin tab is then selected
						// if its toggle is not already on.
						if (!obj_InvitePage.activeSelf)
                        {
                            CONTROLLER.CurrentPage.SetActive(false);
                            obj_StrikerSelection.SetActive(false);
                            obj_QuickPlayPanel.SetActive(false);
                            StorePopup.SetActive(false);
                            instance.GameOnStorePopup.SetActive(false);
                            obj_Result.SetActive(false);
                            if (obj_Result.activeSelf)
                            {
                                obj_Result.SetActive(false);
                            }
                            CONTROLLER.CurrentPage = instance.obj_StorePage;
                            instance.obj_LandingPage.SetActive(false);
                            instance.obj_StorePage.SetActive(true);
                            if (store != null && !store.buyCoinsToggle.value)
                            {
                                store.showTheTab0Content();
                                store.buyCoinsToggle.Set(true);
                            }
                        }
                    }
                    else
                    {
                        instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                    }
                }
                else
                {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                break;
            case 3:
                if (instance.checkTheInternet())
                {
                    obj_Result.SetActive(false);
                    // rewardedVideoCallKey is set to 3 before earnTheCoinsByRewardedVideo runs.
                    // The analytics event is logged only if the connection is still up afterwards.
                    rewardedVideoCallKey = 3;
                    earnTheCoinsByRewardedVideo();
                    if (instance.checkTheInternet())
                    {
                        AnalyticsController.Instance.logEvent("RewardedVideoAds", new string[] { "Ad_Network_Rewarded_Actions", "SPOT_GENERATED_INSUFFICIENTCOINSPOPUP" });
                    }
                }
                else
                {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                break;
            default:
                break;
        }

        // Runs after every case, including unknown tags, so the store popup always ends hidden.
        StorePopup.SetActive(false);
    }
    /// <summary>
    /// Milliseconds since the Unix epoch in UTC, as a double that keeps fractions. For example, 1.5
    /// seconds after the epoch gives 1500.0.
    /// </summary>
    public static double GetCurrentMilli()
    {
       DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0,DateTimeKind.Utc);
        return (DateTime.UtcNow - Jan1st1970).TotalMilliseconds;
    }
    public void onScreenLocked(string isLockedd)
    {
        // bool.Parse accepts "true" or "false" in any letter case and throws on other text.
        // isLocked is updated on every call. The isCheckWithVersion flag is cleared on its first
        // use, so checkAndDisconnect runs at most once per setting of that flag, and only if the
        // screen is locked.
        isLocked = bool.Parse(isLockedd);
        if(isCheckWithVersion)
        {
            isCheckWithVersion = false;
            if(isLocked)
            {
                checkAndDisconnect();
            }
        }
    }
}
