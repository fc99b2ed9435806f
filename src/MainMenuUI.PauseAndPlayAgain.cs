/*
 * Resets match and menu state on the way home, opens and closes the pause popup with rotation and
 * alpha tweens, and runs the two-player play-again exchange. actionsToGameScreenButtons opens the
 * pause box when ispauseopen is false and closes it through closeThePausePopup when it is true.
 * pauseanimend runs when each animation ends; it flips ispauseopen and sets pauseDoubleClick back
 * to true, so further clicks are ignored while an animation runs. On the play-again side,
 * SendThePlayagainReq sets isInterested. Playagain handles the opponent's request and either asks
 * the player or goes straight to actiontoplayAgainPop(1). actiontoplayAgainPop(1) starts the
 * rematch and charges the bet, and actiontoplayAgainPop(2) declines and drops the connection.
 */
using System.Linq;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour
{
    #region initial data to be set

    /// <summary>
    /// Puts the shared menu and match state back to a neutral home-screen state. It hides every
    /// coin indicator, zeroes the score and timer labels, removes any trick-shot layout, syncs
    /// points if a finished match is waiting, and disconnects from an online match unless a rematch
    /// is pending.
    /// </summary>
    public void HomeScreenResetVariablesMulti()
    {
        // The pause path checks for Time.timeScale == 0, so a match left while paused may still be
        // frozen; setting it back to 1 lets the home screen animate.
        Time.timeScale = 1;

        CONTROLLER.CurrentPage = obj_LandingPage;
        SelectedCoin = string.Empty;
        MainGameController.noOfItems = 0;
        //disable coins and its labels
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


        //reset the points and its labels
        UserPoints.text = "0";
        AIPoints.text = "0";

        NoOfUserPocketedCoins.text = "0";
        NoOfAIPocketedCoins.text = "0";

        TimerUserPoints.text = "0";
        TimerNoOfUserPocketedWhiteCoins.text = "0";
        TimerNoOfUserPocketedBlackCoins.text = "0";

        MainGameController.FreestyleUserPts = 0;
        MainGameController.FreestyleAIPts = 0;

        //reset the timer to original
        MainGameController.timerScript.val = 1;
        // The timer value and its label are reset together, so the label shows the same 16 the
        // timer counts down from.
        MainGameController.timerScript.timerval = 16;
        MainGameController.timerScript.TimerTxt.text = "16";

        // A trick-shot layout exists only when TrickShotNO is above zero. It is found by a name
        // built from that number, so TrickShotNO 3 looks for an object called "3Parent".
        if (MainGameController.TrickShotNO > 0)
        {
            GameObject shotParent = GameObject.Find(MainGameController.TrickShotNO + "Parent");
            Destroy(shotParent);
        }

        // Syncing needs all three conditions. Clearing MatchCompleted afterwards stops the same
        // result from being synced again on the next return home.
        if (GoogleRealTime.isSigned && MainGameController.ResultScreenScript.MatchCompleted && instance.checkTheInternet())
        {
            googlePlayScript.SyncPoints();
            MainGameController.ResultScreenScript.MatchCompleted = false;
        }
        CONTROLLER.pageStatus = "Home";

        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            // The disconnect is skipped while isPlayagain is set, so the connection stays open for
            // a rematch. isPlayagain is cleared a few lines below, so the skip applies only to
            // this one call.
            if (!isPlayagain && instance.GameClientInstance != null)
            {
                instance.GameClientInstance.disconnectTheGame(false);
            }
        }
        CONTROLLER.isRejoin = 0;
        CONTROLLER.isLeaved = false;
        namePickerScript.isInConnecting = false;
        instance.isGamePausedByMe = false;
        // Restores the default rejoin message so the next rejoin popup starts with this text.
        ReJoinPopup.instance.msgText.text = "Please wait, re-joining… \n If you exit now you will lose your loot coins.";
        obj_PauseScreen.SetActive(false);
        obj_RejoinScreen.SetActive(false);
        isPlayagain = false;
        if (MainGameController.TrickShotScript.TrickshotUI.Result.activeSelf)
        {
            MainGameController.TrickShotScript.TrickshotUI.Result.SetActive(false);
        }

        // The result panel is hidden only when the landing page is already showing.
        if (obj_LandingPage.activeSelf)
        {
            obj_Result.SetActive(false);
        }
    }

    #endregion

    public void CloseTheSigInPopUp()
    {
        FBGoogleSignInPopUp.SetActive(false);
    }

    #region closing the pausePopup

    /// <summary>
    /// Hides the pause box by fading its alpha from 1 to 0 and turning it to -530 degrees. When
    /// time is frozen, the rotation is set at once and pauseanimend is called directly instead of
    /// waiting for a tween callback. Otherwise a 0.5 s spring rotation calls pauseanimend when it
    /// finishes.
    /// </summary>
    public void closeThePausePopup()
    {
        // Clicks stay blocked from here until pauseanimend sets pauseDoubleClick back to true.
        pauseDoubleClick = false;
        if (Time.timeScale == 0)
        {
            instance.MainGameController.Resultui.animScript.playTheAnimationByAlpha(instance.MainGameController.pausebox, 1, 0, 0.05f, UITweener.Method.EaseInOut, UITweener.Style.Once, 0);
            MainGameController.pausebox.transform.eulerAngles = new Vector3(0, 0, -530);
            pauseanimend();
        }
        else
        {
            instance.MainGameController.Resultui.animScript.playTheAnimationByAlpha(instance.MainGameController.pausebox, 1, 0, 0.5f, UITweener.Method.EaseInOut, UITweener.Style.Once, 0);
            // iTween finds the oncomplete callback by the name "pauseanimend" on this gameObject,
            // so that method must keep its name and stay public.
            iTween.RotateTo(MainGameController.pausebox, iTween.Hash("z", -530, "time", .5f, "easetype", "spring", "oncomplete", "pauseanimend", "oncompletetarget", this.gameObject));
        }
    }
    #region pauseanimStuff //
    /// <summary>
    /// Runs at the end of every open or close animation and flips ispauseopen. On opening, it shows
    /// the pause UI and pauses the match only when the game screen is active and the match is
    /// neither multiplayer nor against a fake player. Setting pauseDoubleClick last is what allows
    /// the next click.
    /// </summary>
    public void pauseanimend()
    {
        if (ispauseopen)
        {
            ispauseopen = false;
        }
        else
        {
            ispauseopen = true;
            if (obj_GameScreen.activeSelf)
            {
                if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
                {
                    ShowTheGamePauseUI();
                }
            }
        }
        pauseDoubleClick = true;
    }

    /// <summary>
    /// Shows the pause overlay and the hit bar, then asks MainGameController to pause the match.
    /// </summary>
    public void ShowTheGamePauseUI()
    {
        GamePauseObj.SetActive(true);
        hitBarWidget.SetActive(true);
        MainGameController._PauseTheGame();
    }
    #endregion  //
    #endregion
    #region  GameScreen Action  //		
    /// <summary>
    /// Handles the game-screen pause button. It plays the click sound and closes the aim card, then
    /// hands multiplayer and fake-player matches to pauseScript. Local matches get the pause box
    /// toggled instead. In every mode, it finally sets the quit-confirmation text.
    /// </summary>
    public void actionsToGameScreenButtons()
    {
        if(SoundController.instance != null) {
        SoundController.instance.playButtonSnd();
        }
        if (AimCard.activeSelf)
        {
            CloseTheAimCard();
        }

        // Online-style matches never use the local pause box; pauseScript handles them.
        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            pauseScript.HomeActionforMp();
        }
        else
        {
            if (MainGameController.AngularRotationTutorial.activeSelf)
            {
                closeTheAngularRotation();
            }
            MainGameController.pausebox.gameObject.SetActive(true);
            // Opens the box only when it is closed and no animation is running. When it is open,
            // the click closes it, but again only when no animation is running.
            if (!ispauseopen)
            {
                if (pauseDoubleClick)
                {
                    pauseDoubleClick = false;
                    // When time is frozen, the rotation is snapped and pauseanimend is called
                    // directly, as in closeThePausePopup.
                    if (Time.timeScale == 0)
                    {
                        // In pass-and-play, the box is turned 180 degrees when
                        // strikeByForPassandPlay is "computer" and 0 degrees otherwise. All other
                        // modes use 0.
                        if (CONTROLLER.passAndPlayMode == 1 && instance.isFrommpassandPlay && !CONTROLLER.isMultiPlayer)
                        {
                            if (MainGameController.strikeByForPassandPlay == "computer")
                            {
                                MainGameController.pausebox.transform.eulerAngles = new Vector3(0, 0, 180);
                            }
                            else
                            {
                                MainGameController.pausebox.transform.eulerAngles = new Vector3(0, 0, 0);
                            }
                        }
                        else
                        {
                            MainGameController.pausebox.transform.eulerAngles = new Vector3(0, 0, 0);
                        }
                        pauseanimend();
                    }
                    else
                    {
                        if (CONTROLLER.passAndPlayMode == 1 && instance.isFrommpassandPlay && !CONTROLLER.isMultiPlayer)
                        {
                            if (MainGameController.strikeByForPassandPlay == "computer")
                            {
                                iTween.RotateTo(MainGameController.pausebox, iTween.Hash("z", 180, "time", 1f, "easetype", "spring", "oncomplete", "pauseanimend", "oncompletetarget", this.gameObject));
                                // GamePauseObj is given the same 180-degree angle as the box, so
                                // the pause UI that pauseanimend shows has the same orientation.
                                instance.GamePauseObj.transform.eulerAngles = new Vector3(0, 0, 180);
                            }
                            else
                            {
                                iTween.RotateTo(MainGameController.pausebox, iTween.Hash("z", 0, "time", 1f, "easetype", "spring", "oncomplete", "pauseanimend", "oncompletetarget", this.gameObject));
                                instance.GamePauseObj.transform.eulerAngles = new Vector3(0, 0, 0);
                            }
                        }
                        else
                        {
                            iTween.RotateTo(MainGameController.pausebox, iTween.Hash("z", 0, "time", 1f, "easetype", "spring", "oncomplete", "pauseanimend", "oncompletetarget", this.gameObject));

                        }
                        // The opposite-side pass-and-play UI is hidden only in the animated
                        // branch, not when time is frozen.
                        passAndPlayOppSideUi.SetActive(false);
                    }

                    // Both opening branches fade the box in from alpha 0 to 1 over one second.
                    MainGameController.Resultui.animScript.playTheAnimationByAlpha(MainGameController.pausebox, 0, 1, 1f, UITweener.Method.EaseInOut, UITweener.Style.Once, 0);
                }
            }
            else
            {
                if (pauseDoubleClick)
                {
                    closeThePausePopup();
                }
            }
        }
        // The quit text depends only on isFromGameOn and is set whether the pause box opened,
        // closed or ignored the click.
        if (CONTROLLER.isFromGameOn)
        {
            if (PauseScreen.instance != null)
            {
                PauseScreen.instance.quitPopupText.text = "If you quit now, you will lose 150 XPs";
            }
        }
        else if (PauseScreen.instance != null)
        {
            PauseScreen.instance.quitPopupText.text = "Do you want to quit the game?";
        }
    }
    #endregion
    #region Sending, Receiving and Checking Play Again //       

    /// <summary>
    /// Marks this player as wanting a rematch, so that a later request from the opponent in
    /// Playagain goes straight into the rematch instead of asking. It sends "10|1", and in
    /// BlackWhite it also resets the game and raises the stakes before zeroing the score labels.
    /// </summary>
    public void SendThePlayagainReq()
    {
        isInterested = true;
        googlePlayScript.sendMsg("10|1", false);
        if (CONTROLLER.gameMode == "BlackWhite")
        {
            MainGameController.ResetTheGame();
            rematchAccept = true;
            TossScript.instance.RaisingStakes();
        }

        AIRedCoin.SetActive(false);
        UserPoints.text = "0";
        AIPoints.text = "0";
        NoOfUserPocketedCoins.text = "0";
        NoOfAIPocketedCoins.text = "0";
    }

    /// <summary>
    /// Handles the opponent's play-again request. If the background panel is not showing, the data
    /// is only stored in CONTROLLER.playagainData. Otherwise there are four cases based on whether
    /// this player can cover CONTROLLER.BETAMOUNT and whether isInterested is set; an interested
    /// player without enough coins gets no reaction.
    /// </summary>
    public void Playagain(string data)
    {
        if (!obj_BGpanel.activeSelf)
        {
            CONTROLLER.playagainData = data;
        }
        else
        {
            CONTROLLER.playagainData = string.Empty;
            isPlayagain = true;

            // int.Parse throws on a coin value that is not an integer. For example, coins "500"
            // with a bet of 200 passes this check, and with isInterested false the accept/decline
            // popup is shown.
            if (int.Parse(CONTROLLER.coinsValue) >= CONTROLLER.BETAMOUNT && !isInterested)
            {
                if (CONTROLLER.isMultiPlayer)
                {
                    // The popup is not shown if the room is already gone outside Photon Bolt play,
                    // or if the opponent-left message is on screen. isPlayagain is reset before
                    // returning.
                    if ((GameClientInstance != null && GameClientInstance.CurrentRoom == null && !PhotonBoltScript.isMultiplayer) || instance.obj_PopUp.popUpTxt.text.Contains("Your Opponent has left the game"))
                    {
                        isPlayagain = false;
                        return;
                    }
                }
                MainGameController.Resultui.okbtn.SetActive(false);
                Debug.Log("checkandActivateOkBtn==6");
                Debug.Log("checkandActivateOkBtn==");
                PhotonBoltScript.instance.boltTimerLabel.gameObject.SetActive(false);
                instance.obj_PopUp.ShowThePopup("Your opponent wants to play again.",
                    1);
                // The generic popup's buttons are relabelled ACCEPT and DECLINE for this request.
                instance.obj_PopUp.btn1.text = "ACCEPT";
                instance.obj_PopUp.btn3.text = "DECLINE";

                MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
                MainGameController.Resultui.playagainTxt.text = string.Empty;
                MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
                MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
                MainGameController.ResultScreenScript.tournamentScript.content.text = string.Empty;
            }
            else if (!isInterested)
            {
                if (!instance.StorePopup.activeSelf)
                {
                    // The coins notice is not shown while the store popup is open, but the labels
                    // are still cleared and "19|1" is still sent.
                    instance.obj_PopUp.ShowThePopup("You do not have enough coins to play again.", 0);
                }
                MainGameController.Resultui.okbtn.SetActive(false);
                Debug.Log("checkandActivateOkBtn==7");
                Debug.Log("checkandActivateOkBtn==");
                MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
                MainGameController.Resultui.playagainTxt.text = string.Empty;
                MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
                MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
                MainGameController.ResultScreenScript.tournamentScript.content.text = string.Empty;
                googlePlayScript.sendMsg("19|1", false);
            }
            else if (isInterested && int.Parse(CONTROLLER.coinsValue) >= CONTROLLER.BETAMOUNT)
            {
                // In TrickShot, the rematch starts automatically only when MY_TEAM equals
                // CONTROLLER.USER. The other side waits.
                if (CONTROLLER.gameMode != "TrickShot")
                {
                    actiontoplayAgainPop(1);
                }
                else if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                {
                    actiontoplayAgainPop(1);
                }
            }
        }
    }

    /// <summary>
    /// Shows the same notice on all four play-again labels. Tournament mode then blanks
    /// playagainTxt again, so only the other three show it.
    /// </summary>
    public void ReplyforNotEnoughCoinForPlayAgain()
    {
        MainGameController.ResultScreenScript.playagainTxt.text =
            "Opponent does not have enough coins to play again.";
        MainGameController.ResultScreenScript.animPlayagn.text =
            "Opponent does not have enough coins to play again.";
        MainGameController.ResultScreenScript.tournamentScript.content.text =
            "Opponent does not have enough coins to play again.";
        MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text =
            "Opponent does not have enough coins to play again.";
        if (CONTROLLER.gameMode == "Tournament")
        {
            MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
        }
    }

    public void forTest()
    {
        googlePlayScript.sendMsg("2|Start|0", false);
    }

    /// <summary>
    /// Applies the answer to the play-again popup. 1 starts the rematch and 2 declines it; any
    /// other value only resets the three slam flags and closes the popup.
    /// </summary>
    public void actiontoplayAgainPop(int btnval)
    {
        CONTROLLER.WHITESLAMBOOL = true;
        CONTROLLER.BLACKSLAMBOOL = true;
        CONTROLLER.COVERQUEENBOOL = true;


        switch (btnval)
        {
            case 1:
            {
        // The leaderboard page is closed so it does not cover the game screen that the rematch
        // opens.
        if (instance.obj_LeaderBoardPage.activeSelf)
        {
            instance.obj_LeaderBoardPage.SetActive(false);
        }
                AIRedCoin.SetActive(false);
                UserPoints.text = "0";
                AIPoints.text = "0";
                NoOfUserPocketedCoins.text = "0";
                NoOfAIPocketedCoins.text = "0";
                //code to refresh //
                isDeclined = false;
                isPlayagain = true;
                obj_Result.SetActive(false);
                CONTROLLER.isFromPlayAgain = true;
                obj_BGpanel.SetActive(false);
                obj_GameScreen.SetActive(true);
                MainGameController.ResetTheGame();
                CONTROLLER.CurrentPage = obj_GameScreen;
                // The game mode and selected coin are saved before HomeScreenResetVariables and
                // written back after it, so the finished match's settings carry into the rematch
                // whatever that reset does.
                string tempgm = CONTROLLER.gameMode;
                string serverGm = SelectedCoin;
                if (CONTROLLER.isMultiPlayer)
                {
                    if (CONTROLLER.gameMode == "Tournament")
                    {
                        resetTheTournament();
                    }
                }
                HomeScreenResetVariables();

                SelectedCoin = serverGm;
                SetUIForGameScreen(tempgm);
                // The page states are set again after the reset, so the game screen ends up
                // visible and the landing and result pages hidden.
                obj_LandingPage.SetActive(false);
                obj_Result.SetActive(false);
                obj_BGpanel.SetActive(false);
                obj_GameScreen.SetActive(true);
                CONTROLLER.gameMode = tempgm;
                CONTROLLER.isInGame = true;
                // Charges the bet. With coins "500" and BETAMOUNT 200, the value becomes "300", is
                // saved to PlayerPrefs and is then read back into the ObscuredString field.
                // int.Parse throws if the stored value is not an integer.
                CONTROLLER.coinsValue = (int.Parse(CONTROLLER.coinsValue) - CONTROLLER.BETAMOUNT).ToString();
                instance.offlineSpendCoins(CONTROLLER.BETAMOUNT);
                PlayerPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
                UpdatePoints();
                CONTROLLER.coinsValue = (ObscuredString)PlayerPrefs.GetString("coinsValue");
                if (CONTROLLER.gameMode == "TrickShot")
                {
                    // The random int range excludes its upper bound, so the layout number is
                    // between 1 and 9. It is sent in the start message.
                    trickRandomval = UnityEngine.Random.Range(1, 10);
                    googlePlayScript.sendMsg("2|Start|" + trickRandomval, false);
                    MainGameController.SetForGame();
                }
                else if (CONTROLLER.gameMode == "BlackWhite")
                {
                    // BlackWhite does not start at once: the game screen is hidden again, the
                    // waiting content and stake raising are shown, and "25|1" is sent.
                    rematchAccept = true;
                    obj_GameScreen.SetActive(false);
                    obj_BGpanel.SetActive(true);
                    MultiPlayerScript.instance.contentWait.SetActive(true);
                    TossScript.instance.RaisingStakes();
                    googlePlayScript.sendMsg("25|1", false);
                }
                else
                {
                    googlePlayScript.sendMsg("2|Start|0", false);
                }
                // The striker is reset for every mode after the start message is sent.
                MainGameController.ResetTheStriker();
                break;
            }
            case 2:
            {
                if (instance.obj_LeaderBoardPage.activeSelf)
                {
                    instance.obj_LeaderBoardPage.SetActive(false);
                }
                // Declining marks the request as refused, writes the refusal on all result labels,
                // closes the popup and sends "12|DeclinedRequest".
                isDeclined = true;
                MainGameController.ResultScreenScript.tournamentScript.content.text = string.Empty;
                MainGameController.ResultScreenScript.playagainTxt.text = "You have Declined the request.";
                MainGameController.Resultui.playagainTxt.text = "You have Declined the request.";
                MainGameController.ResultScreenScript.animPlayagn.text = "You have Declined the request.";
                MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text =
                    "You have Declined the request.";
                instance.obj_PopUp.OkBtnPopup();
                isPlayagain = false;
                googlePlayScript.sendMsg("12|DeclinedRequest", false);
                MainGameController.ResultScreenScript.okbtn.SetActive(false);
                Debug.Log("checkandActivateOkBtn==8");
                Debug.Log("checkandActivateOkBtn==");
                isDeclined = true;
                // In multiplayer, the Declinedrequest event is raised only while still in a room.
                // Outside Photon Bolt play, the client then disconnects and reconnects to the
                // region master with isRejoin cleared. With Bolt, it disconnects and resets
                // PhotonBoltScript.
                if (CONTROLLER.isMultiPlayer)
                {
                    if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF)
                    {
                        if (instance.GameClientInstance != null && instance.GameClientInstance.CurrentRoom != null)
                        {
                            instance.GameClientInstance.raiseTheEvent((byte) RaiseEvents.Declinedrequest);
                        }
                    }
                    if (!PhotonBoltScript.isMultiplayer)
                    {
                        if (instance.GameClientInstance != null)
                        {
                            instance.GameClientInstance.disconnectTheGame(true);
                            CONTROLLER.isRejoin = 0;
                            instance.GameClientInstance.ConnectToRegionMaster(instance.connectRegion);
                        }
                    }
                    else
                    {
                        if (instance.GameClientInstance != null)
                        {
                            instance.GameClientInstance.disconnectTheGame(true);
                        }
                        PhotonBoltScript.instance.reset();
                    }
                }
                break;
            }
        }
        // The popup is closed for every button value, including values the switch does not handle.
        instance.obj_PopUp.CloseThePopup();
    }

    /// <summary>
    /// Runs when the opponent refuses. It writes the refusal on three labels, blanks the tournament
    /// content and hides the result screen's OK button.
    /// </summary>
    public void playAgainDeclined()
    {
        MainGameController.ResultScreenScript.playagainTxt.text = "Opponent has declined your request.";
        MainGameController.ResultScreenScript.animPlayagn.text = "Opponent has declined your request.";
        MainGameController.ResultScreenScript.tournamentScript.content.text = string.Empty;
        MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = "Opponent has declined your request.";
        MainGameController.ResultScreenScript.okbtn.SetActive(false);
        Debug.Log("checkandActivateOkBtn==9");
        Debug.Log("checkandActivateOkBtn==");
    }

    /// <summary>
    /// Sends the request again through SendThePlayagainReq. That sets isInterested again and, in
    /// BlackWhite, resets the game again.
    /// </summary>
    public void playAgainError()
    {
        SendThePlayagainReq();
    }

    /// <summary>
    /// Takes a tournament back to the game screen with both red coin indicators hidden, including
    /// the pass-and-play ones. tossWonBy is restored from the tournament's saved tempTossWonBY
    /// after ContinueMatch runs.
    /// </summary>
    public void MultiplayerTournamentContinue()
    {
        obj_Result.SetActive(false);
        obj_BGpanel.SetActive(false);
        obj_GameScreen.SetActive(true);
        instance.UserRedCoin.SetActive(false);
        instance.AIRedCoin.SetActive(false);
        MainGameController.ResultScreenScript.tournamentScript.ContinueMatch();
        if (CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn)
        {
            MainGameController.tossWonBy = MainGameController.ResultScreenScript.tournamentScript.tempTossWonBY;
        }
        UserRedCoinpassAndPlay.SetActive(false);
        AIRedCoinPassAndPlay.SetActive(false);
    }

    public void RestartingGame()
    {
    }

    /// <summary>
    /// Hides the result OK button and shows the waiting text on all four play-again labels; the
    /// Resultui label uses its own wording.
    /// </summary>
    private void waitingForOpponentReply()
    {
        MainGameController.Resultui.okbtn.SetActive(false);
        Debug.Log("checkandActivateOkBtn==10");
        Debug.Log("checkandActivateOkBtn==");
        MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = "Waiting for your Opponent's reply";
        MainGameController.ResultScreenScript.playagainTxt.text = "Waiting for your Opponent's reply";
        MainGameController.Resultui.playagainTxt.text = "Waiting for Opponent's Reply...";
        MainGameController.ResultScreenScript.animPlayagn.text = "Waiting for your Opponent's reply";
    }

    #endregion
}
