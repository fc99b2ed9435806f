/*
 * Returns the main menu to its home state after a match or session and runs the qualifier-winner
 * flow and the intro animations of the coin and mode choice screens. The reset method clears
 * match, multiplayer, tutorial, timer, trick-shot, tournament and store UI state across several
 * shared singletons and static controller fields, and it reads some flags before it clears them.
 * The winner check posts the user to the server, stores a time offset, and may open a claim-prize
 * popup. The email submit checks the input and posts it. Once the server accepts an email, a saved
 * key stops that popup from opening on later checks.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using GreedyGame.Runtime;
public partial class MainMenuUI : MonoBehaviour
{
    /// <summary>
    /// Puts every home-screen dependent system back to its idle state. Each singleton is
    /// null-checked before use because the home screen can be reached when those systems were never
    /// created. Most steps only overwrite fields, so a second call in a row is harmless, but the
    /// order matters where a flag is read before a later line clears it.
    /// </summary>
    public void HomeScreenResetVariables()
    {

        if (MultiPlayerScript.instance != null)
        {
            MultiPlayerScript.instance.contentWait.SetActive(false);
        }
        if (PhotonBoltScript.instance != null)
        {
            PhotonBoltScript.instance.refreshTime = 6;
        }
        // The banner is requested only when the flag holds the string "1"; any other value,
        // including null, skips it.
        if (CONTROLLER.isAdPurchased == "1")
        {
            Singleton<AdIntegrate>.instance.ShowBannerAd();
            Debug.Log("showbannerAdCalled======17");
        }
        if (CameraController.instance != null)
        {
            // Forces the camera holder's X rotation to 49 while keeping its Y and Z, then tweens Y
            // back to 0 over 1.5 seconds with linear easing.
            CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(49, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
            iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 0, "time", 1.5, "easetype", "linear"));
        }

        if (GameController.instance != null)
        {
            GameController.instance.strikeByForPassandPlay = "user";
            GameController.instance.passAndPlayUiCamera.transform.localEulerAngles = new Vector3(0, 0, 0);
        }

        isFromlocalmultiplayer = false;
        CONTROLLER.isFromChallengeAFriend = false;
        Debug.Log("tempStrikerReset===1");
        // On a play-again the temporary board and striker indexes are kept so the same choice
        // carries into the rematch; otherwise both go back to -1.
        if (CONTROLLER.isFromPlayAgain == false)
        {
            Debug.Log("tempStrikerindex====resetTo===2");
            CONTROLLER.temporaryBoardIndex = -1;
            CONTROLLER.temporaryStrikerIndex = -1;
        }
        CONTROLLER.isFromBoardUnlockREwardedVideo = false;
        CONTROLLER.isFromStrikerUnlockREwardedVideo = false;
        playSinglePlayerThroughWatchADBool = false;
        CONTROLLER.tempismultiplayer = false;
		instance.isFromChallengeAlerts = false;
        // Alerts are refetched only when signed in and online; otherwise the existing alert grid
        // objects are destroyed and the list is emptied so stale alerts are not shown.
        if (GoogleRealTime.isSigned && checkTheInternet())
        {
            alertMsgFromServer();
        }
        else
        {
            if (alertGridItems != null)
            {
                foreach (GameObject i in alertGridItems)
                {
                    NGUITools.Destroy(i);
                    alertCount.text = string.Empty;
                }
                alertGridItems.Clear();
            }
        }

        GameController.canTouchAndStartGame = false;
        pauseScript.mpQuitText.SetActive(false);
        // These cancel scheduled Invoke calls by method name, so each string must match the target
        // method's name exactly or the pending call still fires.
        CancelInvoke("InitialstartTutorial");
        CancelInvoke("playAgainDeclined");
        CancelInvoke("playAgainError");
        CancelInvoke("mpFreeStyleToss");
        CancelInvoke("AimForGameTime");
        CancelInvoke("pauseAndResumeTossResult");
        isAimCardOpen = false;
        AimCard.SetActive(false);
        // The tutorial call comes before TutorialScene is set to -1, so the call sees the old
        // scene value and the field ends at -1.
        startTutorial(10);

        TutorialScene = -1;

        // The first-shot flags and the tempNoCoin marker are cleared here while isMultiPlayer
        // still holds the value from the finished match.
        if (CONTROLLER.isMultiPlayer==true)
        {
            MainGameController.firsthitPower = false;
            MainGameController.ackFirstShot = false;
            MainGameController.tempNoCoin = -1;

        }
        LossScreenBlackCoin.SetActive(false);
       LossScreenWhiteCoin.SetActive(false);
        strikeno = 0;
        modeselected = 0;
        mpScript.obj_TossDeclarationPage.SetActive(false);
        instance.MainGameController.ResultScreenScript.ShowreultOnce = false;

        // The automatic result call is cancelled only in multiplayer or fake-player matches, which
        // are the cases checked here.
        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            instance.MainGameController.ResultScreenScript.CancelAutomaticCall();
        }
        instance.MainGameController.TrickShotScript.cancelTrickShotResult();
       


       
        MainGameController.CancelInvokesMainGame();
        CameraController.zpos = 0.4f;
        Time.timeScale = 1;
        CONTROLLER.CurrentPage = obj_LandingPage;
        this.MainGameController.noOfItems = 0;
      
        mpScript.EnterGame = false;
        CAFBW.group = 0;
        CAFBW.value = false;
        CAFFS.group = 0; 
        CAFFS.value = false;
        CAFTS.group = 0;
        CAFTS.value=false;
        CAFTN.group = 0;
        CAFTN.value=false;
        CAFBZ.group = 0;
        CAFBZ.value=false;
        MainGameController.mptime.highlighterAi.fillAmount = 1; 
        MainGameController.mptime.highlighteruser.fillAmount = 1;

        // Both flags are read before isCAF is cleared further down and before the multiplayer
        // block may clear isMultiPlayer, so the invite timer stops only for a challenge match that
        // was multiplayer.
        if (CONTROLLER.isCAF && CONTROLLER.isMultiPlayer)
        {
            
            PlayerInviteCardScript p1 = instance.obj_InvitePage.GetComponent<PlayerInviteCardScript>();
            p1.StopChallengeTimer();
        }

        Debug.Log("whitecolouralpha=====kmkmkmkm");
        UserWhiteCoin.SetActive(false);
        UserBlackCoin.SetActive(false);
        UserRedCoin.SetActive(false);
        AIWhiteCoin.SetActive(false);
        AIBlackCoin.SetActive(false);
        AIRedCoin.SetActive(false);
        UserTimerRedCoin.SetActive(false);
        UserFreeStyleCoin.SetActive(false);
        AIFreeStyleCoin.SetActive(false);
        UserPoints.text = "0";
        AIPoints.text = "0";
        NoOfUserPocketedCoins.text = "0";
        NoOfAIPocketedCoins.text = "0";
        TimerUserPoints.text = "0";
        TimerNoOfUserPocketedWhiteCoins.text = "0";
        TimerNoOfUserPocketedBlackCoins.text = "0";
        MainGameController.FreestyleUserPts = 0;
        MainGameController.FreestyleAIPts = 0;
        r++;
        // Captured before the block below can set FakePlayer and isMultiPlayer to false.
        bool wasMultiOrFake = CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer;
        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            // On a play-again the opponent and multiplayer session are kept; otherwise both
            // opponent avatar slots (indexes 0 and 1) get the "UP_1" resource texture and the
            // "MOBILE" label, and the multiplayer flags are cleared.
            if (isPlayagain == false)
            {
                Texture2D photo = Resources.Load("UP_1") as Texture2D;
                for (int i = 0; i < 2; i++)
                {
                    instance.googlePlayScript.GameScreenAITexture[i].mainTexture = photo;
                    instance.googlePlayScript.GameScreenAIName[i].text = "MOBILE";
                }
                mpScript.ExitmultiPlayer();
                CONTROLLER.FakePlayer = false;
                SelectedCoin = "";
                CONTROLLER.isMultiPlayer = false;
            }
        }
        instance.scorecard.PlayReverse();
        // The timer value and its label are both set to 16 so the display matches the internal
        // count at the next start.
        MainGameController.timerScript.val = 1;
        MainGameController.timerScript.timerval = 16;
        MainGameController.timerScript.TimerTxt.text = "16";
        // The trick-shot object is found by name, number plus "Parent", so a TrickShotNO of 3
        // removes the object "3Parent".
        if (MainGameController.TrickShotNO > 0)
        {
            GameObject obj = GameObject.Find(MainGameController.TrickShotNO + "Parent");
            Destroy(obj);
        }
        // MatchCompleted is cleared only when signed in and online; in any other case it stays
        // set.
        if (GoogleRealTime.isSigned)
        {
            if (MainGameController.ResultScreenScript.MatchCompleted)
            {
                if (instance.checkTheInternet())
                {
                    MainGameController.ResultScreenScript.MatchCompleted = false;
                }
            }
        }
        // ResetTheGame runs only when the direction arrow exists, and only then is strikeBy forced
        // back to "user".
        if (MainGameController.directionArrow != null)
        {
            MainGameController.ResetTheGame();
            MainGameController.strikeBy = "user";


        }


        // The PlayerPrefs key checked depends on pass-and-play mode. If no board is saved under
        // it, only the result-page flag is cleared. If one is, all 8 round slots in the game,
        // pause and result views are blanked, their backgrounds are set to the colour (63, 67, 79,
        // 255), and the totals are emptied.
        if (isFrommpassandPlay)
        {
            if (!PlayerPrefs.HasKey("TournamentBoardNoPassandPlay"))
            {
				if (MainGameController.ResultScreenScript.tournamentScript != null && obj_Result != null)
                {
                    instance.MainGameController.ResultScreenScript.tournamentScript.resultPage = false;
                }
            }
            else
            {
               
                if (MainGameController.ResultScreenScript.tournamentScript != null && obj_Result != null)
                {
                    for (int k = 0; k < 8; k++)
                    {
                        instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentPoints[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentPointsPause[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentPoints[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentPointsPause[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentGameScreen[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentGameScreen[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.AICurrentBG[k].color =new Color32(63, 67, 79, 255);
                        instance.MainGameController.ResultScreenScript.tournamentScript.AICurrentBGPause[k].color = new Color32(63, 67, 79, 255);
                        instance.MainGameController.ResultScreenScript.tournamentScript.UserCurrentBG[k].color = new Color32(63, 67, 79, 255);
                        instance.MainGameController.ResultScreenScript.tournamentScript.UserCurrentBGPause[k].color = new Color32(63, 67, 79, 255);
                    }
                    instance.MainGameController.ResultScreenScript.tournamentScript.UserTotal.text = string.Empty;
                    instance.MainGameController.ResultScreenScript.tournamentScript.AITotal.text = string.Empty;
                    instance.MainGameController.ResultScreenScript.tournamentScript.UserTotalpause.text = string.Empty;
                    instance.MainGameController.ResultScreenScript.tournamentScript.AITotalpause.text = string.Empty;
                }

            }

        }
        else
        {
            // Same clearing as the pass-and-play branch, keyed on the single-player tournament
            // board entry.
            if (!PlayerPrefs.HasKey("TournamentBoardNo"))
            {
				if (MainGameController.ResultScreenScript.tournamentScript != null && obj_Result != null)
                {
                    instance.MainGameController.ResultScreenScript.tournamentScript.resultPage = false;
                }
            }
            else
            {
                if (MainGameController.ResultScreenScript.tournamentScript != null && obj_Result != null)
                {
                    for (int k = 0; k < 8; k++)
                    {
                        instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentPoints[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentPointsPause[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentPoints[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentPointsPause[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentGameScreen[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentGameScreen[k].text = string.Empty;
                        instance.MainGameController.ResultScreenScript.tournamentScript.AICurrentBG[k].color = new Color32(63, 67, 79, 255);
                        instance.MainGameController.ResultScreenScript.tournamentScript.AICurrentBGPause[k].color = new Color32(63, 67, 79, 255);
                        instance.MainGameController.ResultScreenScript.tournamentScript.UserCurrentBG[k].color = new Color32(63, 67, 79, 255);
                        instance.MainGameController.ResultScreenScript.tournamentScript.UserCurrentBGPause[k].color = new Color32(63, 67, 79, 255);

                    }

                    instance.MainGameController.ResultScreenScript.tournamentScript.UserTotal.text = string.Empty;
                    instance.MainGameController.ResultScreenScript.tournamentScript.AITotal.text = string.Empty;
                    instance.MainGameController.ResultScreenScript.tournamentScript.UserTotalpause.text = string.Empty;
                    instance.MainGameController.ResultScreenScript.tournamentScript.AITotalpause.text = string.Empty;
                }
            }


        }
        MainGameController.BoardDeflection.SetActive(false);

        // Every coin-pack button and the remove-ads button get the same plain sprite, which clears
        // any selected look left from the store.
        store.buttonBuyCoins6.normalSprite = "WHITE64X64";
        store.buttonBuyCoins0.normalSprite = "WHITE64X64";
        store.buttonBuyCoins1.normalSprite = "WHITE64X64";
        store.buttonBuyCoins2.normalSprite = "WHITE64X64";
        store.buttonBuyCoins3.normalSprite = "WHITE64X64";
        store.buttonBuyCoins4.normalSprite = "WHITE64X64";
        store.buttonBuyCoins5.normalSprite = "WHITE64X64";
        store.buttonRemoveAds0.normalSprite = "WHITE64X64";


        hideTheChatMsg();
       
        CONTROLLER.pageStatus = "Home";
        TimerBarScript.controlBy = "user";
        MultiplayerTimerBar.controlBy = "user";
        TimerBarScript.changeStrike = false;
        MainGameController.hitit = false;
        score.text = string.Empty;
        MainGameController.ResultScreenScript.UserPoints.text = "0";

        MainGameController.ResultScreenScript.WS.text = "0";
        MainGameController.ResultScreenScript.BS.text = "0";
        MainGameController.ResultScreenScript.PAC.text = "0";
        MainGameController.ResultScreenScript.KOC.text = "0";

        MainGameController.ResultScreenScript.CTQ.text = "0";
        MainGameController.ResultScreenScript.WonStreak.text = "0";
        

        // The achievement flags get fixed values: white slam, black slam and cover queen on, the
        // other four off.
        CONTROLLER.WHITESLAMBOOL = true;
        CONTROLLER.BLACKSLAMBOOL = true;
        CONTROLLER.ALLCORNERBOOL = false;
        CONTROLLER.KINGCORNERBOOL = false;
        CONTROLLER.COVERQUEENBOOL = true;
        CONTROLLER.WINSTREAKBOOL = false;
        CONTROLLER.GAMESWONBOOL = false;
        MainGameController.kingcorner = string.Empty;
        MainGameController.kingbool = false;
        MainGameController.ResultScreenScript.playagainTxt.text = "DO YOU WANT TO PLAY AGAIN?";
        MainGameController.ResultScreenScript.animPlayagn.text = "DO YOU WANT TO PLAY AGAIN?";
        MainGameController.ResultScreenScript.tournamentScript.content.text = "DO YOU WANT TO PLAY AGAIN?";
        MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = "DO YOU WANT TO PLAY AGAIN?";
        // Cleared only after the invite-timer check above has read it.
        CONTROLLER.isCAF = false;
        MainGameController.mptime.val = 1;
        // The multiplayer timer restarts from its configured maximum with both highlight bars
        // full.
        MainGameController.mptime.timerval = MainGameController.mptime.maxTimer;
        MainGameController.mptime.highlighterAi.fillAmount = 1; 
        MainGameController.mptime.highlighteruser.fillAmount = 1;
        // Takes whatever strikeBy holds now; it is "user" only if the direction-arrow branch above
        // ran.
        MultiplayerTimerBar.controlBy = MainGameController.strikeBy;
        if (MainGameController.TrickShotNO != 0)
        {
            GameObject obj = GameObject.Find(MainGameController.TrickShotNO + "Parent");
            Destroy(obj);
        }
        // All trick-shot counters are zeroed before the two check calls below, so both checks run
        // against a zero count.
        MainGameController.TrickShotNO = 0;
        MainGameController.TrickShotPassPlayUser = 0;
        MainGameController.TrickShotPassPlayUser2 = 0;
        MainGameController.TrickShotNO = 0;
        MainGameController.TrickShotUserNO = 0;
        MainGameController.TrickShotAINO = 0;
        MainGameController.noOfItems = 0;
        MainGameController.TrickShotScript.CheckTrickShotNoForMulti();
        MainGameController.TrickShotScript.CheckTrickShotNo();
        // The disconnect uses the multiplayer flags as they stood before they were cleared above,
        // and it is skipped on a play-again so the session survives for the rematch.
        if (wasMultiOrFake)
        {

            if (isPlayagain == false)
            {
                if (instance.GameClientInstance != null)
                {
                    instance.GameClientInstance.disconnectTheGame(false);
                }
            }
                

        }
        CONTROLLER.isRejoin = 0;
        CONTROLLER.isLeaved = false;
        namePickerScript.isInConnecting = false;
        instance.isGamePausedByMe = false;
        if (ReJoinPopup.instance != null)
        {
            // Puts back the default rejoin message in case an earlier rejoin changed it.
            ReJoinPopup.instance.msgText.text = "Please wait, re-joining… \n If you exit now you will lose your loot coins.";
        }
        obj_PauseScreen.SetActive(false);
        
        obj_RejoinScreen.SetActive(false);

        if (MainGameController.TrickShotScript.TrickshotUI.Result.activeSelf == true)
        {
            MainGameController.TrickShotScript.TrickshotUI.Result.SetActive(false);
        }
        // The result page is hidden and the screen sleep timeout goes back to the system setting
        // only when the landing page is already visible.
        if (obj_LandingPage.activeSelf)
        {
            obj_Result.SetActive(false);
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
        if (boardSelectionScript != null)
        {
            boardSelectionScript.closeTheBoardSelection();
        }

        // Set again at the end so no call made above can leave touch-to-start enabled on the home
        // screen.
        GameController.canTouchAndStartGame = false;
        isLocalMultiplayer = false;
        instance.gameonExit.SetActive(false);


    }
    /// <summary>
    /// Checks the claim-prize email in order: internet, non-empty, matching confirmation. Only
    /// input that passes all three starts the upload coroutine. Each input failure also sets
    /// isfromGameonPopup on the popup, but the offline message does not.
    /// </summary>
    public void qualifierWinnerEmail()
    {
        if (checkTheInternet())
        {
            
            if (qualifierWinnerEmailadressText.text == null || qualifierWinnerEmailadressText.text == string.Empty)
            {
               
                instance.obj_PopUp.ShowThePopup("Please enter a valid E-mail.", 0);
                obj_PopUp.isfromGameonPopup = true;
            }
            else
            {
                if(qualifierWinnerEmailadressText.text != qualifierWinnerEmailadressTextConfirm.text)
                {
                    instance.obj_PopUp.ShowThePopup("E-mails do not match.", 0);
                    obj_PopUp.isfromGameonPopup = true;
                }
                else
                {
                    StartCoroutine(qualifierWinnerEmailadress());
                }
                
               

            }
        }
        else
        {
            instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
        }
    }

    /// <summary>
    /// Posts the action, user id, username, device type and entered email as a form and waits for
    /// the reply. If the request reports an error, nothing changes and the popup stays open.
    /// </summary>
    public IEnumerator qualifierWinnerEmailadress()
    {
        WWWForm form = new WWWForm();
        form.AddField("action", "qualifierwinneremail");
        form.AddField("user_id", CONTROLLER.solviraUserID);
        form.AddField("username", CONTROLLER.UserName);
        form.AddField("device_type", CONTROLLER.TargetPlatform);
        form.AddField("email", qualifierWinnerEmailadressText.text);
        WWW download = new WWW("https://api.example/unity/unitytophpjson.php", form);
        yield return download;
        if (!string.IsNullOrEmpty(download.error))
        {
           
        }
        else
        {
            // The reply's JSON "status" chooses the outcome. A missing or non-numeric value reads
            // as 0 and falls into the final branch.
            var title = SimpleJSON.JSONNode.Parse(download.text);
            int status = (int)title["status"].AsInt;

            // Status 1 closes the popup and stores the winner-email key. Because the winner check
            // tests only whether that key exists, the stored value does not matter, and the popup
            // will not open again.
            if(status == 1)
            {
                gameonClaimprizePopup.SetActive(false);
                PlayerPrefs.SetString("gameonwinnerEmailreceived", "0");
            }
            else if(status == 2)
            {
                instance.obj_PopUp.ShowThePopup("Please enter a valid E-mail.", 0);
                obj_PopUp.isfromGameonPopup = true;
            }
            else
            {
                gameonClaimprizePopup.SetActive(false);
            }

            
        }
    }
    /// <summary>
    /// Closing the popup does not store the winner-email key, so the next winner check can open it
    /// again.
    /// </summary>
    public void closeGameOnClaimprizePopup()
    {
        gameonClaimprizePopup.SetActive(false);
    }
    /// <summary>
    /// Asks the server for the user's qualifier result, saves a time offset, starts the tournament
    /// details fetch, and may prepare the claim-prize popup. When the user is not signed in, the id
    /// and name are emptied first, so the request carries no account identity.
    /// </summary>
    public IEnumerator checkforTournamentWinner()
    {
        if(GoogleRealTime.isSigned ==false)
        {
            CONTROLLER.solviraUserID = string.Empty;
            CONTROLLER.UserName = string.Empty;
        }

        WWWForm form = new WWWForm();
        form.AddField("action", "qualifierwinner");
        form.AddField("user_id", CONTROLLER.solviraUserID);
        form.AddField("username", CONTROLLER.UserName);
        form.AddField("device_type", CONTROLLER.TargetPlatform);
        WWW download = new WWW("https://api.example/unity/unitytophpjson.php", form);
        yield return download;
        if (!string.IsNullOrEmpty(download.error))
        {
        }
        else
        {
            // Missing "status", "position" or "current_time" fields parse as 0.
            var title = SimpleJSON.JSONNode.Parse(download.text);
            int status = (int)title["status"].AsInt;
            int position = (int)title["position"].AsInt;
            int current_time = title["current_time"].AsInt;
            CONTROLLER.currentTime = current_time;
            // The stored offset is the server time plus a fixed 19800 minus the local timestamp.
            // For example, a server time of 1000 and a local time of 1500 give 1000 + 19800 - 1500
            // = 19300, saved as a string.
            double timestamp = current_time + 19800 - GlobalTimer.instanse.getCurrentTimeStamp();
            PlayerPrefs.SetString(GlobalTimer.SESSIONS.GameOnTime.ToString(), timestamp.ToString());
            // The details fetch starts whatever the status is, as long as the request itself
            // succeeded.
            StartCoroutine(instance.tournamentDetails());

            // The popup flow runs only for status 1 while the winner-email key is unset. Positions
            // 1 to 10 are handled and any other position changes nothing.
            if (status == 1 && PlayerPrefs.HasKey("gameonwinnerEmailreceived") == false)
            {
                if (position == 1)
                {
                    // The popup is opened only when the landing page is visible, but its text and
                    // title are filled in either way, so they are ready if it is opened later.
                    if(obj_LandingPage.activeSelf)
                    {
                        gameonClaimprizePopup.SetActive(true);
                    }
                    
                    // Positions 1 to 3 build an ordinal from the number plus a fixed suffix; for
                    // example, position 2 reads "You have won 2nd place".
                    gameonClaimprizePopuptext.text = "You have won " + position + "st place in the GameOn qualifier. \n Please send your email to us to claim the prize.";
                    gameOnClaimPrizeTitle.text = "CONGRATULATION!";
                }
                else if (position == 2)
                {
                    if (obj_LandingPage.activeSelf)
                    {
                        gameonClaimprizePopup.SetActive(true);
                    }

                    gameonClaimprizePopuptext.text = "You have won " + position + "nd place in the GameOn qualifier. \n Please send your email to us to claim the prize.";
                    gameOnClaimPrizeTitle.text = "CONGRATULATION!";
                }
                else if (position == 3)
                {
                    if (obj_LandingPage.activeSelf)
                    {
                        gameonClaimprizePopup.SetActive(true);
                    }

                    gameonClaimprizePopuptext.text = "You have won " + position + "rd place in the GameOn qualifier. \n Please send your email to us to claim the prize.";
                    gameOnClaimPrizeTitle.text = "CONGRATULATION!";
                }
                else if (position == 4)
                {
                    if (obj_LandingPage.activeSelf)
                    {
                        gameonClaimprizePopup.SetActive(true);
                    }

                    // Positions 4 to 10 all get the same thank-you text and title, asking for an
                    // email in case a slot opens.
                    gameonClaimprizePopuptext.text = "Thank you for participating in the GameOn Masters: India Qualifiers.\nPlease send your email in case a slot opens for the GameOn Masters: India event.";
                    gameOnClaimPrizeTitle.text = "THANK YOU!";
                }
                else if (position == 5)
                {
                    if (obj_LandingPage.activeSelf)
                    {
                        gameonClaimprizePopup.SetActive(true);
                    }

                    gameonClaimprizePopuptext.text = "Thank you for participating in the GameOn Masters: India Qualifiers.\nPlease send your email in case a slot opens for the GameOn Masters: India event.";
                    gameOnClaimPrizeTitle.text = "THANK YOU!";
                }
                else if (position == 6)
                {
                    if (obj_LandingPage.activeSelf)
                    {
                        gameonClaimprizePopup.SetActive(true);
                    }

                    gameonClaimprizePopuptext.text = "Thank you for participating in the GameOn Masters: India Qualifiers.\nPlease send your email in case a slot opens for the GameOn Masters: India event.";
                    gameOnClaimPrizeTitle.text = "THANK YOU!";
                }
                else if (position == 7)
                {
                    if (obj_LandingPage.activeSelf)
                    {
                        gameonClaimprizePopup.SetActive(true);
                    }

                    gameonClaimprizePopuptext.text = "Thank you for participating in the GameOn Masters: India Qualifiers.\nPlease send your email in case a slot opens for the GameOn Masters: India event.";
                    gameOnClaimPrizeTitle.text = "THANK YOU!";
                }
                else if (position == 8)
                {
                    if (obj_LandingPage.activeSelf)
                    {
                        gameonClaimprizePopup.SetActive(true);
                    }
                    gameonClaimprizePopuptext.text = "Thank you for participating in the GameOn Masters: India Qualifiers.\nPlease send your email in case a slot opens for the GameOn Masters: India event.";
                    gameOnClaimPrizeTitle.text = "THANK YOU!";
                }
                else if (position == 9)
                {
                    if (obj_LandingPage.activeSelf)
                    {
                        gameonClaimprizePopup.SetActive(true);
                    }
                    gameonClaimprizePopuptext.text = "Thank you for participating in the GameOn Masters: India Qualifiers.\nPlease send your email in case a slot opens for the GameOn Masters: India event.";
                    gameOnClaimPrizeTitle.text = "THANK YOU!";
                }
                else if (position == 10)
                {
                    if (obj_LandingPage.activeSelf)
                    {
                        gameonClaimprizePopup.SetActive(true);
                    }
                    gameonClaimprizePopuptext.text = "Thank you for participating in the GameOn Masters: India Qualifiers.\nPlease send your email in case a slot opens for the GameOn Masters: India event.";
                    gameOnClaimPrizeTitle.text = "THANK YOU!";
                }
            }
            
        


        }

    }
    /// <summary>
    /// Slides the two coin objects in from opposite screen edges (x ±650) to fixed x positions at y
    /// -11.5 and fades chooseCoin from 0 to 1 over 2 seconds.
    /// </summary>
    public void StartTheAnimSriptLeftCoin(GameObject g1, GameObject g2)
    {
        // Random.Range with int bounds excludes the upper bound, so k is 0 or 1 with equal chance,
        // and that decides which coin enters from the left.
        int k = UnityEngine.Random.Range(0, 2);
        if (k == 1)
        {
            MainGameController.Resultui.animScript.playTheAnimationByPosition(g1, new Vector3(-650, -11.5f, 0f), new Vector3(-172.47f, -11.5f, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
            MainGameController.Resultui.animScript.playTheAnimationByPosition(g2, new Vector3(650, -11.5f, 0f), new Vector3(185.07f, -11.5f, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        }
        else
        {
            MainGameController.Resultui.animScript.playTheAnimationByPosition(g1, new Vector3(650, -11.5f, 0f), new Vector3(-172.47f, -11.5f, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
            MainGameController.Resultui.animScript.playTheAnimationByPosition(g2, new Vector3(-650, -11.5f, 0f), new Vector3(185.07f, -11.5f, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        }

        MainGameController.Resultui.animScript.playTheAnimationByAlpha(chooseCoin, 0, 1f, 2, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        // r is 0 to 3, so r >= 1 adds the spin in 3 of 4 calls.
        int r = UnityEngine.Random.Range(0, 4);
        if (r >= 1)
        {
            StartTheAnimSriptRotate(g1, g2);
        }
    }
    /// <summary>
    /// Drops the first coin from y 500 and raises the second from y -500 into the same resting
    /// positions the side version uses, with the same chooseCoin fade and no random spin.
    /// </summary>
    public void StartTheAnimSriptTopCoin(GameObject g1, GameObject g2)
    {
        MainGameController.Resultui.animScript.playTheAnimationByPosition(g1, new Vector3(-172.47f, 500, 0f), new Vector3(-172.47f, -11.5f, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        MainGameController.Resultui.animScript.playTheAnimationByPosition(g2, new Vector3(185.07f, -500, 0f), new Vector3(185.07f, -11.5f, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        MainGameController.Resultui.animScript.playTheAnimationByAlpha(chooseCoin, 0, 1f, 2, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
    }
    /// <summary>
    /// Mode-selection version of the side entry. The cards rest at x -171.07 and 171.98 on the yval
    /// row, and chooseMode fades in instead of chooseCoin.
    /// </summary>
    public void StartTheAnimSriptLeft(GameObject g1, GameObject g2)
    {
        int k = UnityEngine.Random.Range(0, 2);
        if (k == 1)
        {
            MainGameController.Resultui.animScript.playTheAnimationByPosition(g1, new Vector3(650, yval, 0f), new Vector3(-171.07f, yval, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
            MainGameController.Resultui.animScript.playTheAnimationByPosition(g2, new Vector3(-650, yval, 0f), new Vector3(171.98f, yval, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        }
        else
        {
            MainGameController.Resultui.animScript.playTheAnimationByPosition(g1, new Vector3(-650, yval, 0f), new Vector3(-171.07f, yval, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
            MainGameController.Resultui.animScript.playTheAnimationByPosition(g2, new Vector3(650, yval, 0f), new Vector3(171.98f, yval, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        }
    
        MainGameController.Resultui.animScript.playTheAnimationByAlpha(chooseMode, 0, 1f, 2, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        int r = UnityEngine.Random.Range(0, 4);
        // Only r of 2 or 3 passes, so the spin is added in 2 of 4 calls here, less often than in
        // the coin version.
        if (r > 1)


        {
            StartTheAnimSriptRotate(g1, g2);
        }
    }
    /// <summary>
    /// Vertical entry for the mode cards: the first card enters from y 500 and the second from y
    /// -500, both ending on the yval row.
    /// </summary>
    public void StartTheAnimSriptTop(GameObject g1, GameObject g2)
    {
        MainGameController.Resultui.animScript.playTheAnimationByPosition(g1, new Vector3(-171.07f, 500, 0f), new Vector3(-171.07f, yval, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        MainGameController.Resultui.animScript.playTheAnimationByPosition(g2, new Vector3(185.98f, -500, 0f), new Vector3(171.98f, yval, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        MainGameController.Resultui.animScript.playTheAnimationByAlpha(chooseMode, 0, 1f, 2, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
    }
    /// <summary>
    /// Spins the two objects back to 0 degrees from half a turn in opposite directions over 1
    /// second. It also restarts the chooseMode fade, including when it is called from the coin
    /// version.
    /// </summary>
    public void StartTheAnimSriptRotate(GameObject g1, GameObject g2)
    {
        MainGameController.Resultui.animScript.playTheAnimationByRotation(g1, new Vector3(0, 0, 180), new Vector3(0f, 0f, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        MainGameController.Resultui.animScript.playTheAnimationByRotation(g2, new Vector3(0, 0, -180), new Vector3(0f, 0f, 0f), 1, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
        MainGameController.Resultui.animScript.playTheAnimationByAlpha(chooseMode, 0, 1f, 2, UITweener.Method.EaseInOut, UITweener.Style.Once, 0f);
    }
}
