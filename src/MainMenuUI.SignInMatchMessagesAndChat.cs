/*
 * Starts matches, applies opponent data and shows chat for the main menu. Network messages are
 * strings split on '|', with a type code in field 0 and the payload after it; for example,
 * "2|Start|7" starts a match and carries a trick level. mpFreeStyleToss decides which side begins.
 * GameStart then deducts any bet, reads the trick value and switches every panel to the game
 * screen, while receiveTheData and LoadPlayerImage fill in the opponent's name, XP, striker and
 * picture. The chat display methods share the tempFlag counter with hideTheChatMsg, and the server
 * coroutines keep CONTROLLER.coinsValue, a string that holds an integer, in step with PlayerPrefs
 * and the server.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using System;
public partial class MainMenuUI : MonoBehaviour
{
    //It  is called from Multiplayerscript script to start single game
    public void mpFreeStyleToss()
    {
        // While the rejoin screen is open or the session is paused, the start is retried one
        // second later. CancelInvoke runs first, so repeated calls leave only one pending retry
        // instead of a growing pile of timers.
        if (obj_RejoinScreen.activeSelf || PhotonBoltScript.isPaused)
        {
            CancelInvoke("mpFreeStyleToss");
            Invoke("mpFreeStyleToss", 1);
            return;
        }
        // In multiplayer, once both the exit flag and the disconnect flag are set, the match is
        // abandoned and no retry is scheduled.
        if (CONTROLLER.isMultiPlayer && PhotonBoltScript.instance.isExitNow && PhotonBoltScript.isDisconnectedCalled)
        {
            return;
        }
        mpScript.obj_TossDeclarationPage.SetActive(false);
        // In TrickShot only the side whose MY_TEAM equals USER rolls the level value and sends it.
        // The other side receives it through GameStart, so both boards load the same level.
        if (SelectedGameType == "TrickShot")
        {
            if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
            {
                // With int arguments, Range excludes the upper bound, so the value runs from 1 to
                // 10.
                trickRandomval = UnityEngine.Random.Range(1, 11);
                // Sends "2|Start|n", for example "2|Start|7". On the receiving side GameStart
                // reads field 2 into trickRandomval when the mode is TrickShot in multiplayer.
                googlePlayScript.sendMsg("2" + "|" + "Start" + "|" + trickRandomval, false);
                if (!(SelectedGameType == "TrickShot" && CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER))
                {
                    obj_LandingPage.SetActive(false);
                    obj_BGpanel.SetActive(false);
                    obj_GameScreen.SetActive(true);
                    CONTROLLER.CurrentPage = obj_GameScreen;
                    this.obj_QuickPlayPanel.SetActive(false);
                    this.obj_BlackWhiteSelectionPanel.SetActive(false);
                    CONTROLLER.gameMode = this.SelectedGameType;
                    this.MainGameController.ResetTheGame();
                    CONTROLLER.isInGame = true;
                    SetUIForGameScreen(this.SelectedGameType);
                }

            }
        }
        else
        {
            // In other modes the local side starts straight away through GameStart, unless
            // FakePlayer is set. The "0" in field 2 is only read in TrickShot, so it carries no
            // meaning here.
            if (!CONTROLLER.FakePlayer)
            {
                GameStart("2" + "|" + "Start" + "|" + "0");              
            }
        }
        // Outside a PhotonBolt session the game screen is also switched on here. The one exception
        // is TrickShot with MY_TEAM set to COMPUTER and FakePlayer set, where nothing is switched.
        if (!PhotonBoltScript.isMultiplayer)
        {
            if (!(SelectedGameType == "TrickShot" && CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER && CONTROLLER.FakePlayer))
            {
                obj_LandingPage.SetActive(false);
                obj_BGpanel.SetActive(false);
                obj_GameScreen.SetActive(true);
                this.obj_QuickPlayPanel.SetActive(false);
                this.obj_BlackWhiteSelectionPanel.SetActive(false);
                CONTROLLER.gameMode = this.SelectedGameType;
                this.MainGameController.ResetTheGame();
                CONTROLLER.isInGame = true;
                SetUIForGameScreen(this.SelectedGameType);
            }
        }
    }

    /// <summary>
    /// Records the share-coins page as CurrentPage, so a later GameStart, which hides CurrentPage,
    /// also closes this page.
    /// </summary>
    public void showTheShareCoinPage()
    {
        obj_ShareCoins.SetActive(true);
        CONTROLLER.CurrentPage = obj_ShareCoins;
        this.obj_ShareCoins.GetComponent<ShareCoins>().holder.SetActive(true);
        this.obj_ShareCoins.GetComponent<ShareCoins>().ShowMe();
    }

    //Called when play button click in main menu page should allow to login in google play
    public void signInToGooglePlayService()
    {
        // A player-name label that contains "SIGN" counts as not signed in. When online, that
        // opens the Facebook/Google choice popup and stops here.
        if (googlePlayScript.playerName.text.Contains("SIGN") && instance.checkTheInternet())
        {
            FBGoogleSignInPopUp.SetActive(true);
            return;
        }
        if (instance.checkTheInternet())
        {
            // Signed in and online: offline data is synced first, then the coin update starts, and
            // only then is the sign-out popup shown.
            googlePlayScript.checkAndSyncOfflineData();
            StartCoroutine(instance.UpdateCoinsInServer());

            googlePlayScript.SignoutFn.ShowSignOutPopUp();
            googlePlayScript.updateAftrSignout();
        }
        else
        {
            // With no connection the method only shows a message; no sync and no popup switch take
            // place.
            instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
        }
    }

    public void signInToFacebook()
    {
        // Starts the Facebook login and closes the choice popup immediately, without waiting for
        // the login result.
        fbManager.CallFBLogin();
        FBGoogleSignInPopUp.SetActive(false);
    }

    public void signInToGoogle()
    {
        // Same as the Facebook path, but for Google Play sign-in.
        googlePlayScript.signIn();
        FBGoogleSignInPopUp.SetActive(false);
    }

    //Whenever a new player login in same scene this function will call with player details example: myName & opponenet name (googleplayscript -> advertiseStart)
    //It will be called from MultiplayerScript because admin(user) have to send the message and It is also on ClickedNickName on joinRoom function
    public void receiveTheData(string data)
    {
        // The nickname picker closes and betting opens on every call, even when the message is too
        // short to carry opponent data.
        instance.mpScript.scrollView.gameObject.SetActive(false);
        instance.objNickNamePickerGUI.SetActive(false);
        MultiPlayerScript.instance.ShowTheBetting();
        MultiPlayerScript.instance.Content.SetActive(true);

        // Field layout: [1] name, [2] image URL, [3] XP, [4] striker index, [5] id, [6] sign-in
        // type code, [7] network user id. Fields from 5 onward are optional; a six-field message
        // sets the id but leaves opponentSignedBy from an earlier opponent.
        string[] dataSplit = data.Split('|');
        // Opponent fields need at least five parts and no FakePlayer flag. Shorter messages still
        // reach the texture reset below.
        if (!CONTROLLER.FakePlayer && dataSplit.Length > 4)
        {
            // The upper-cased name is copied to both in-game AI name labels, at indices 0 and 1.
            CONTROLLER.OpponentName = dataSplit[1].ToUpper();
            for (int i = 0; i < 2; i++)
            {
                instance.googlePlayScript.GameScreenAIName[i].text = CONTROLLER.OpponentName;
            }
            this.OpponentplayerName.text = CONTROLLER.OpponentName;

            mpScript.UserXp.text = CONTROLLER.xpValue + " XP";
            mpScript.OppoXpObj.SetActive(true);
            mpScript.OppoXP.text = dataSplit[3] + " XP";

            int opponentStriker;
            // A non-numeric striker field leaves the previous opponent striker unchanged.
            if (int.TryParse(dataSplit[4], out opponentStriker))
            {
                CONTROLLER.currentStrikerMaterialOpponent = opponentStriker; //store striker as int value in CONTROLLER
            }
            // The user's own striker falls back to 1 when no StrikerIndex has been saved.
            if (PlayerPrefs.HasKey("StrikerIndex"))
            {
                CONTROLLER.currentStrikerMaterialUser = PlayerPrefs.GetInt("StrikerIndex", 1);
            }
            else
            {
                CONTROLLER.currentStrikerMaterialUser = 1;
            }
            // Cleared first, so a message without field 5 leaves no id behind from an earlier
            // opponent.
            FriendsListScript.opponentId = null;
            // Friend details are kept only when CONTROLLER reports multiplayer but PhotonBolt does
            // not.
            if (dataSplit.Length > 5 && CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
            {
                FriendsListScript.opponentName = dataSplit[1];
                FriendsListScript.opponentImageUrl = dataSplit[2];
                FriendsListScript.opponentXp = dataSplit[3];
                FriendsListScript.opponentId = dataSplit[5];
                if (dataSplit.Length > 6)
                {
                    FriendsListScript.opponentSignedBy = dataSplit[6];
                }

                if (dataSplit.Length > 7)
                {
                    FriendsListScript.opponentNwUserId = dataSplit[7];
                }
                // The numeric sign-in code is mapped to "gp", "fb" or "cl" by comparing it with
                // the LOGINTYPE values. A null or non-numeric value makes int.Parse throw; the
                // empty catch then keeps the raw string.
                try
                {
                    if (int.Parse(FriendsListScript.opponentSignedBy) == (int)LOGINTYPE.GOOGLE)
                    {
                        FriendsListScript.opponentSignedBy = "gp";
                    }
                    else if (int.Parse(FriendsListScript.opponentSignedBy) == (int)LOGINTYPE.FACEBOOK)
                    {
                        FriendsListScript.opponentSignedBy = "fb";
                    }
                    else if (int.Parse(FriendsListScript.opponentSignedBy) == (int)LOGINTYPE.GUEST)
                    {
                        FriendsListScript.opponentSignedBy = "cl";
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        // While the striker purchase popup is open, the opponent picture is left untouched.
        // Otherwise the default "UP_1" texture is set first, so a slow or failed download still
        // leaves a picture in place.
        if (!BuyStrike.obj_popupPanel.activeSelf)
        {
            CONTROLLER.OpponentTexture = Resources.Load("UP_1") as Texture2D;
            for (int i = 0; i < 2; i++)
            {
                instance.googlePlayScript.GameScreenAITexture[i].mainTexture = CONTROLLER.OpponentTexture;
            }
            // The download starts only when field 2, the URL, is present.
            if (dataSplit.Length > 2)
            {
                this.StartCoroutine(LoadPlayerImage(dataSplit[2]));
            }
        }
    }

    /// <summary>
    /// Starts from a 4x4 ARGB32 texture, which LoadImageIntoTexture resizes to the downloaded
    /// image. On any download error nothing changes and the default texture set by receiveTheData
    /// stays.
    /// </summary>
    public IEnumerator LoadPlayerImage (string url)
    {
        Texture2D ProfilePic2D;
        ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                www.LoadImageIntoTexture(ProfilePic2D);
                OpponentProfileTexture.mainTexture = ProfilePic2D;
                CONTROLLER.OpponentTexture = ProfilePic2D;
                for (int i = 0; i < 2; i++)
                {
                    // The popup is checked again here because the download can finish after the
                    // striker purchase popup has opened.
                    if (!BuyStrike.obj_popupPanel.activeSelf)
                    {
                        instance.googlePlayScript.GameScreenAITexture[i].mainTexture = CONTROLLER.OpponentTexture;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks the user's striker index and the sprite for the hit bar from up to three sources in
    /// turn, each later one overriding the earlier. The saved StrikerIndex applies when DragHit is
    /// 1, then the temporary index from the rewarded video, then a matching offer entry. For
    /// example, saved 2 and rewarded 5 end as 5.
    /// </summary>
    public void SetTheStrikerHitBar()
    {
        if (CONTROLLER.DragHit == 1)
        {
            // Defaults to 1 when nothing has been saved.
            var StrikerIndex = 1;
            if (PlayerPrefs.HasKey("StrikerIndex"))
            {
                StrikerIndex = PlayerPrefs.GetInt("StrikerIndex");
                CONTROLLER.currentStrikerMaterialUser = StrikerIndex;
            }
            else
            {
                StrikerIndex = 1;
                CONTROLLER.currentStrikerMaterialUser = 1;
            }
            CONTROLLER.currentStrikerMaterialUser = StrikerIndex;
            // The sprite name is the index as text, so index 2 selects sprite "2".
            settingScript.ScrollHit.spriteName = StrikerIndex.ToString();
            Debug.Log("===================xxxxxxxxxxx=====" + CONTROLLER.currentStrikerMaterialUser);
        }
        if (CONTROLLER.isFromStrikerUnlockREwardedVideo)
        {
            CONTROLLER.currentStrikerMaterialUser = CONTROLLER.temporaryStrikerIndex;
            settingScript.ScrollHit.spriteName = CONTROLLER.temporaryStrikerIndex.ToString();
        }

        if (instance.googlePlayScript.offerStrikerUnlockIndex != null)
        {
            // Entry 0 of the offer list is skipped. A non-numeric entry in the list makes
            // int.Parse throw.
            for (int k = 0; k < instance.googlePlayScript.offerStrikerUnlockIndex.Length; k++)
            {
                if (k != 0 && BuyStrike.selectedStrikerTemp == int.Parse(instance.googlePlayScript.offerStrikerUnlockIndex[k]))
                {
                    CONTROLLER.currentStrikerMaterialUser = BuyStrike.selectedStrikerTemp;
                    settingScript.ScrollHit.spriteName = CONTROLLER.temporaryStrikerIndex.ToString();
                }
            }

        }
    }

    public void forTest1()
    {
        // Reapplies the game-screen layout for the current CONTROLLER.gameMode.
        SetUIForGameScreen(CONTROLLER.gameMode);
    }

    //when we press the back button(mp) reset the tournament score
    public void resetTheTournament()
    {
        // Deletes the saved multiplayer tournament keys. Then, for each of the 8 tournament slots,
        // it blanks the points in the result, pause and game-screen views and sets every cell
        // background to RGB 63,67,79.
        for (int i = 0; i < 8; i++)
        {

            PlayerPrefs.DeleteKey("TournamentBoardNoMulti");
            PlayerPrefs.DeleteKey("TournamentUserPtMulti");
            PlayerPrefs.DeleteKey("TournamentAIPtMulti");
            PlayerPrefs.DeleteKey("UserBoardMulti");
            PlayerPrefs.DeleteKey("AIBoardMulti");
            instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentPoints[i].text = string.Empty;
            instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentPointsPause[i].text = string.Empty;
            instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentPoints[i].text = string.Empty;
            instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentPointsPause[i].text = string.Empty;

            instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentGameScreen[i].text = string.Empty;
            instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentGameScreen[i].text = string.Empty;

            instance.MainGameController.ResultScreenScript.tournamentScript.AICurrentBG[i].color = new Color32(63, 67, 79, 255);
            instance.MainGameController.ResultScreenScript.tournamentScript.AICurrentBGPause[i].color = new Color32(63, 67, 79, 255);
            instance.MainGameController.ResultScreenScript.tournamentScript.UserCurrentBG[i].color = new Color32(63, 67, 79, 255);
            instance.MainGameController.ResultScreenScript.tournamentScript.UserCurrentBGPause[i].color = new Color32(63, 67, 79, 255);
        }
            
            // The four totals are not indexed per slot, so they are cleared once, after the loop.
            instance.MainGameController.ResultScreenScript.tournamentScript.UserTotal.text = string.Empty;
            instance.MainGameController.ResultScreenScript.tournamentScript.AITotal.text = string.Empty;
            instance.MainGameController.ResultScreenScript.tournamentScript.UserTotalpause.text = string.Empty;
            instance.MainGameController.ResultScreenScript.tournamentScript.AITotalpause.text = string.Empty;


        // Restores the result title, hides the OK button and clears isResultAppeared on the
        // tournament script.
        MainGameController.ResultScreenScript.tournamentScript.ResultTitle.text = "TOURNAMENT";
        MainGameController.ResultScreenScript.okbtn.SetActive(false);
        Debug.Log("checkandActivateOkBtn==20");

        Debug.LogFormat("bugFix===km21");
        MainGameController.ResultScreenScript.tournamentScript.isResultAppeared = false;
    }

    public void GameStart(string data)
    {
        // Play-again path: the bet is taken before the new match starts. For example, coinsValue
        // "500" with BETAMOUNT 100 becomes "400"; it is saved to PlayerPrefs and read back.
        // int.Parse throws if coinsValue does not hold a whole number.
        if (isPlayagain)
        {
            this.coutTemp = this.coutTemp + 1;
            this.HomeScreenResetVariables();
            CONTROLLER.coinsValue = ((int.Parse(CONTROLLER.coinsValue) - CONTROLLER.BETAMOUNT).ToString());

            // offlineSpendCoins receives the same bet amount, alongside the direct deduction
            // above.
            instance.offlineSpendCoins(CONTROLLER.BETAMOUNT);

            PlayerPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
            UpdatePoints();
            CONTROLLER.coinsValue = PlayerPrefs.GetString("coinsValue");

            // A multiplayer tournament replay also wipes the saved tournament state and the board.
            if (CONTROLLER.isMultiPlayer && CONTROLLER.gameMode == "Tournament")
            {
                resetTheTournament();
            }
        }
        string[] dataSplit;
        dataSplit = data.Split('|');

        // In multiplayer TrickShot, field 2 replaces trickRandomval when it is numeric. Otherwise
        // the value rolled locally in mpFreeStyleToss stays. Both best-score labels restart at
        // "0".
        if (CONTROLLER.gameMode == "TrickShot" && CONTROLLER.isMultiPlayer)
        {
            int receivedTrickVal;
            if (dataSplit.Length > 2 && int.TryParse(dataSplit[2], out receivedTrickVal))
            {
                trickRandomval = receivedTrickVal;
            }

            MainGameController.TrickShotScript.Aibest.text = "0";
            MainGameController.TrickShotScript.UserBest.text = "0";
        }

        // Only a message whose field 1 contains "Start" switches to the game screen. Coin colours
        // follow SelectedCoin: "Black" gives the user BLACK and the AI WHITE; any other value
        // gives the reverse.
        if (dataSplit.Length > 1 && dataSplit[1].Contains("Start"))
        {
            if (this.SelectedCoin.Contains("Black"))
            {
                CONTROLLER.USERCOIN = CONTROLLER.BLACK;
                CONTROLLER.AICOIN = CONTROLLER.WHITE;
            } else {
                CONTROLLER.USERCOIN = CONTROLLER.WHITE;
                CONTROLLER.AICOIN = CONTROLLER.BLACK;
            }

            // The current page is hidden before CurrentPage is replaced, so whichever page was
            // open, such as the share-coins page, closes.
            CONTROLLER.CurrentPage.SetActive(false);
            CONTROLLER.CurrentPage = obj_GameScreen;
            obj_LandingPage.SetActive(false);
            obj_BGpanel.SetActive(false);

            obj_LossResultScreen.SetActive(false);
            obj_GameScreen.SetActive(true);
            CONTROLLER.CurrentPage = obj_GameScreen;
            this.obj_QuickPlayPanel.SetActive(false);
            this.obj_BlackWhiteSelectionPanel.SetActive(false);
            this.obj_MultiPlayerSelection.SetActive(false);
            mpScript.obj_TossDeclarationPage.SetActive(false);
            // ResetTheGame runs before isInGame is set and before the layout is applied for the
            // mode.
            this.MainGameController.ResetTheGame();
            CONTROLLER.isInGame = true;
            SetUIForGameScreen(CONTROLLER.gameMode);

            obj_Result.SetActive(false);
        }

        // A multiplayer tournament board is blanked on every start, not only on play again. Unlike
        // resetTheTournament, this leaves the saved keys and the title untouched.
        if (CONTROLLER.isMultiPlayer && CONTROLLER.gameMode == "Tournament")
        {
            for (int i = 0; i < 8; i++)
            {

                instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentPoints[i].text = string.Empty;
                instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentPointsPause[i].text = string.Empty;
                instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentPoints[i].text = string.Empty;
                instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentPointsPause[i].text = string.Empty;

                instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentGameScreen[i].text = string.Empty;
                instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentGameScreen[i].text = string.Empty;

                instance.MainGameController.ResultScreenScript.tournamentScript.AICurrentBG[i].color = new Color32(63, 67, 79, 255);
                instance.MainGameController.ResultScreenScript.tournamentScript.AICurrentBGPause[i].color = new Color32(63, 67, 79, 255);
                instance.MainGameController.ResultScreenScript.tournamentScript.UserCurrentBG[i].color = new Color32(63, 67, 79, 255);
                instance.MainGameController.ResultScreenScript.tournamentScript.UserCurrentBGPause[i].color = new Color32(63, 67, 79, 255);
            }

            instance.MainGameController.ResultScreenScript.tournamentScript.UserTotal.text = string.Empty;
            instance.MainGameController.ResultScreenScript.tournamentScript.AITotal.text = string.Empty;
            instance.MainGameController.ResultScreenScript.tournamentScript.UserTotalpause.text = string.Empty;
            instance.MainGameController.ResultScreenScript.tournamentScript.AITotalpause.text = string.Empty;
        }
        // Coins are pushed to the server at the end of every call, including calls without
        // "Start".
        this.StartCoroutine(instance.UpdateCoinsInServer());
    }

    public void receiveTheCoinSelection(string data)
    {
        // Once tossres is set, later coin-selection messages are ignored.
        if (!tossres)
        {
            PleaseWait.SetActive(false);
            LossScreenBlackCoin.SetActive(false);
            LossScreenWhiteCoin.SetActive(false);
            LossScreenText.text = string.Empty;
            string[] dataSplit = data.Split('|');
            // A message with fewer than two fields returns after the loss-screen coins and text
            // have already been cleared.
            if (dataSplit.Length < 2)
            {
                return;
            }

            // A field 1 containing "Black", as in "1|Black", sets MY_TEAM to COMPUTER and gives
            // the user black. Any other text, as in "1|White", sets MY_TEAM to USER and gives the
            // user white.
            if (dataSplit[1].Contains("Black"))
            {
                LossScreenBlackCoin.SetActive(true);
                LossScreenText.text = "BLACK";
                SelectedCoin = "Black";
                CONTROLLER.MY_TEAM = CONTROLLER.COMPUTER;
                CONTROLLER.YOUR_TEAM = CONTROLLER.USER;

                //Assign User type from selectedCoin
                CONTROLLER.USERCOIN = CONTROLLER.BLACK;
                CONTROLLER.AICOIN = CONTROLLER.WHITE;
            }
            else
            {
                LossScreenWhiteCoin.SetActive(true);
                LossScreenText.text = "WHITE";
                SelectedCoin = "White";

                CONTROLLER.MY_TEAM = CONTROLLER.USER;
                CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;

                //Assign User type from selectedCoin
                CONTROLLER.USERCOIN = CONTROLLER.WHITE;
                CONTROLLER.AICOIN = CONTROLLER.BLACK;
            }
        }
    }

    //Called from Multiplayerscript script when  move the pointer.it  should pass the cooridnate of the pointer to another player for that we use this function
    public void gamePlay(string data)
    {
        // Sets dataPass on the game controller before handing it the raw pointer message.
        MainGameController.dataPass = true;
        MainGameController.playThePassVal(data);
    }

    //Called from Multiplayer script on multiplayer speed level mode.
    public void CheckCoins(string data)
    {
        // Passes the message on to CheckTheCoins without parsing it.
        MainGameController.CheckTheCoins(data);
    }

    public void resumeTheMultiplayerGame(string data)
    {
        // Passes the resume message on to the game controller unchanged.
        MainGameController.resumeTheMultiplayerGame(data);
    }

    //Called from Multiplayer script on multiplayer speed level mode.
    public void CheckCoinsStatus(string data)
    {
    }

    //Called from Multiplayerscript script when we move the striker (left or right) it  should pass the x cooridnate of the striker to   another player for their side also  striker should move
    public void StrikerPos(string data)
    {
        // Passes the striker-position message on to UpdateTheStriker unchanged.
        MainGameController.UpdateTheStriker(data);
    }
    //Called from Multiplayerscript script when we change the angle before flicking
    public void AnglePos(string data)
    {
    }
    //Called from Multiplayerscript script when we change the angle before flicking
    public void SettingInitialAngle(string data)
    {
        // Passes the initial-angle message on to SettingInitialAngleInBoard unchanged.
        MainGameController.SettingInitialAngleInBoard(data);
    }

    public void UpdatePts(string data)
    {
        string[] dataSplit = data.Split('|');
        // Needs five fields; shorter messages leave all four labels as they were.
        if (dataSplit.Length < 5)
        {
            return;
        }
        // Mapping: field 1 is AI points, field 2 user points, field 3 AI pocketed, field 4 user
        // pocketed. For example, "x|12|8|3|2" gives AI 12, user 8, AI pocketed 3 and user pocketed
        // 2.
        UserPoints.text = dataSplit[2];
        AIPoints.text = dataSplit[1];
        NoOfUserPocketedCoins.text = dataSplit[4];
        NoOfAIPocketedCoins.text = dataSplit[3];
    }

    //When cliking the trick level selection grid item
    public void TrickListItemClicked(int index)
    {
        // The level label shows the raw index, such as "LEVEL 4", and then that level is loaded.
        MainGameController.TrickShotScript.Level.text = "LEVEL " + index;
        MainGameController.TrickhotUI.loadTheLevel(index);
    }

    //When cliking the Chat Message ListItem
    public void chatListItemClicked(int index)
    {
        // Puts the preset message at this index into the send label and sends it through
        // sendTheChatMsgBtn. The chat panel hides one second later.
        MainGameController.labelSendMsg.text = CONTROLLER.msgString[index];
        sendTheChatMsgBtn();
        Invoke("hidetheMainChatPanel", 1);
    }

    public void hidetheMainChatPanel()
    {
        MainGameController.hideTheChatPanel();
    }

    public void chatListItemClickedEmoticons(int index)
    {
        // The list index is shifted up by one before sending, so position 4 is sent as "99|5". The
        // receiver then shows "emotion_5". It is sent only in multiplayer and not for FakePlayer,
        // but the panel hides after one second in every case.
        if (!CONTROLLER.FakePlayer)
        {
            index = index + 1;
            if (CONTROLLER.isMultiPlayer)
            {
                googlePlayScript.sendMsg("99" + "|" + index, false);
            }
        }
        Invoke("hidetheMainChatPanel", 1);
    }

    public void sendTheChatMsgBtn()
    {

        // Label text that is only whitespace is neither sent nor cleared. Other text is cleared
        // even when FakePlayer stops it from being sent.
        if (MainGameController.labelSendMsg.text.Trim().Length > 0)
        {
            if (!CONTROLLER.FakePlayer)
            {
                // Filtered text goes out with type "0"; typed in-game chat below goes out with
                // type "2".
                MainGameController.labelSendMsg.text = FilterLibrary.FilterText(MainGameController.labelSendMsg.text);
                googlePlayScript.sendTheChatMsg("0" + "|" + MainGameController.labelSendMsg.text.Trim());
            }
            MainGameController.labelSendMsg.text = string.Empty;
        }
        
        // Runs separately from the label send above, so one call can send both messages. The flag
        // is reset before sending, so each typed message goes out once.
        if (InGameChat.instance.fromUserChat)
        {
            InGameChat.instance.fromUserChat = false;
            string filtertext = FilterLibrary.FilterText(InGameChat.instance.userInputText.text);
            googlePlayScript.sendTheChatMsg("2" + "|" + filtertext);
            InGameChat.instance.userInputText.text = string.Empty;
        }

    }

    public void Hidechatbox()
    {
        // Same as hidetheMainChatPanel; it hides the outgoing chat panel on the controller.
        MainGameController.hideTheChatPanel();
    }

    public void showTheChatMsg(string msg)
    {
        MainGameController.chatIncomingEmoticons.SetActive(false);
        // Shows field 1 of the message. A message with fewer than two fields is dropped after any
        // emoticon shown has been hidden.
        string[] dataSplit = msg.Split('|');
        if (dataSplit.Length < 2)
        {
            return;
        }
        msg = dataSplit[1];
        MainGameController.objChatIncomeMsgPanel.SetActive(true);
        MainGameController.labelIncomMsg.text = msg;
        // tempFlag counts the displays since the last hide, and only the first one schedules a
        // hide. For example, two messages within five seconds raise it to 2; the first
        // hideTheChatMsg lowers it to 1, sets it to 1 again and waits another five seconds before
        // hiding.
        if (tempFlag == 0)
        {
            Invoke("hideTheChatMsg", 5f);
        }
        tempFlag++;
    }

    public void showTheInGameChatAlert(string msg)
    {
        MainGameController.chatIncomingEmoticons.SetActive(false);
        // An absent "chat" key or a value of 1 shows the message. Any other saved value clears and
        // hides the panel, but tempFlag is still counted.
        if (PlayerPrefs.HasKey("chat"))
        {
            var chatSetting = PlayerPrefs.GetInt("chat");
            if (chatSetting == 1) {
                MainGameController.labelIncomMsg.text = msg;
                MainGameController.objChatIncomeMsgPanel.SetActive(true);
            }
            else
            {
                MainGameController.labelIncomMsg.text = string.Empty;
                MainGameController.objChatIncomeMsgPanel.SetActive(false);
            }

        }
        else
        {
            MainGameController.labelIncomMsg.text = msg;
            MainGameController.objChatIncomeMsgPanel.SetActive(true);
        }

        if (tempFlag == 0)
        {
            Invoke("hideTheChatMsg", 5f);
        }
        tempFlag++;
    }


    public void showTheChatMsgEmoticons(string msg)
    {
        string[] dataSplit = msg.Split('|');
        int emoticonIndex;
        // Emoticon ids 3, 8, 14 and 24, non-numeric values and messages without field 1 are
        // ignored completely, including the tempFlag count. Emoticons hide after three seconds
        // instead of five.
        if (dataSplit.Length > 1 && int.TryParse(dataSplit[1], out emoticonIndex) && emoticonIndex != 3 && emoticonIndex != 8 && emoticonIndex != 14 && emoticonIndex != 24)
        {
            MainGameController.objChatIncomeMsgPanel.SetActive(false);
            MainGameController.chatIncomingEmoticons.SetActive(true);

            MainGameController.chatEmoticonsSprite.spriteName = "emotion_" + emoticonIndex;
            if (tempFlag == 0)
            {
                Invoke("hideTheChatMsg", 3f);
            }
            tempFlag++;
        }

    }



    public void showTheChatMsgForFake(string msg)
    {
        MainGameController.chatIncomingEmoticons.SetActive(false);
        MainGameController.objChatIncomeMsgPanel.SetActive(true);
        // For FakePlayer, the message is an index into CONTROLLER.msgString; int.Parse throws if
        // it is not numeric.
        MainGameController.labelIncomMsg.text = CONTROLLER.msgString[int.Parse(msg)];
        if (tempFlag == 0)
        {
            Invoke("hideTheChatMsg", 5f);
        }
        tempFlag++;
    }

    public void showTheChatMsgEmoticonsForFake(string msg)
    {
        MainGameController.objChatIncomeMsgPanel.SetActive(false);
        MainGameController.chatIncomingEmoticons.SetActive(true);

        // The FakePlayer emoticon path has no excluded ids and uses the number directly in the
        // sprite name.
        MainGameController.chatEmoticonsSprite.spriteName = "emotion_" + int.Parse(msg);

        if (tempFlag == 0)
        {
            Invoke("hideTheChatMsg", 3f);
        }
        tempFlag++;
    }

    public void hideTheChatMsg()
    {
        // Only the call that brings the count to zero hides both panels. Any other count is set
        // back to 1 and checked again in five seconds, so the panel stays up while new messages
        // keep arriving.
        tempFlag--;
        if (tempFlag == 0)
        {
            MainGameController.objChatIncomeMsgPanel.SetActive(false);
            MainGameController.chatIncomingEmoticons.SetActive(false);
        }
        else
        {
            tempFlag = 1;
            Invoke("hideTheChatMsg", 5f);
        }
    }

    public IEnumerator AiFakeList()
    {
        string friendName = "";
        string friendPhoto = "";
        string friendXP = "";
        // Runs only when signed in. Otherwise the stored list and the PlayerPrefs entries stay as
        // they were.
        if (GoogleRealTime.isSigned)
        {
            WWWForm requestForm = new WWWForm();
            requestForm.AddField("action", "AIList");
            WWW _download = new WWW("https://game-api.example/minigame/unity/unity.php", requestForm);
            yield return _download;
            if (string.IsNullOrEmpty(_download.error))
            {
                JSONNode node = JSON.Parse(_download.text);
                string status = node["AIList"]["status"];
                if (status.Equals("1"))
                {
                    // fakePlayerNumber is set to the count of entries returned, while the name and
                    // XP lists are appended to, not replaced, so repeated runs add duplicates.
                    int friendCount = node["AIList"]["list"].Count;
                    CONTROLLER.fakePlayerNumber = friendCount;
                    for (int i = 0; i < friendCount; i++)
                    {
                        // Each field is joined with a trailing '|', so two players give, for
                        // example, "a|b|". Splitting that on '|' yields a last empty element.
                        friendPhoto += (string)node["AIList"]["list"][i]["player_pic"] + "|";
                        friendXP += (string)node["AIList"]["list"][i]["player_xp"] + "|";
                        friendName += (string)node["AIList"]["list"][i]["player_name"] + "|";

                        CONTROLLER.FakePlayerName.Add((string)node["AIList"]["list"][i]["player_name"]);
                        CONTROLLER.FakePlayerXP.Add((string)node["AIList"]["list"][i]["player_xp"]);
                    }

                    // Whichever branch runs, the same three strings are saved. The mismatch branch
                    // deletes the name and photo keys first.
                    if (PlayerPrefs.HasKey("FakePlayerName"))
                    {
                        string tempPLayerName = PlayerPrefs.GetString("FakePlayerName");
                        if (tempPLayerName.Equals(friendName))
                        {
                            PlayerPrefs.SetString("FakePlayerName", friendName);
                            PlayerPrefs.SetString("FakePlayerPhotoUrl", friendPhoto);
                            PlayerPrefs.SetString("FakePlayerxp", friendXP);
                        }
                        else
                        {
                            PlayerPrefs.DeleteKey("FakePlayerName");
                            PlayerPrefs.DeleteKey("FakePlayerPhotoUrl");
                            PlayerPrefs.SetString("FakePlayerName", friendName);
                            PlayerPrefs.SetString("FakePlayerPhotoUrl", friendPhoto);
                            PlayerPrefs.SetString("FakePlayerxp", friendXP);
                        }

                    }
                    else
                    {
                        PlayerPrefs.SetString("FakePlayerName", friendName);
                        PlayerPrefs.SetString("FakePlayerPhotoUrl", friendPhoto);
                        PlayerPrefs.SetString("FakePlayerxp", friendXP);
                    }
                }
            }
        }
    }

    public IEnumerator UpdateCoinsInServerOld()
    {
        // Coins and XP are copied to PlayerPrefs only when a saved coin value already exists.
        if (PlayerPrefs.HasKey("coinsValue"))
        {
            PlayerPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
            CONTROLLER.coinsValue = PlayerPrefs.GetString("coinsValue");
            PlayerPrefs.SetString("xpValue", CONTROLLER.xpValue);
        }
        // countval increases on every call, signed in or not.
        countval++;

        // When signed in, the leaderboard score is submitted, then coins and XP are posted as a
        // "PointsUpdate" form. The response status is read, but no step depends on it.
        if (GoogleRealTime.isSigned && PlayerPrefs.HasKey("coinsValue"))
        {
            googlePlayScript.submitTheScore();

            WWWForm requestForm = new WWWForm();
            requestForm.AddField("action", "PointsUpdate");
            requestForm.AddField("uid", CONTROLLER.profileUserID);
            requestForm.AddField("coins", CONTROLLER.coinsValue);
            requestForm.AddField("xp", CONTROLLER.xpValue);

            WWW _download = new WWW("https://game-api.example/minigame/unity/unity.php", requestForm);
            yield return _download;

            if (string.IsNullOrEmpty(_download.error))
            {
                JSONNode node = JSON.Parse(_download.text);
                string status = node["PointsUpdate"]["status"];
                if (status.Equals("1"))
                {
                }
            }
        }
    }

    public void updateStorePurchase(float coin, string productId, string orderId,
        String packageName, long purchaseTime, String purchaseState,
        String purchaseToken, String signature, string FullJson)
    {
        // Starts the purchase coroutine with every receipt field unchanged; nothing is awaited
        // here.
        StartCoroutine(instance.UpdateCoinsInServerWithoutSignIn(coin, productId,
             orderId,
       packageName,
       purchaseTime,
       purchaseState, purchaseToken, signature,
       FullJson));
    }

    public IEnumerator UpdateCoinsInServerWithoutSignIn(float coin, string productId, string orderId,
        String packageName, long purchaseTime, String purchaseState, String purchaseToken, String signature,
        string fulljson)
    {
        Debug.Log("SuccessfullPurchase====kmkmkmkmmmm===");
        if(!GoogleRealTime.isSigned)
        {
            // A user id of "-1" is sent when not signed in, overwriting any earlier value.
            CONTROLLER.solviraUserID = "-1";
        }
        // The key is 1 to 9, since Range excludes 10. It is sent as key_coins next to enc_coins,
        // which is made from the coin amount with that key.
        int encryprKey = UnityEngine.Random.Range(1, 10);
        string store = "GooglePlay";
        Debug.Log("SuccessfullPurchase====kmkmkmkmmmm===2");


        _jsonData jsondata = new _jsonData();
        jsondata.action = "InApp";
        jsondata.user_id = CONTROLLER.solviraUserID;
        jsondata.device_id = CONTROLLER.DeviceID;
        jsondata.bv = "50";
        jsondata.platform = CONTROLLER.TargetPlatform;
        jsondata.product_id = productId;
        jsondata.coins = coin.ToString();
        jsondata.enc_coins = Encryption.encryptPointsSystem((long)coin, encryprKey);
        jsondata.key_coins = encryprKey.ToString();

        _purchasedDetails P_details = new _purchasedDetails();
        P_details.store = store;
        P_details.TransactionID = orderId;

        _payload payload = new _payload();
        payload.signature = signature;
        // The receipt text is parsed into jsonFullData, so ToJson writes it as a nested object
        // rather than a quoted string.
        payload.json = JsonUtility.FromJson<jsonFullData>(fulljson);


        P_details.Payload = payload;
        jsondata.purchase_details = P_details;

        Dictionary<string, string> headers = new Dictionary<string, string>();

        Debug.Log("SuccessfullPurchase====kmkmkmkmmmm===3");
        headers.Add("Content-Type", "application/json");

        // ASCII encoding turns any non-ASCII character in the JSON into '?'.
        byte[] pData = Encoding.ASCII.GetBytes(JsonUtility.ToJson(jsondata).ToCharArray());

        WWW download = new WWW("https://game-api.example/minigame/unity/unity.php", pData, headers);
        yield return download;
        
        // A transport error is only logged; no popup appears and no coins are added.
        if (!string.IsNullOrEmpty(download.error))
        {
            Debug.Log("JJJJJJJJJJ======ERROR"+download.error);
        }
        else
        {
            JSONNode node = JSON.Parse(download.text);
            // Only status 1 credits the coins. For example, coinsValue "400" with coins "100"
            // becomes "500", and success is shown; any other status shows the failure popup.
            int status = node["InApp"]["status"].AsInt;
            if (status == 1)
            {
                Debug.Log("JJJJJJJJJJ======Succesess1" + CONTROLLER.coinsValue);
                CONTROLLER.coinsValue = ((string.Empty) + (int.Parse(CONTROLLER.coinsValue) + int.Parse(jsondata.coins)));
                Debug.Log("JJJJJJJJJJ======Succesess2" + CONTROLLER.coinsValue);

                instance.obj_PopUp.ShowThePopup("Purchase successfully done.", 0);
            }
            else
            {
                instance.obj_PopUp.ShowThePopup("Purchase  failed.", 0);
            }
            Debug.Log("JJJJJJJJJJ======Succesess");
        }
    }

}
