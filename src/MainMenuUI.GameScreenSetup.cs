/*
 * Sets up the shared game screen for a match. SetUIForGameScreen first clears scores, coin
 * indicators, rejoin flags, pause widgets and result prompts. It then lays out the anchors and
 * screen rotation, either for the face-to-face pass-and-play layout or for the normal one. The
 * GameType string decides which coin indicators and mode widgets turn on and which
 * homePagegameMode value is stored. The later panel selection and start analytics read that value
 * together with the CONTROLLER flags, so those steps must stay after the mode switch. Most state
 * lives in static CONTROLLER fields and in MainGameController, TrickShotScript and
 * googlePlayScript, which other game code also uses.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour
{
    /// <summary>
    /// GameType is matched with Contains rather than equality. The branches are tried in the order
    /// BlackWhite, FreeStyle, Timer, Tournament, TrickShot, so a string that contains two of these
    /// words takes the first one. A string that matches none keeps the indicators hidden and leaves
    /// homePagegameMode unchanged. SelectedCoin, isFrommpassandPlay, passAndPlayMode and the
    /// CONTROLLER mode flags are read throughout, so they must already hold this match's values
    /// when the method is called.
    /// </summary>
    public void SetUIForGameScreen(string GameType)
    {
        // Per-match flags in MainGameController are reset first, so values left by an earlier call
        // do not carry into this match.
        MainGameController.greedyAdRefresh = 0;
        MainGameController.opponentGettingChance = false;
        // gameMode is compared exactly and case-sensitively. readyToRejoinUpdate ends up true only
        // for "TrickShot" and false for every other mode.
        if (CONTROLLER.gameMode == "TrickShot")
            CONTROLLER.readyToRejoinUpdate = true;
        else
            CONTROLLER.readyToRejoinUpdate = false;

        // Clearing ShowreultOnce lets the result screen's once-only step run again for this match.
        MainGameController.ResultScreenScript.ShowreultOnce = false;
        // Every coin indicator, including the red timer coin, starts hidden. The GameType switch
        // below turns on only the pair that belongs to the chosen mode and coin colour.
        UserWhiteCoin.SetActive(false);
        UserBlackCoin.SetActive(false);
        UserRedCoin.SetActive(false);
        AIWhiteCoin.SetActive(false);
        AIBlackCoin.SetActive(false);
        AIRedCoin.SetActive(false);
        UserTimerRedCoin.SetActive(false);

        // Scores are stored as label text, so they are reset to the string "0". The TrickShot
        // rejoin string built below copies two of these labels, which therefore read "0" at match
        // start.
        UserPoints.text = "0";
        AIPoints.text = "0";
        UserPointsPassAndplay.text = "0";
        UserPointsPassAndplaySide.text = "0";
        AIPointsPassAndPlay.text = "0";
        AIPointsPassAndPlaySide.text = "0";
 
        // The toss-won screen and the decline flag are cleared. The rejoin counters are also
        // reset, so a new match does not start in a rejoin state.
        Obj_TossWonScreen.SetActive(false);
        instance.isDeclined = false;
        CONTROLLER.isRejoin = 0;
        playerRejoinCheckIfInternetOn = false;
        timeTaken = 0;

        // pageStatus "INGAME" marks the screen as in play for any code that checks this page
        // status.
        CONTROLLER.pageStatus = "INGAME";
        googlePlayScript.InGameChallengeLoader.SetActive(false);

        // Jitbar is put back to zero rotation and its default offset. The face-to-face branch
        // below may move it to another side and offset.
        MainGameController.Jitbar.transform.localEulerAngles = new Vector3(0,0,0);
        MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-61,23 );
        // Player-two UI and the VS badge appear whenever there is an opponent (fake, online or
        // pass-and-play). Solo Timer and TrickShot matches hide them, and every other solo mode
        // shows them. For example, gameMode "Timer" with FakePlayer true still shows them, because
        // the first test wins.
        if (CONTROLLER.FakePlayer || CONTROLLER.isMultiPlayer || isFrommpassandPlay)
        {
            passandUiPlayer2.SetActive(true);
            passandPlayVS.SetActive(true);
          
        }
        else if (CONTROLLER.gameMode=="Timer" || CONTROLLER.gameMode=="TrickShot")
        {
            passandUiPlayer2.SetActive(false);
            passandPlayVS.SetActive(false);
        }
        else
        {
            passandUiPlayer2.SetActive(true);
            passandPlayVS.SetActive(true);
        }
        // DragHit 1 selects the slider style: the hit button is hidden, the "bar"/"roller" sprites
        // are used and SetTheStrikerHitBar places the bar. Any other value shows HitBtn and uses
        // the "fillbox" sprites together with the "hit" sprite.
        if (CONTROLLER.DragHit == 1)
        {
            settingScript.HitBtn.SetActive(false);
            settingScript.ScrollBG.spriteName = "bar";
            settingScript.ScrollFore.spriteName = "roller";
            SetTheStrikerHitBar();
        }
        else
        {
            settingScript.HitBtn.SetActive(true);
            settingScript.ScrollBG.spriteName = "fillbox";
            settingScript.ScrollFore.spriteName = "fillboxin";
            settingScript.ScrollHit.spriteName = "hit";
        }

        // Applies the last chosen board to the gameplay scene before the rest of the layout is
        // set.
        boardSelectionScript.setTheLastBoardInGamePlay();

        // Matches with an opponent reset the toss bet to 0. When the native object exists they
        // also request a wake lock through it. Both happen only if obj_GameScreen is already
        // active at this point.
        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            if (obj_GameScreen.activeSelf)
            {
                mpScript.tosscript.betamt = 0;
                if (objNative != null)
                    objNative.Call("acquireTheWakeLock");
            }
        }
        // A sleepTimeout of -1 equals Unity's SleepTimeout.NeverSleep, so the device screen stays
        // awake during online matches.
        if (CONTROLLER.isMultiPlayer)
            Screen.sleepTimeout = -1;

        // The integer overload of Random.Range excludes its upper bound. The fake opponent's
        // message therefore arrives after 4 to 8 whole seconds.
        if (CONTROLLER.FakePlayer)
            Invoke("fakeMsgForFakePlayer", Random.Range(4, 9));
        // This runs for online matches that are not on the local multiplayer path. The stored
        // disconnect reason, match status, coin positions, points, match state and timer are all
        // set to "-1", so no state from a previous room carries over.
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
        {
            instance.googlePlayScript.disconnectedReason = "-1";
            instance.googlePlayScript.timerOn = false;
            instance.SetMatchStatusAndDisconnect(-1);
            instance.SetCoinPositionInRoom("-1");
            instance.SetPointsInRoom("-1");
            instance.SetMatchState("-1");
            instance.SetTImerValue("-1");
        }
        // For local multiplayer the flag is set so that the result screen knows it came from a
        // local multiplayer match.
        if (CONTROLLER.isMultiPlayer &&PhotonBoltScript.isMultiplayer)
        {
            CONTROLLER.IsFromlocalmultiResultScreen=true;
        }
        // The pause panel, hit bar and chat toggle start hidden whatever the mode.
        GamePauseObj.SetActive(false);
        hitBarWidget.SetActive(false);
        instance.MainGameController.chatToggle.SetActive(false);

        // Matches with an opponent or challenge-a-friend show chat, use the "home_mp" pause icon,
        // start the UpdateCoinsInServer coroutine and zero both trick-shot scores and labels.
        if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF || CONTROLLER.FakePlayer)
        {
            ChatBtn.SetActive(true);
            MainGameController.pauseBGIcon.spriteName = "home_mp";
            StartCoroutine(instance.UpdateCoinsInServer());
            MainGameController.TrickShotScript.Aibest.text = "0";
            MainGameController.TrickShotScript.UserBest.text = "0";
            instance.MainGameController.TrickShotScript.UserBest.text = "0";
            instance.MainGameController.TrickShotScript.Aibest.text = "0";
            instance.MainGameController.TrickShotScript.UserPoints = 0;
            instance.MainGameController.TrickShotScript.AiPoints = 0;
            // greedyBoardAd[1] is always upright. greedyBoardAd[0] is turned 180 degrees on z only
            // when MY_TEAM differs from USER.
            if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
            {
                MainGameController.greedyBoardAd[0].transform.eulerAngles = new Vector3(0, 180, 0);
                MainGameController.greedyBoardAd[1].transform.eulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                MainGameController.greedyBoardAd[0].transform.eulerAngles = new Vector3(0, 180, 180);
                MainGameController.greedyBoardAd[1].transform.eulerAngles = new Vector3(0, 180, 0);
            }
        }
        else
        {
            
            // Solo path: chat is hidden, the plain pause icon is used and firsthitPower is set.
            // Any leftover game client connection is closed for good.
            ChatBtn.SetActive(false);
            MainGameController.pauseBGIcon.spriteName = "PAUSE";
           
            MainGameController.firsthitPower = true;
            if (GameClientInstance != null)
                GameClientInstance.permanentlyDisonnect();
            // The achievement and result strings are reset to "0" only while the result screen is
            // hidden. If it is still open, the values it shows are kept.
            if (!instance.obj_Result.activeSelf)
            {
                CONTROLLER.WHITESLAM = "0";
                CONTROLLER.BLACKSLAM = "0";
                CONTROLLER.ALLCORNER = "0";
                CONTROLLER.KINGCORNER = "0";
                CONTROLLER.COVERQUEEN = "0";
                CONTROLLER.WINSTREAK = "0";
                CONTROLLER.GAMESWON = "0";
                CONTROLLER.MATCHRESULT = "0";
            }
            // In solo play the pause button is always shown and both greedyBoardAd objects stay
            // upright, whichever team the player has.
            MainGameController.pauseBtn.SetActive(true);
            MainGameController.greedyBoardAd[0].transform.eulerAngles = new Vector3(0, 180, 0);
            MainGameController.greedyBoardAd[1].transform.eulerAngles = new Vector3(0, 180, 0);
        }

        // tutvald counts calls to this method. The first two calls only clear forFirstStrikeUser,
        // assuming it starts at 0. From the third call on, the tutorial is switched off in
        // PlayerPrefs, in CONTROLLER and in both settings toggles, and setTutorialBtn refreshes
        // the button.
        instance.MainGameController.TrickShotScript.stats.SetActive(false);
        isPlayagain = false;
        tutvald++;
        if (tutvald > 2)
        {
            PlayerPrefs.SetInt("Tutorial", 0);
            CONTROLLER.Tutorial = 0;
            settingScript.TutorialOn.value = false;
            settingScript.TutorialOff.value = true;
            settingScript.setTutorialBtn();
        }
        else
        {
            MainGameController.forFirstStrikeUser = false;
        }
        // The aim card, pause box and background panel are closed. ispauseopen is set false and
        // pauseDoubleClick true, so the pause button starts ready.
        AimCard.SetActive(false);
        MainGameController.pausebox.gameObject.SetActive(false);
        obj_BGpanel.SetActive(false);
        ispauseopen = false;
        pauseDoubleClick = true;

        // The banner ad is hidden and every mode panel starts off. The Timer branch turns TimerTxt
        // back on, and the panel step near the end picks the visible mode panel.
        Singleton<AdIntegrate>.instance.HideBannerAd();
        TournamentScoreBoard.SetActive(false);
        TrickShotMode.SetActive(false);
        MainGameController.timerScript.TimerTxt.gameObject.SetActive(false);
        // All four play-again prompts are reset to the default question. The result holder is
        // activated so it is ready when the match ends.
        MainGameController.ResultScreenScript.playagainTxt.text = "DO YOU WANT TO PLAY AGAIN?";
        MainGameController.ResultScreenScript.animPlayagn.text = "DO YOU WANT TO PLAY AGAIN?";
        MainGameController.ResultScreenScript.tournamentScript.content.text = "DO YOU WANT TO PLAY AGAIN?";
        MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = "DO YOU WANT TO PLAY AGAIN?";
        MainGameController.ResultScreenScript.resultHolder.SetActive(true);
        // Only plain solo or pass-and-play matches reach this step. Both fill exactly two AI
        // texture slots, so GameScreenAITexture and GameScreenAIName must have at least two
        // entries.
        if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && !CONTROLLER.isCAF)
        {
            if (isFrommpassandPlay)
            {
               
 
                // In pass-and-play both opponent portraits take the second player's photo and
                // greedyFloatAd3593 is hidden. Against the computer, the "UP_1" resource and the
                // name "MOBILE" are used and the ad object is shown.
                for (int i = 0; i < 2; i++)
                    instance.googlePlayScript.GameScreenAITexture[i].mainTexture = oppPhotoInGamePassAndPlay.mainTexture;
                instance.MainGameController.greedyFloatAd3593.SetActive(false);
            }
            else
            {
                Texture2D tempTex = Resources.Load("UP_1") as Texture2D;
                for (int i = 0; i < 2; i++)
                {
                    instance.googlePlayScript.GameScreenAITexture[i].mainTexture = tempTex;
                    instance.googlePlayScript.GameScreenAIName[i].text = "MOBILE";
                }
                instance.MainGameController.greedyFloatAd3593.SetActive(true);
            }
        }
        isInterested = false;

        AIBlackCoin.SetActive(false);
        UserWhiteCoin.SetActive(false);
        UserBlackCoin.SetActive(false);
        AIWhiteCoin.SetActive(false);


        // The pass-and-play variants of the mode indicators are hidden before the layout and mode
        // steps turn on the ones this match needs.
        UserFreeStyleCoinPAssAndPlay.SetActive(false);
        AIFreeStyleCoinPAssAndPlay.SetActive(false);
        UserTrickShotPAssAndPlay.SetActive(false);
        AITrickShotCoinPAssAndPlay.SetActive(false);
        TrickShotModeSidePassAnsPlay.SetActive(false);

        UserRedCoinpassAndPlay.SetActive(false);
        AIRedCoinPassAndPlay.SetActive(false);
        // Mode 1 pass-and-play uses the face-to-face layout. Player two is anchored top-left and
        // upright, and player one bottom-right, each with its own pixel offset.
        // passAndPlayOppSideUi is shown.
        if (CONTROLLER.passAndPlayMode == 1 && isFrommpassandPlay)
        {

            passAndPlayOppSideUi.SetActive(true);
            passandUiPlayer2.transform.eulerAngles = new Vector3(0, 0, 0);
            passandUiPlayer2.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
            passandUiPlayer1.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomRight;
             passandUiPlayer1.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-52,98);
            passandUiPlayer2.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(52,-97);
            Debug.Log("setuiforgamescreen====="+MainGameController.strikeByForPassandPlay);
            // When strikeByForPassandPlay is "computer", the blitz timer moves to bottom-left, the
            // pause button to top-right, Jitbar to the left edge, and GamePauseObj and ins are
            // turned 180 degrees on z. The other branch uses the opposite corners with zero
            // rotation.
            if (MainGameController.strikeByForPassandPlay == "computer")
            {
                MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
                UIAnchor childanchor =MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>();
                childanchor.pixelOffset = new Vector2(50,50);
                  MainGameController.gamescreenPauseBtn.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                MainGameController.gamescreenPauseBtn.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-57,-36);
              
                instance.GamePauseObj.transform.eulerAngles = new Vector3(0, 0, 180);
                // This reads the saved DragHit preference, not CONTROLLER.DragHit. A missing key
                // counts like any non-zero value. For example, with no saved key the non-zero
                // branch runs, so Jitbar sits at (46,-18) on the left, or at (-47,27) on the right
                // for the other striker.
                if (PlayerPrefs.HasKey("DragHit") && PlayerPrefs.GetInt("DragHit") == 0) {
                    MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;
                    MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(48,-146);
                }
                else
                {
                    MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;
                    MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(46,-18);
                }
                MainGameController.ins.transform.eulerAngles = new Vector3(0, 0, 180);
                    MainGameController.ins.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(0,-242);
            }
            else
            {

                MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                UIAnchor childanchor =MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>();
                childanchor.pixelOffset = new Vector2(-50,-50);
                MainGameController.gamescreenPauseBtn.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
                MainGameController.gamescreenPauseBtn.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(33,43);
                instance.GamePauseObj.transform.eulerAngles = new Vector3(0, 0, 0);
                if (PlayerPrefs.HasKey("DragHit") && PlayerPrefs.GetInt("DragHit") == 0) {
                    MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Right;
                    MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-48,157);
                }
                else
                {
                    MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Right;
                    MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-47,27);
                }

                MainGameController.ins.transform.eulerAngles = new Vector3(0, 0, 0);
                MainGameController.ins.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(0,242);
                Debug.Log("setuiforgamescreen====="+MainGameController.strikeByForPassandPlay);
            }
            // Face-to-face play hides the VS badge and the banner ad. It clears all four
            // autorotate flags before setting AutoRotation, so no orientation is enabled for
            // autorotation.
            passandPlayVS.SetActive(false);
            Singleton<AdIntegrate>.instance.HideBannerAd();
            Screen.autorotateToLandscapeRight= false;
            Screen.autorotateToPortrait= false;
            Screen.autorotateToPortraitUpsideDown= false;
            Screen.autorotateToLandscapeLeft= false;
            Screen.orientation= ScreenOrientation.AutoRotation;
            Debug.Log("setuiforgamescreen====="+MainGameController.strikeByForPassandPlay);

        }
        else
        {


            // The normal layout stacks both player panels on the left edge and turns player two
            // 180 degrees. It puts Jitbar, the pause button, GamePauseObj and ins in their default
            // places and allows autorotation only between the two landscape orientations.
            passAndPlayOppSideUi.SetActive(false);
            passandUiPlayer2.transform.eulerAngles = new Vector3(0, 0, 180);
            passandUiPlayer1.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;
            passandUiPlayer2.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;
            passandUiPlayer1.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(51,-193);
            passandUiPlayer2.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(51,39);
            MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Right;
            MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-47,27);
            MainGameController.gamescreenPauseBtn.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
            MainGameController.gamescreenPauseBtn.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(33,43);
            instance.GamePauseObj.transform.eulerAngles = new Vector3(0, 0, 0);
            MainGameController.ins.transform.eulerAngles = new Vector3(0, 0, 0);
            MainGameController.ins.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(0,242);
            Screen.autorotateToLandscapeRight= true;
            Screen.autorotateToPortrait= false;
            Screen.autorotateToPortraitUpsideDown= false;
            Screen.autorotateToLandscapeLeft= true;
            Screen.orientation= ScreenOrientation.AutoRotation;
        }


        // In BlackWhite, the face-to-face layout hides OtherGameMode and any other case shows
        // passAndPlayOppSideUi. The panel step near the end sets both widgets again, so change
        // their final visibility there.
        if (GameType.Contains("BlackWhite"))
        {
            if (CONTROLLER.passAndPlayMode == 1 && isFrommpassandPlay)
                OtherGameMode.SetActive(false);
            else passAndPlayOppSideUi.SetActive(true);
            TimerGameMode.SetActive(false);
            AIBlackCoin.SetActive(false);
            UserWhiteCoin.SetActive(false);
            UserBlackCoin.SetActive(false);
            AIWhiteCoin.SetActive(false);


            UserFreeStyleCoinPAssAndPlay.SetActive(false);
            AIFreeStyleCoinPAssAndPlay.SetActive(false);
            UserTrickShotPAssAndPlay.SetActive(false);
            AITrickShotCoinPAssAndPlay.SetActive(false);


            AIBlackCoinPassplay.SetActive(false);
            UserWhiteCoinPassplay.SetActive(false);
            UserBlackCoinPassplay.SetActive(false);
            AIWhiteCoinPassplay.SetActive(false);
            // A SelectedCoin containing "Black" gives the user black, the AI white and tossWonBy
            // "computer". Any other value, including an empty string, gives the user white, the AI
            // black and tossWonBy "user". The pass-play indicators mirror the same pair.
            if (SelectedCoin.Contains("Black"))
            {
                UserBlackCoin.SetActive(true);
                AIWhiteCoin.SetActive(true);
                
                UserBlackCoinPassplay.SetActive(true);
                AIWhiteCoinPassplay.SetActive(true);
                MainGameController.tossWonBy = "computer";
            }
            else
            {
                AIBlackCoin.SetActive(true);
                UserWhiteCoin.SetActive(true);
                
               
                AIBlackCoinPassplay.SetActive(true);
                UserWhiteCoinPassplay.SetActive(true);
                MainGameController.tossWonBy = "user";
            }
            // BlackWhite stores homePagegameMode 1 and MPGameMode 1. The analytics below read
            // these values.
            CONTROLLER.homePagegameMode = 1;
            CONTROLLER.MPGameMode = 1;
        }

        else if (GameType.Contains("FreeStyle"))
        {
            // FreeStyle shows the freestyle coin indicators in both the normal and pass-and-play
            // sets. It stores the same homePagegameMode 1 and MPGameMode 1 values as BlackWhite.
            if (CONTROLLER.passAndPlayMode == 1 && isFrommpassandPlay)
                OtherGameMode.SetActive(false);
            else passAndPlayOppSideUi.SetActive(true);
            TimerGameMode.SetActive(false);
            UserFreeStyleCoin.SetActive(true);
            AIFreeStyleCoin.SetActive(true);
            UserFreeStyleCoinPAssAndPlay.SetActive(true);
            AIFreeStyleCoinPAssAndPlay.SetActive(true);
          
            CONTROLLER.homePagegameMode = 1;
            CONTROLLER.MPGameMode = 1;
          
        }
        else if (GameType.Contains("Timer"))
        {
           // Timer tests passAndPlayMode 2, not 1. Mode 2 pass-and-play shows the opponent side UI
           // and both freestyle coin sets. Every other case shows only the pass-and-play freestyle
           // coins.
           if (CONTROLLER.passAndPlayMode == 2 && isFrommpassandPlay){

            TimerGameMode.SetActive(false);
            passAndPlayOppSideUi.SetActive(true);
            UserFreeStyleCoin.SetActive(true);
            AIFreeStyleCoin.SetActive(true);
            UserFreeStyleCoinPAssAndPlay.SetActive(true);
            AIFreeStyleCoinPAssAndPlay.SetActive(true);
            
           }
            else {
                 OtherGameMode.SetActive(false);
            TimerGameMode.SetActive(false);
           
           
           

            UserFreeStyleCoinPAssAndPlay.SetActive(true);
            AIFreeStyleCoinPAssAndPlay.SetActive(true);
            }
           
            // Every Timer match shows the timer text and lets timerScript run its multiplayer
            // timer check. Timer stores homePagegameMode 4 and leaves MPGameMode unchanged.
            MainGameController.timerScript.TimerTxt.gameObject.SetActive(true);
            MainGameController.timerScript.CheckForMultiplayerTimer();
            CONTROLLER.homePagegameMode = 4;
        
           
        }
        else if (GameType.Contains("Tournament"))
        {

            // Tournament shows the scoreboard, hides both red coins and the plain colour coins,
            // then applies the same SelectedCoin rule as BlackWhite to choose the pair and
            // tossWonBy. It stores homePagegameMode 2.
            TournamentScoreBoard.SetActive(true);
            if (CONTROLLER.passAndPlayMode == 1 && isFrommpassandPlay)
                OtherGameMode.SetActive(false);
            else passAndPlayOppSideUi.SetActive(true);
            TimerGameMode.SetActive(false);
            AIRedCoin.SetActive(false);
            UserRedCoin.SetActive(false);
            UserBlackCoin.SetActive(false);
            AIWhiteCoin.SetActive(false);
            AIBlackCoin.SetActive(false);
            UserWhiteCoin.SetActive(false);

            if (SelectedCoin.Contains("Black"))
            {
                UserBlackCoin.SetActive(true);
                AIWhiteCoin.SetActive(true);
                MainGameController.tossWonBy = "computer";

              
                UserBlackCoinPassplay.SetActive(true);
                AIWhiteCoinPassplay.SetActive(true);
            }
            else
            {
                AIBlackCoin.SetActive(true);
                UserWhiteCoin.SetActive(true);
                MainGameController.tossWonBy = "user";

          
                AIBlackCoinPassplay.SetActive(true);
                UserWhiteCoinPassplay.SetActive(true);
            }
            CONTROLLER.homePagegameMode = 2;
         
        }
        else if (GameType.Contains("TrickShot"))
        {
            // In mode 2 pass-and-play, the two pass-and-play player names are copied to the
            // TrickShot labels. Otherwise both pocketed-coin counters start at "3".
            if (CONTROLLER.passAndPlayMode == 2 && isFrommpassandPlay){
            UserTrickShotPAssAndPlay.SetActive(true);
            AITrickShotCoinPAssAndPlay.SetActive(true);
            MainGameController.passAndPlayGamescreenTrickUserName.text = passAndPlayPlayer1Name.text;
            MainGameController.passAndPlayGamescreenTrickOppName.text = passAndPlayPlayer2Name.text;
           }
            else {
                TrickShotMode.SetActive(true);
                TrickShotMode.SetActive(false);
               

                UserTrickShotPAssAndPlay.SetActive(true);
                AITrickShotCoinPAssAndPlay.SetActive(true);
                NoOfUserPocketedCoinsPassAndPlay.text="3";
                NoOfAIPocketedCoinsPassAndPlay.text="3";
                
            }
            OtherGameMode.SetActive(false);
            TimerGameMode.SetActive(false);

            // SetForSingleMultiPlayerSAcreen prepares the TrickShot screen for the current single
            // or multiplayer setup before any rejoin state is stored.
            MainGameController.TrickShotScript.SetForSingleMultiPlayerSAcreen();
            if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
            {
                // For online TrickShot outside the local path, a 13-field string separated by "|"
                // is saved as the room match state. The fields are "0", then strikeBy,
                // boardAction, shotNumber, the four queen values, strikerAction, both point labels
                // (still "0") and the two TrickShot pass-play users. The fields are positional, so
                // their order must not change.
                instance.GameClientInstance.photonGui.rejoinVariable4 = "0" + "|" + instance.MainGameController.strikeBy + "|" + instance.MainGameController.boardAction + "|"
                    + instance.MainGameController.shotNumber + "|" + instance.MainGameController.queenCoveredBy + "|" + instance.MainGameController.queenCoveringShot +
                    "|" + instance.MainGameController.queenPocketedInThisTurn + "|" + instance.MainGameController.isQueenCoverd + "|" + instance.MainGameController.strikerAction + "|" +
                    instance.UserPointsPassAndplay.text + "|" + instance.AIPointsPassAndPlay.text + "|" + instance.MainGameController.TrickShotPassPlayUser + "|"+instance.MainGameController.TrickShotPassPlayUser2;
                instance.SetMatchState(instance.GameClientInstance.photonGui.rejoinVariable4);
            }
            // TrickShot stores homePagegameMode 3.
            CONTROLLER.homePagegameMode = 3;
           
        }

        // With an opponent, oppoBet is stored as an ObscuredInt bet and the opponent's name is
        // shown. Otherwise the name is "MOBILE", or player two's name in pass-and-play.
        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            CONTROLLER.OpponentBETAMOUNT = (ObscuredInt)oppoBet;
            AIName.text = CONTROLLER.OpponentName;
        }
        else
        {
            AIName.text = "MOBILE";
            if(isFrommpassandPlay)
                AIName.text = passAndPlayPlayer2Name.text;
        }

        // isMultiPlayer is cleared for fake-player matches only after all the branching above.
        // Every check below treats them as solo unless it tests FakePlayer itself. For example,
        // FakePlayer with gameMode "Timer" logs "SinglePlayerGameStart- Timer".
        if (CONTROLLER.FakePlayer)
            CONTROLLER.isMultiPlayer = false;
        if (instance.checkTheInternet())
        {
            if (CONTROLLER.isMultiPlayer)
                AnalyticsController.Instance.LogEvent("MultiPlayerGameStart- " + CONTROLLER.gameMode, " Start");
            else
                AnalyticsController.Instance.LogEvent("SinglePlayerGameStart- " + CONTROLLER.gameMode, " Start");
        }

        // With no user texture yet, the "UP_1" resource becomes the user texture and is copied
        // into every user portrait slot.
        if (CONTROLLER.UserTexture == null)
        {
            CONTROLLER.UserTexture = Resources.Load("UP_1") as Texture2D;
            for (int i = 0; i < googlePlayScript.GameScreenUserTexture.Length; i++)
                googlePlayScript.GameScreenUserTexture[i].mainTexture = CONTROLLER.UserTexture;
        }

        // Pass-and-play then overwrites the first three user portraits with player one's photo, so
        // GameScreenUserTexture must hold at least three entries.
        if (isFrommpassandPlay)
        {
            for (int i = 0; i < 3; i++)
                googlePlayScript.GameScreenUserTexture[i].mainTexture = userPhotoInGamePassAndPlay.mainTexture;
        }
        // Only online matches outside the local path reach this step, and the opponent is added to
        // the recently played list.
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !CONTROLLER.FakePlayer)
            FriendsListScript.addIntoRecentlyPlayed();
        
        MainGameController.rotationIndicator.transform.eulerAngles = new Vector3(0, 0, 0);
        // An open pop-up is closed only when its first button reads "ACCEPT". Only that close call
        // depends on the check.
        if (instance.obj_PopUp != null && instance.obj_PopUp.btn1.text.Equals("ACCEPT"))
            instance.obj_PopUp.CloseThePopup();
            // This final panel step always runs after the mode switch and sets the visible mode
            // panel. Face-to-face pass-and-play shows both photo sets and the opponent side UI and
            // hides every mode panel. All other matches show the photos and OtherGameMode and hide
            // the opponent side UI.
            if(isFrommpassandPlay && CONTROLLER.passAndPlayMode == 1)
            {
                oppPhotoInGamePassAndPlayForOnline.SetActive(true);
                userPhotoInGamePassAndPlayForOnline.SetActive(true);
                userPhotoInGamePassAndPlayHolder.SetActive(true);
                oppPhotoInGamePassAndPlayForHolder.SetActive(true);
                passAndPlayOppSideUi.SetActive(true);
                OtherGameMode.SetActive(false);
                TimerGameMode.SetActive(false);
                TrickShotMode.SetActive(false);
                 instance.MainGameController.TrickShotScript.Single.SetActive(false);
                instance.MainGameController.TrickShotScript.Multi.SetActive(false);
            }
            else
            {
                oppPhotoInGamePassAndPlayForOnline.SetActive(true);
                userPhotoInGamePassAndPlayForOnline.SetActive(true);
                userPhotoInGamePassAndPlayHolder.SetActive(true);
                oppPhotoInGamePassAndPlayForHolder.SetActive(true);
                
                OtherGameMode.SetActive(true);
                passAndPlayOppSideUi.SetActive(false);
                TimerGameMode.SetActive(false);
                TrickShotMode.SetActive(false);
                instance.MainGameController.TrickShotScript.Single.SetActive(false);
                instance.MainGameController.TrickShotScript.Multi.SetActive(false);
                // These tests use CONTROLLER.gameMode, not GameType. Solo Timer swaps
                // OtherGameMode for TimerGameMode, while Timer with an opponent keeps
                // OtherGameMode. Solo TrickShot shows the Single panel and TrickShot with an
                // opponent shows Multi, both inside TrickShotMode.
                if (CONTROLLER.gameMode == "Timer" && !CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && !isFrommpassandPlay)
                {
                    OtherGameMode.SetActive(false);
                    TimerGameMode.SetActive(true);
                }
                else if(CONTROLLER.gameMode == "Timer" && (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer || isFrommpassandPlay))
                {
                    OtherGameMode.SetActive(true);
                }
                else if (CONTROLLER.gameMode == "TrickShot" && !CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && !isFrommpassandPlay)
                {
                    OtherGameMode.SetActive(false);
                    TrickShotMode.SetActive(true);
                    instance.MainGameController.TrickShotScript.Single.SetActive(true);
                    instance.MainGameController.TrickShotScript.Multi.SetActive(false);
                }
                else if (CONTROLLER.gameMode == "TrickShot" && (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer || isFrommpassandPlay))
                {
                    OtherGameMode.SetActive(false);
                    TrickShotMode.SetActive(true);
                    instance.MainGameController.TrickShotScript.Single.SetActive(false);
                    instance.MainGameController.TrickShotScript.Multi.SetActive(true);
                }
            }

        // Start analytics are sent only when online and not continuing a tournament. If either
        // test fails, isfromContinueTournament is cleared below, so the next call checks again.
        if (instance.checkTheInternet() && !MainGameController.ResultScreenScript.isfromContinueTournament)
        {
            // The play-again restart event does not depend on the source chain below, so it can be
            // logged together with one of those events.
            if (CONTROLLER.isFromPlayAgain)
                callRestartFirebaseEvent();
            // The sources are checked in order: GameOn first, then challenge-a-friend, then the
            // home-page modes. Only the first matching source logs its start events.
            if (CONTROLLER.isFromGameOn)
            {
                StartCoroutine(matchStartGameOn());
                AnalyticsController.Instance.logEvent("Contest",new string[]{ "Contest_Action", "Contest_Board_Start"});
            }
            else if (CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEventNew("CAF_START");
                if (CONTROLLER.MPGameMode == 1 && CONTROLLER.isFromChallengeAFriend)//black or white
                    AnalyticsController.Instance.FirebaselogEvent("CF_BW_PLAYED");
                else if (CONTROLLER.MPGameMode == 2 && CONTROLLER.isFromChallengeAFriend)//freestyle
                    AnalyticsController.Instance.FirebaselogEvent("CF_FREESTYLE_PLAYED");
                else if (CONTROLLER.MPGameMode == 4 && CONTROLLER.isFromChallengeAFriend)//blitz
                    AnalyticsController.Instance.FirebaselogEvent("CF_Blitz_PLAYED");
                else if (CONTROLLER.MPGameMode == 5 && CONTROLLER.isFromChallengeAFriend)//Trickshot
                    AnalyticsController.Instance.FirebaselogEvent("CF_Trick_PLAYED"); 
            }
            else
            {
                  // The summary event follows homePagegameMode as set by the mode switch above: 1
                  // quick play, 2 tournament, 3 trick shot, 4 blitz.
                  if (CONTROLLER.homePagegameMode == 1)//quickplay modes
                {
                    AnalyticsController.Instance.FirebaselogEventNew("QP_START");
                    // SelectedGameType must equal "BlackWhite" or "FreeStyle" exactly. Any other
                    // value logs only QP_START.
                    if (SelectedGameType == "BlackWhite")//black or white
                        AnalyticsController.Instance.FirebaselogEventNew("QP_BW_START");
                    else if (SelectedGameType == "FreeStyle")//freestyle
                        AnalyticsController.Instance.FirebaselogEventNew("QP_FS_START");                
                }
                else if (CONTROLLER.homePagegameMode == 2)//tournament modes
                {
                    AnalyticsController.Instance.FirebaselogEventNew("TN_START");                   
                }
                else if (CONTROLLER.homePagegameMode == 3)//trickshot modes
                {
                    AnalyticsController.Instance.FirebaselogEventNew("TS_START");
                }
                else if (CONTROLLER.homePagegameMode == 4)//blitz mode
                {
                    AnalyticsController.Instance.FirebaselogEventNew("BZ_START");
                }
                Debug.Log("AnalyticsChecking=====" + CONTROLLER.homePagegameMode + "|"
                + CONTROLLER.singleAndMultiplayerMode + "|" + CONTROLLER.localMultiplayerMode + "|"
                + CONTROLLER.isMultiPlayer + "|" + CONTROLLER.isFromChallengeAFriend + "|" + PhotonBoltScript.isMultiplayer);
                //single player game & multiplayer game quickplay
                if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("QP_SP_EASY_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", new string[]{ "Quick_play_Action", "QP_SP_E_START"});
                     AnalyticsController.Instance.FirebaselogEventNew("QP_SP_START");
                }
                else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("QP_SP_MED_PLAYED");
                     AnalyticsController.Instance.FirebaselogEventNew("QP_SP_START");
                    AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", new string[]{ "Quick_play_Action", "QP_SP_M_START"});
                }
                else if (CONTROLLER.homePagegameMode== 1 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("QP_SP_HARD_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventNew("QP_SP_START");
                    AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", new string[]{ "Quick_play_Action", "QP_SP_H_START"});
                }
                else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                {
                    AnalyticsController.Instance.FirebaselogEventNew("QP_LM_START");
                    AnalyticsController.Instance.FirebaselogEvent("QP_LM_CRE_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", new string[]{ "Quick_play_Action", "QP_LM_START"});
                   
                }
                else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                {
                    AnalyticsController.Instance.FirebaselogEventNew("QP_LM_START");
                    AnalyticsController.Instance.FirebaselogEvent("QP_LM_JOIN_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", new string[]{ "Quick_play_Action", "QP_LM_START"});
                  
                }
                else if ((CONTROLLER.isMultiPlayer && CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 2) || (CONTROLLER.FakePlayer && CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 2))
                {
                    AnalyticsController.Instance.FirebaselogEvent("QP_OM_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", new string[]{ "Quick_play_Action", "QP_OM_START"});
                    AnalyticsController.Instance.FirebaselogEventNew("QP_OM_START");
                }
                //single player game & multiplayer game Tournament
                else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action", "TN_SP_E_START" });                 
                }
                else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action","TN_SP_M_START"});
                }
                else if (CONTROLLER.homePagegameMode == 2  && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                    
                   AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action","TN_SP_H_START"});
                }
                else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode== 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Tourn_LM_CRE_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action","TN_LM_START"});
                }
                else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode== 3  && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Tourn_LM_JOIN_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action","TN_LM_START"});
                }
                else if ((CONTROLLER.isMultiPlayer && CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 2) || (CONTROLLER.FakePlayer && CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 2))
                {
                    AnalyticsController.Instance.FirebaselogEvent("Tourn_OM_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action","TN_OM_START"});
                }
                //single player game & multiplayer game trickshot
                else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Trick_SP_EASY_PLAYED");
                     AnalyticsController.Instance.FirebaselogEventNew("TS_SP_START");
                }
                else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Trick_SP_MED_PLAYED");
                     AnalyticsController.Instance.FirebaselogEventNew("TS_SP_START");
                }
                else if (CONTROLLER.homePagegameMode== 3 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                   AnalyticsController.Instance.FirebaselogEvent("Trick_SP_HARD_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventNew("TS_SP_START");
                }
                else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Trick_LM_CRE_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventNew("TS_LM_START");
                }
                else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                {
                     AnalyticsController.Instance.FirebaselogEvent("Trick_LM_JOIN_PLAYED");
                AnalyticsController.Instance.FirebaselogEventNew("TS_LM_START");
                }
                else if ((CONTROLLER.isMultiPlayer && CONTROLLER.homePagegameMode == 3 &&  CONTROLLER.singleAndMultiplayerMode == 2) || (CONTROLLER.FakePlayer && CONTROLLER.homePagegameMode == 3 &&  CONTROLLER.singleAndMultiplayerMode == 2))
                {
                    AnalyticsController.Instance.FirebaselogEvent("Trick_OM_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventNew("TS_OM_START");
                }
                //single player game & multiplayer game blitz mode
                else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_EASY_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventNew("BZ_SP_E_START");
                      AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action", "BZ_SP_E_START"});
                }
                else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                   AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_MED_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventNew("BZ_SP_M_START");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action", "BZ_SP_M_START"});
                }
                else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_HARD_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventNew("BZ_SP_H_START");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action", "BZ_SP_H_START"});
                }
                else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 &&  CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Blitz_LM_CRE_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventNew("BZ_LM_START");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action", "BZ_LM_START"});
                }
                else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 &&  CONTROLLER.isMultiPlayer && isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Blitz_LM_JOIN_PLAYED");
                     AnalyticsController.Instance.FirebaselogEventNew("BZ_LM_START");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action", "BZ_LM_START"});
                }
                else if ((CONTROLLER.isMultiPlayer && CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 2) || (CONTROLLER.FakePlayer && CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 2))               
                {
                    AnalyticsController.Instance.FirebaselogEvent("Blitz_OM_PLAYED");
                    AnalyticsController.Instance.FirebaselogEventNew("BZ_OM_START");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]{ "Other_Modes_Action", "BZ_OM_START"});
                }
            }
            // A tempSelectedBoaerdindex of -1 falls back to selectedBoardIndex. Either index must
            // be within range of boardNames.
            if (boardSelectionScript.tempSelectedBoaerdindex != -1)
            {
                AnalyticsController.Instance.FirebaselogEventParameter("Extras", new string[]{ "Board_Name", instance.boardSelectionScript.boardNames[boardSelectionScript.tempSelectedBoaerdindex]});
            }
            else
            {
                AnalyticsController.Instance.FirebaselogEventParameter("Extras", new string[]{ "Board_Name", instance.boardSelectionScript.boardNames[instance.boardSelectionScript.selectedBoardIndex]});
            }
        }
        else
        {
            // Offline or continued-tournament calls log nothing and only clear the continue flag.
            MainGameController.ResultScreenScript.isfromContinueTournament = false;
        }
        // Ads are refreshed at the end of every call, whatever branch ran.
        instance.RefreshAds();
    }
}
