/*
 * Runs the reset and opening phases of the carrom match: it restores or lays out coins, lets a
 * side rotate the whole coin set before play, arms the striker for a hit and refreshes the score
 * labels. Coin state lives in the shared coin array. UpdateCoinVectors rebuilds each coin's p0 and
 * p1 board vectors from its clip's world x and z whenever transforms are moved directly, such as
 * after a rotation. Rotation runs as a small state machine on rotationAction, going from
 * "waitForRotation" to "onRotation", and ends by assigning the shared action field. Several
 * methods parse pipe-separated strings from saves or messages, skipping field 0 and reading values
 * from field 1 on. Many flags are shared with CONTROLLER and MainMenuUI.instance, so the order of
 * assignments matters when changing these methods.
 */
using UnityEngine;

public partial class GameController : MonoBehaviour

{
    /// <summary>
    /// Resumes a loaded game. After CheckForChangingTheTurn, work continues only while winner is
    /// still empty, so a finished save gets nothing beyond the pause button. The striker returns to
    /// strikerInitPosition with both side limits cleared and "right" as the preferred side before
    /// PositionTheStriker runs. Then the turn branches on strikeBy, assigning a side-specific
    /// action code and hiding every aiming aid. Any other strikeBy value leaves action unchanged.
    /// </summary>
    public void startForSavedGame()
    {
        pauseBtn.SetActive(true);
        CheckForChangingTheTurn();

        if (winner == string.Empty)
        {
            nextturn = true;

            ChangeStrikerScanReferences();
            // The count is cleared before the coin indices for striker scanning are gathered
            // again.
            coinIndexArrayLength = 0;
            GetCoinsIndexToBeScanForStrikerPosition();

            preferredStrikerPositioningSide = "right";

            strikerTempX = 1;

            strikerOriginX = strikerInitPosition.x;



            preferredStrikerPosition = strikerInitPosition;

            rightSideLimitReached = false;
            leftSideLimitReached = false;
            PositionTheStriker();
            striker.transform.localScale = strikerNormalScale;

            coin[strikerIndex].coinStatus = "onBoard";

            // Both branches hide the same four aiming objects. The user branch hides them before
            // startUserTurn and then clears the double-click flag, while the computer branch hides
            // them after startAITurn.
            if (strikeBy == "user")
            {
                action = 1081;
                directionArrow.SetActive(false);
                BoardDeflection.SetActive(false);
                ghostBall.SetActive(false);
                HitScrollBar.SetActive(false);
                startUserTurn();
                CONTROLLER.isStrikerDoubleClicked = false;
            }
            else if (strikeBy == "computer")
            {
                action = 1001;
                startAITurn();
                directionArrow.SetActive(false);
                BoardDeflection.SetActive(false);
                ghostBall.SetActive(false);
                HitScrollBar.SetActive(false);
            }
        }


    }

    /// <summary>
    /// Toggles the "AimClose" preference and its cached flag together. CheckForAimOfTheGame shows
    /// the plain aim hint only while that key is absent, so the first call suppresses the hint and
    /// a second call brings it back.
    /// </summary>
    public void DontShowAimPopUpAgain()
    {

        if (!isDontShowAimPopUpAgain)
        {
            PlayerPrefs.SetInt("AimClose", 1);
            isDontShowAimPopUpAgain = true;
        }
        else
        {
            PlayerPrefs.DeleteKey("AimClose");
            isDontShowAimPopUpAgain = false;
        }

    }

    /// <summary>
    /// Only single-player, non-fake games on the game screen can get an aim hint. The angular hint
    /// wins while "CloseAngular" is unset, and in that branch neither TossResultSettings nor the
    /// pause button is touched. Otherwise the plain hint shows while the per-mode counter allows
    /// it. Every other path goes straight to TossResultSettings and enables pause.
    /// </summary>
    public void CheckForAimOfTheGame()
    {  
        if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && MainMenuUI.instance.obj_GameScreen.activeSelf && !PlayerPrefs.HasKey("CloseAngular"))
        {            
            MainMenuUI.instance.AimForTheGameInAngular();
        }
        else if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && MainMenuUI.instance.obj_GameScreen.activeSelf && !PlayerPrefs.HasKey("AimClose"))
        {
            
            // The gate reads CONTROLLER.gameMode, but the counter bump below picks its counter
            // from MainMenuUI.instance.SelectedGameType, so both must name the same mode for the
            // limit to work. Counters compared with <= 1 allow two showings; Tournament, compared
            // with < 1, allows one. For example, BlackWhite at 0 shows the hint and becomes 1, at
            // 1 shows it again and becomes 2, and at 2 falls to the else branch.
            if ((CONTROLLER.gameMode == "BlackWhite" && AimTextCountForAGameBW <= 1) || (CONTROLLER.gameMode == "FreeStyle" && AimTextCountForAGameFS <= 1) || (CONTROLLER.gameMode == "Timer" && AimTextCountForAGameBZ <= 1) || (CONTROLLER.gameMode == "TrickShot" && AimTextCountForAGameTS <= 1) || (CONTROLLER.gameMode == "Tournament" && AimTextCountForAGameTM < 1))
            {
                
                MainMenuUI.instance.AimForTheGameIn();

                if (MainMenuUI.instance.SelectedGameType.Contains("BlackWhite"))
                {
                    AimTextCountForAGameBW++;
                }
                else if (MainMenuUI.instance.SelectedGameType.Contains("FreeStyle"))
                {
                    AimTextCountForAGameFS++;

                }
                else if (MainMenuUI.instance.SelectedGameType.Contains("Timer"))
                {
                    AimTextCountForAGameBZ++;

                }
                else if (MainMenuUI.instance.SelectedGameType.Contains("TrickShot"))
                {
                    AimTextCountForAGameTS++;

                }
                else if (MainMenuUI.instance.SelectedGameType.Contains("Tournament"))
                {
                    AimTextCountForAGameTM++;

                }
                print("AimForTheGameIn==" + AimTextCountForAGameBW + "===" + AimTextCountForAGameFS + "===" + AimTextCountForAGameBZ + "==" + AimTextCountForAGameTS + "===" + AimTextCountForAGameTM);
                
                pauseBtn.SetActive(true);
            }
            else
            {
                
                TossResultSettings();
                pauseBtn.SetActive(true);
            }
        }
        else
        {
           
            TossResultSettings();
            pauseBtn.SetActive(true);
        }
    }
    /// <summary>
    /// Ends a single-player timer game as a user win scored with FreestyleUserPts. It relabels the
    /// selected type as "FreeStyle" and swaps the game screen for the result panel before
    /// ShowTheResultScreen runs.
    /// </summary>
    public void TimerSingleResult()
    {
        winner = "user";
        winnerScore = FreestyleUserPts;
        MainMenuUI.instance.SelectedGameType = "FreeStyle";
        MainMenuUI.instance.obj_Result.SetActive(true);
        MainMenuUI.instance.obj_GameScreen.SetActive(false);
        Resultui.ShowTheResultScreen();
    }

    /// <summary>
    /// Copies pocket counts into the HUD labels. FreeStyle, and Timer with a fake player, show
    /// per-player freestyle counts. Single-player Timer shows white and black counts in the timer
    /// labels, and multiplayer Timer uses the freestyle counts again. All other modes write white
    /// and black counts into both the pocketed and points labels, adding 3 points for whoever
    /// covered the queen.
    /// </summary>
    public void updatingPoints()
    {
        // Debug5 always gets a line: BlackWhite shows the white and black counts, and every other
        // mode shows the user and AI freestyle counts.
        if (CONTROLLER.gameMode == "BlackWhite")
        {
            Debug5.text = "BlackWhite Points===" + noOfPocketedWhiteCoinsnew + "=======" +
                                    noOfPocketedBlackCoinsnew;
        }
        else
        {
            Debug5.text = "Freestyle Points===" + noOfPocketedFreeStyleCoinsByUser + "=======" +
                                  noOfPocketedFreeStyleCoinsByAI;
        }
        if (CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode == "Timer")
        {
            // no. of pocketed coins
            if (CONTROLLER.gameMode == "FreeStyle" || (CONTROLLER.gameMode == "Timer" && CONTROLLER.FakePlayer))
            {
                // When MY_TEAM is not CONTROLLER.USER, the two freestyle counts are written to the
                // opposite labels, so each label follows MY_TEAM rather than the fixed user and AI
                // counters.
                if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                {
                    ObjMainMenu.NoOfUserPocketedCoins.text =
                        noOfPocketedFreeStyleCoinsByUser.ToString();
                    ObjMainMenu.NoOfAIPocketedCoins.text =
                        noOfPocketedFreeStyleCoinsByAI.ToString();
                }
                else
                {
                    ObjMainMenu.NoOfAIPocketedCoins.text =
                        noOfPocketedFreeStyleCoinsByUser.ToString();
                    ObjMainMenu.NoOfUserPocketedCoins.text =
                        noOfPocketedFreeStyleCoinsByAI.ToString();
                }


            }
            else if (!CONTROLLER.isMultiPlayer)
            {
                ObjMainMenu.TimerNoOfUserPocketedWhiteCoins.text =
                        noOfPocketedWhiteCoinsnew.ToString();
                ObjMainMenu.TimerNoOfUserPocketedBlackCoins.text =
                    noOfPocketedBlackCoinsnew.ToString();
            }
            else
            {

                if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                {
                    ObjMainMenu.NoOfUserPocketedCoins.text =
                        noOfPocketedFreeStyleCoinsByUser.ToString();
                    ObjMainMenu.NoOfAIPocketedCoins.text =
                        noOfPocketedFreeStyleCoinsByAI.ToString();
                }
                else
                {
                    ObjMainMenu.NoOfAIPocketedCoins.text =
                        noOfPocketedFreeStyleCoinsByUser.ToString();
                    ObjMainMenu.NoOfUserPocketedCoins.text =
                        noOfPocketedFreeStyleCoinsByAI.ToString();
                }

            }
        }
        else
        {
            if (!CONTROLLER.isMultiPlayer)
            {
                // In single player, the toss winner's labels take the white counts: if tossWonBy
                // is "user" the user labels get white, otherwise they get black.
                if (tossWonBy == "user")
                {

                    ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedWhiteCoinsnew.ToString();
                    ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedBlackCoinsnew.ToString();
                    ObjMainMenu.UserPoints.text = noOfPocketedWhiteCoinsnew.ToString();
                    ObjMainMenu.AIPoints.text = noOfPocketedBlackCoinsnew.ToString();
                    // Queen points come from parsing back the count just written to the pocketed
                    // label and adding 3. With 4 white coins pocketed and queenCoveredBy "user",
                    // UserPoints reads 7. An empty queenCoveredBy leaves both points labels equal
                    // to the raw counts.
                    if (queenCoveredBy == "user")
                    {
                        int tempCnt = 3 + int.Parse(ObjMainMenu.NoOfUserPocketedCoins.text);
                        ObjMainMenu.UserPoints.text = tempCnt.ToString();
                    }
                    else if (queenCoveredBy == "computer")
                    {
                        int tempCnt = 3 + int.Parse(ObjMainMenu.NoOfAIPocketedCoins.text);
                        ObjMainMenu.AIPoints.text = tempCnt.ToString();
                    }

                }
                else
                {

                    ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedBlackCoinsnew.ToString();
                    ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedWhiteCoinsnew.ToString();
                    ObjMainMenu.UserPoints.text = noOfPocketedBlackCoinsnew.ToString();
                    ObjMainMenu.AIPoints.text = noOfPocketedWhiteCoinsnew.ToString();
                    if (queenCoveredBy == "user")
                    {
                        int tempCnt = 3 + int.Parse(ObjMainMenu.NoOfUserPocketedCoins.text);
                        ObjMainMenu.UserPoints.text = tempCnt.ToString();
                    }
                    else if (queenCoveredBy == "computer")
                    {
                        int tempCnt = 3 + int.Parse(ObjMainMenu.NoOfAIPocketedCoins.text);
                        ObjMainMenu.AIPoints.text = tempCnt.ToString();
                    }
                }
            }
            else if (CONTROLLER.USERCOIN == CONTROLLER.WHITE)
            {

                // In multiplayer with the white coin, tossWonBy is also forced to "user", and the
                // labels follow the white-side layout used above.
                tossWonBy = "user";
                ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedWhiteCoinsnew.ToString();
                ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedBlackCoinsnew.ToString();
                ObjMainMenu.UserPoints.text = noOfPocketedWhiteCoinsnew.ToString();
                ObjMainMenu.AIPoints.text = noOfPocketedBlackCoinsnew.ToString();
                if (queenCoveredBy == "user")
                {
                    int tempCnt = 3 + int.Parse(ObjMainMenu.NoOfUserPocketedCoins.text);
                    ObjMainMenu.UserPoints.text = tempCnt.ToString();
                }
                else if (queenCoveredBy == "computer")
                {
                    int tempCnt = 3 + int.Parse(ObjMainMenu.NoOfAIPocketedCoins.text);
                    ObjMainMenu.AIPoints.text = tempCnt.ToString();
                }

            }
            else
            {

                // With the black coin in multiplayer, queen credit is read the other way round:
                // queenCoveredBy "computer" adds 3 to the user's points, and "user" adds 3 to the
                // AI's.
                ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedBlackCoinsnew.ToString();
                ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedWhiteCoinsnew.ToString();
                ObjMainMenu.UserPoints.text = noOfPocketedBlackCoinsnew.ToString();
                ObjMainMenu.AIPoints.text = noOfPocketedWhiteCoinsnew.ToString();
                if (queenCoveredBy == "computer")
                {
                    int tempCnt = 3 + int.Parse(ObjMainMenu.NoOfUserPocketedCoins.text);
                    ObjMainMenu.UserPoints.text = tempCnt.ToString();
                }
                else if (queenCoveredBy == "user")
                {
                    int tempCnt = 3 + int.Parse(ObjMainMenu.NoOfAIPocketedCoins.text);
                    ObjMainMenu.AIPoints.text = tempCnt.ToString();
                }
            }
        }

    }

    private void CheckHWInput()
    {
    }

    public void ApplicationPauseOnSuspend()
    {
    }


    /// <summary>
    /// Every coin is stopped. The striker and queen stay "onBoard", and every other coin is marked
    /// "onMenu" and parked far below the board at y -500, with p0 at (0, -100). The queen's spot
    /// comes from TrickLevel, using the multiplayer variant when CONTROLLER.isMultiPlayer is set.
    /// In single player, the best score for the stored "Level" is then shown.
    /// </summary>
    public void SetForGame()
    {
        isHittedInOneShot = false;
        rotationIndicator.transform.position = hideRotationIndicator;
        CONTROLLER.isStrikerDoubleClicked = false;
        strikerAction = "positionTheStriker";
        directionArrow.SetActive(false);
        BoardDeflection.SetActive(false);
        ghostBall.SetActive(false);
        for (int i = 0; i < noOfCoins; i++)
        {
            coin[i].vx = 0f;
            coin[i].vy = 0f;
            if (coin[i].type != "Striker")
            {
                if (coin[i].type != "Queen")
                {
                    coin[i].coinStatus = "onMenu";
                    coin[i].p0 = new Vector2(0f, -100f);
                    coin[i].p1 = new Vector2(0f, 0f);
                    coin[i].clip.transform.position = new Vector3(0f, -500f, 0f);
                    coin[i].clip.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
                    coin[i].coinStatus = "onMenu";
                }
                else
                {
                    if (CONTROLLER.isMultiPlayer)
                    {
                        TrickLevel.SetTheLevelOfShotForMulti(i, 0, 2);
                    }
                    else
                    {
                        TrickLevel.SetTheLevelOfShot(i, 0, 2);
                    }
                    coin[i].coinStatus = "onBoard";
                }
                coin[i].clip.transform.localScale = coinNormalScale;

            }
            else
            {
                coin[i].coinStatus = "onBoard";
                coin[i].clip.transform.localScale = strikerNormalScale;
            }

        }

        if (!CONTROLLER.isMultiPlayer)
        {
            // Best scores are stored per level under "TSBestScore" plus the level number, as a
            // pipe-separated string whose second field is displayed. With no key, the label shows
            // "0".
            int val = PlayerPrefs.GetInt("Level");

            if (PlayerPrefs.HasKey("TSBestScore" + val))
            {
                string str = PlayerPrefs.GetString("TSBestScore" + val);
                string[] best = str.Split('|');
                TrickShotScript.BestScore.text = best[1];
            }

            else
            {
                TrickShotScript.BestScore.text = "0";
            }
        }
    }

    /// <summary>
    /// Restores the opening layout from savedCoinPosition and clears per-game state. Each coin gets
    /// p0 and p1 from the saved x and z, status "onBoard" and its normal scale. The clip height
    /// depends on anim: 100 when anim is 1, otherwise 1. Timer mode also restarts the countdown,
    /// and TrickShot then runs SetForGame. A user turn finally gets a small random starting aim.
    /// </summary>
    public void ResetTheGame()
    {
        MainMenuUI.instance.mpScript.obj_TossDeclarationPage.SetActive(false);
        BottomBG.SetActive(false);
        firstHit = true;
        directionArrow.SetActive(false);
        BoardDeflection.SetActive(false);
        ghostBall.SetActive(false);
        HitScrollBar.SetActive(false);
        rotationAction = "waitForRotation";
        // Both the indicator and coinsHolder return to zero yaw, so the next rotation starts from
        // an unrotated board.
        rotationIndicator.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        coinsHolder.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        for (int i = 0; i < noOfCoins; i++)
        {
            coin[i].vx = 0f;
            coin[i].vy = 0f;
            coin[i].p0 = new Vector2(savedCoinPosition[i].x, savedCoinPosition[i].z);
            coin[i].p1 = coin[i].p0;
            if (anim == 1)
            {
                coin[i].clip.transform.position = new Vector3(savedCoinPosition[i].x, 100f, savedCoinPosition[i].z);
            }
            else
            {
                coin[i].clip.transform.position = new Vector3(savedCoinPosition[i].x, 1f, savedCoinPosition[i].z);
            }
            coin[i].coinStatus = "onBoard";
            if (coin[i].type != "Striker")
            {
                coin[i].clip.transform.localScale = coinNormalScale;
            }
            else
            {
                coin[i].clip.transform.localScale = strikerNormalScale;
            }
        }
        Resultui.SetScoreOnce = true;
        Resultui.setlossScore = false;
        queenCoveredBy = string.Empty;

        angleClick = false;
        strikerClick = false;
        isStrikerHit = false;
        CONTROLLER.isStrikerClicked = false;
        CONTROLLER.isStrikerDoubleClicked = false;
        strikerAction = "positionTheStriker";
        // Only the camera holder's yaw is reset, to 120 degrees; its x and z tilt are kept.
        CameraHolder.transform.eulerAngles = new Vector3(CameraHolder.transform.eulerAngles.x, 120f, CameraHolder.transform.eulerAngles.z);
        if (CONTROLLER.gameMode == "Timer")
        {
            CONTROLLER.isInGame = true;
            isCoinPockted = false;
            isQueenCoverd = false;
            timerScript.val = 1.0f;
            // timerval starts at 16 while the label shows "15".
            timerScript.timerval = 16f;
            timerScript.TimerTxt.text = "15";
        }
        GetCarromCoins();
        // SetForGame has to follow the restore loop above, because it moves the coins it takes out
        // of play after they have been put back on the board.
        if (CONTROLLER.gameMode == "TrickShot")
        {
            SetForGame();
        }

        first = false;
        Init();
        ShowInstruction(false, string.Empty);
        TimerresBool = false;
        directionArrow.SetActive(false);
        ghostBall.SetActive(false);
        HitScrollBar.SetActive(false);
        boardAction = "idle";
        // Multiplayer also resets firsthitPower and sets tempNoCoin to -1. shotNumber and
        // ackNumber restart at 0 in every mode.
        if (CONTROLLER.isMultiPlayer)
        {
            firsthitPower = false;
            ackFirstShot = false;
            tempNoCoin = -1;
        }
        ackFirstShot = false;
        shotNumber = 0;
        ackNumber = 0;





        // Random.Range with int bounds excludes the upper bound, so it yields -2, -1, 0 or 1, and
        // 0 is replaced by 2 so the angle is never 0. Wrapping into 0 to 360 gives 358, 359, 1 or
        // 2. The arrow is drawn 90 degrees less, so 358 gives a yaw of 268.
        if (strikeBy == "user")
        {
            strikerAngle = UnityEngine.Random.Range(-2, 2);
            if (strikerAngle == 0f)
            {
                strikerAngle = 2f;
            }
            strikerAngle = (strikerAngle + 360f) % 360f;
            directionArrow.transform.eulerAngles = new Vector3(0f, strikerAngle-90f, 0f);
        }
    }


    /// <summary>
    /// Applies the same random starting aim as the end of ResetTheGame, but only on a user turn. On
    /// a computer turn, strikerAngle and the arrow are left as they are.
    /// </summary>
    public void ResetTheStriker()
    {
        if (strikeBy == "user")
        {
            strikerAngle = UnityEngine.Random.Range(-2, 2);
            if (strikerAngle == 0f)
            {
                strikerAngle = 2f;
            }
            strikerAngle = (strikerAngle + 360f) % 360f;
            directionArrow.transform.eulerAngles = new Vector3(0f, strikerAngle-90f, 0f);
        }
    }

    /// <summary>
    /// Field 0 is skipped, fields 1 to noOfCoins each hold one coin as comma-separated values, and
    /// the last field names who strikes next. For each coin, values 0 and 2 become board x and z,
    /// and value 1 is not read. The clip is placed at height 0, p0 and p1 are set from that
    /// position, and value 3 becomes the coin status. multiPlayerPos is cleared first so its index
    /// lines up with the coin index.
    /// </summary>
    public void SetTheSavedGame(string data)
    {
        multiPlayerPos.Clear();
        string[] rs = data.Split('|');
        strikeBy = rs[rs.Length - 1];
        for (int i = 0; i < noOfCoins; i++)
        {
            string[] r = rs[i + 1].Split(',');
            // The two-argument Vector3 has z 0, and the cast to Vector2 keeps x and y, so v holds
            // (value 0, value 2). It is then used as board x and z below.
            Vector2 v = (Vector2)new Vector3(float.Parse(r[0]), float.Parse(r[2]));
            multiPlayerPos.Add(v);
            CoinInfo c = coin[i];
            c.clip.transform.position = new Vector3(multiPlayerPos[i].x, 0f, multiPlayerPos[i].y);
            coin[i].p0 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
            coin[i].p1 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
            coin[i].coinStatus = r[3];
        }
    }

   
    /// <summary>
    /// Moves the bottom panel and the two coin indicators along z, scaled by
    /// CONTROLLER.MinScaleRatio, with indicator x unchanged. At a ratio of 0.5 the panel sits at z
    /// 146.2 and the indicators at 136.5.
    /// </summary>
    private void CheckForAdSpacing()
    {
        GameObject bottomBG = GameObject.Find("GameHolder/CarromGameHolder/PlayerCoinDetail");
        bottomBG.gameObject.transform.position = new Vector3(0f, -2f, 292.4f * CONTROLLER.MinScaleRatio);
        whiteCoinIndicator.transform.position = new Vector3(whiteCoinIndicator.transform.position.x, 0f, 273f * CONTROLLER.MinScaleRatio);
        blackCoinIndicator.transform.position = new Vector3(blackCoinIndicator.transform.position.x, 0f, 273f * CONTROLLER.MinScaleRatio);
    }
    /// <summary>
    /// Resets action to 0 and brings the indicator from its hidden spot back to the origin.
    /// </summary>
    public void ShowTheRotationIndicator()
    {
        action = 0; 
        rotationIndicator.transform.position = new Vector3(0f, 0f, 0f);
    }
    /// <summary>
    /// Handles the second player's drag-to-rotate; it is called from
    /// AllowComputerToRotateEntireCoins in pass-and-play. While the button is held, the first call
    /// records a start angle and later calls turn the indicator and coinsHolder by the angle swept
    /// since then. On release it advances or closes the tutorial, hides the indicator, rebuilds the
    /// coin vectors and sets action to 1 before SetComputerStrikingParameters. Nothing happens
    /// unless CONTROLLER.isInGame is set.
    /// </summary>
    public void AllowPlayer2ToRotateCoins()
    {
        if (CONTROLLER.isInGame)
        {
            if (Input.GetMouseButton(0))
                {

                    Vector2 mousePosition = Input.mousePosition;
                    // Screen y is carried in the z slot of the vector passed on for conversion.
                    Vector3 mousePosition2D = new Vector3(mousePosition.x, 0, mousePosition.y);
                    Vector3 worldPosition = ConvertScreenToWorldCoordinates(mousePosition2D);
                    if (rotationAction == "waitForRotation")
                    {
                        rotationAction = "onRotation";
                        rotationIndicatorStartingAngle = AngleBetweenTwoVectors(new Vector3(0f, 0f, 0f), worldPosition);
                    }
                    else if (rotationAction == "onRotation")
                    {
                        // Rotation is relative to where the drag began: a start angle of 30 and a
                        // current angle of 75 give a board yaw of 45.
                        rotationAngle = AngleBetweenTwoVectors(new Vector3(0f, 0f, 0f), worldPosition) - rotationIndicatorStartingAngle;
                        rotationIndicator.transform.eulerAngles = new Vector3(0f, float.Parse(string.Empty + rotationAngle), 0f);
                    coinsHolder.transform.eulerAngles = new Vector3(0f, float.Parse(string.Empty + rotationAngle), 0f);

                }
                } else if (!Input.GetMouseButton(0) && rotationAction == "onRotation" && !MainMenuUI.instance.isAimCardOpen)
                {

                    // isUIHit is read right after RayCastFunctionFor2D. When it is set, the
                    // tutorial is closed instead of advanced, but the rotation still completes
                    // below.
                    RayCastFunctionFor2D();
                    if (!isUIHit)
                    {
                    // Tutorial steps on release: scene 0 moves to 1, scene 3 moves to 4, and scene
                    // 4 starts step 10. Any other scene except 101 cancels a pending
                    // InitialstartTutorialmain invoke and starts step 10.
                    if (CONTROLLER.Tutorial == 1)
                    {
                        if (MainMenuUI.instance.TutorialScene == 0)
                        {
                            MainMenuUI.instance.TutorialScene = 1;
                            MainMenuUI.instance.startTutorial(1);
                        }
                        else if (MainMenuUI.instance.TutorialScene == 4 || MainMenuUI.instance.TutorialScene == 3)
                        {
                            if (CONTROLLER.Tutorial == 1)
                            {
                                if (MainMenuUI.instance.TutorialScene == 3)
                                {
                                    MainMenuUI.instance.TutorialScene = 4;
                                    MainMenuUI.instance.startTutorial(4);
                                }
                                else if (MainMenuUI.instance.TutorialScene != 101)
                                {
                                    MainMenuUI.instance.startTutorial(10);
                                }

                            }

                        }
                        else if (MainMenuUI.instance.TutorialScene != 101)
                        {
                            CancelInvoke("InitialstartTutorialmain");
                            MainMenuUI.instance.startTutorial(10);
                        }
                    }
                    }
                    else
                    {
                        MainMenuUI.instance.CloseTheTutorial();
                    }


                rotationIndicator.transform.position = hideRotationIndicator;

                for (byte i = 0; i < noOfCoins; i++)
                {
                    coin[i].clip.transform.position = new Vector3(coin[i].clip.transform.position.x, coin[i].clip.transform.position.y, coin[i].clip.transform.position.z);
                    coin[i].clip.transform.eulerAngles = new Vector3(coin[i].clip.transform.eulerAngles.x, coin[i].clip.transform.eulerAngles.y, coin[i].clip.transform.eulerAngles.z);
                }
                // Rebuilding p0 and p1 from the clips' world positions carries the finished
                // rotation into the coin vectors.
                UpdateCoinVectors();
                action = 1;

                SetComputerStrikingParameters();

            }
        }
    }
    /// <summary>
    /// Handles the local user's drag-to-rotate, which is active only in game and when tossWonBy is
    /// "user". Every call marks the striker as clicked, and whenever PhotonBoltScript.isMultiplayer
    /// is false it requests a rejoin update. The drag works as in AllowPlayer2ToRotateCoins. On
    /// release, multiplayer also sends the final yaw, and outside PhotonBolt it stores a match
    /// state string.
    /// </summary>
    private void AllowUserToRotateEntireCoins()
    {
        
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
        {
            MainMenuUI.instance.GameClientInstance.SavePlayersInProps();
        }

        if (CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn)
        {
            if (!PhotonBoltScript.isMultiplayer)
            {
                CONTROLLER.readyToRejoinUpdate = true;
            }
        }

        CONTROLLER.isStrikerClicked = true;

        if (CONTROLLER.isInGame && tossWonBy == "user")
        {
            if (Input.GetMouseButton(0))
            {

                Vector2 mousePosition = Input.mousePosition;
                Vector3 mousePosition2D = new Vector3(mousePosition.x, 0, mousePosition.y);
                Vector3 worldPosition = ConvertScreenToWorldCoordinates(mousePosition2D);
                if (rotationAction == "waitForRotation")
                {
                    rotationAction = "onRotation";
                    rotationIndicatorStartingAngle = AngleBetweenTwoVectors(new Vector3(0f, 0f, 0f), worldPosition);

                }
                else if (rotationAction == "onRotation")
                {
                    rotationAngle = AngleBetweenTwoVectors(new Vector3(0f, 0f, 0f), worldPosition) - rotationIndicatorStartingAngle;
                    rotationIndicator.transform.eulerAngles = new Vector3(0f, float.Parse(string.Empty + rotationAngle), 0f);
                    coinsHolder.transform.eulerAngles = new Vector3(0f, float.Parse(string.Empty + rotationAngle), 0f);
                }
            }
            else if ((!Input.GetMouseButton(0) && rotationAction == "onRotation" && !MainMenuUI.instance.isAimCardOpen))
            {
                
                RayCastFunctionFor2D();
                if (!isUIHit)
                {
                if (CONTROLLER.Tutorial == 1)
                {
                    if (MainMenuUI.instance.TutorialScene == 0)
                    {
                            MainMenuUI.instance.TutorialScene = 1;
                            MainMenuUI.instance.startTutorial(1);
                    }
                    else if (MainMenuUI.instance.TutorialScene == 4 || MainMenuUI.instance.TutorialScene == 3)
                    {
                        if (CONTROLLER.Tutorial == 1)
                        {
                            if (MainMenuUI.instance.TutorialScene == 3)
                            {
                                MainMenuUI.instance.TutorialScene = 4;
                                MainMenuUI.instance.startTutorial(4);
                            }
                            else if (MainMenuUI.instance.TutorialScene != 101)
                            {
                                MainMenuUI.instance.startTutorial(10);
                            }

                        }

                    }
                    else if (MainMenuUI.instance.TutorialScene != 101)
                    {
                        CancelInvoke("InitialstartTutorialmain");
                        MainMenuUI.instance.startTutorial(10);
                    }
                }
                }
                else
                {
                    MainMenuUI.instance.CloseTheTutorial();
                }







                rotationIndicator.transform.position = hideRotationIndicator;


                // The message "7|yaw" carries the final board rotation. SettingInitialAngleInBoard
                // reads the same layout, with the yaw in field 1.
                if (CONTROLLER.isMultiPlayer)
                {
                    MainMenuUI.instance.googlePlayScript.sendMsg("7" + "|" + rotationIndicator.transform.eulerAngles.y, false);
                }

                for (byte i = 0; i < noOfCoins; i++)
                {
                    coin[i].clip.transform.position = new Vector3(coin[i].clip.transform.position.x, coin[i].clip.transform.position.y, coin[i].clip.transform.position.z);
                    coin[i].clip.transform.eulerAngles = new Vector3(coin[i].clip.transform.eulerAngles.x, coin[i].clip.transform.eulerAngles.y, coin[i].clip.transform.eulerAngles.z);
                }
                UpdateCoinVectors();
                action = 1;

                if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
                {
                    PostUpdateVectorForUser2();
                    // The state string has thirteen pipe-separated fields in a fixed order,
                    // starting with 0 and strikeBy and ending with the two pass-and-play
                    // trick-shot values. Anything that splits it depends on this order.
                    MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4 = 0 + "|" + MainMenuUI.instance.MainGameController.strikeBy + "|" + MainMenuUI.instance.MainGameController.boardAction + "|" + MainMenuUI.instance.MainGameController.shotNumber + "|" + MainMenuUI.instance.MainGameController.queenCoveredBy + "|" + MainMenuUI.instance.MainGameController.queenCoveringShot + "|" + MainMenuUI.instance.MainGameController.queenPocketedInThisTurn + "|" + MainMenuUI.instance.MainGameController.isQueenCoverd + "|" + MainMenuUI.instance.MainGameController.strikerAction + "|" + MainMenuUI.instance.UserPointsPassAndplay.text + "|" + MainMenuUI.instance.AIPointsPassAndPlay.text + "|" + MainMenuUI.instance.MainGameController.TrickShotPassPlayUser + "|" + MainMenuUI.instance.MainGameController.TrickShotPassPlayUser2;
                    MainMenuUI.instance.SetMatchState(MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4);
                }

            }
        }
    }

    /// <summary>
    /// Each call steps computerRotationVal by 2 degrees, up to 60 and then back down to
    /// coinSetRotationValue, and applies it to the indicator and coinsHolder. At the bottom of the
    /// swing a computer toss hands over. Pass-and-play goes to AllowPlayer2ToRotateCoins; otherwise
    /// a turn message shows, the coin vectors are rebuilt, striking parameters are set and action
    /// becomes 11. After a user toss, action goes to 0 and the swing restarts from 0.
    /// </summary>
    public void AllowComputerToRotateEntireCoins()  // Rotate the coins to compute shoot
    {
        
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
        {
            MainMenuUI.instance.GameClientInstance.SavePlayersInProps();
        }

        // Chat is cleared only when the grid list exists and the game is multiplayer. Every grid
        // item is destroyed through NGUITools before the list is emptied and the chat count set to
        // -1.
        if (InGameChat.instance.uiGridItems != null)
        {
            if (CONTROLLER.isMultiPlayer)
            {
                InGameChat.instance.numberOfChats = -1;
                chat = false;
                text = false;
                emoji = false;
                InGameChat.instance.chatPanelActivated = false;
                foreach (GameObject uiGridItem in InGameChat.instance.uiGridItems) {
                    NGUITools.Destroy(uiGridItem);
                }
                InGameChat.instance.uiGridItems.Clear();
            }
        }
        // Starting from 0, thirty calls reach 60 and flip the direction. With a
        // coinSetRotationValue of 20, another twenty calls bring it down to the hand-over.
        if (forwardRotation)
        {
            computerRotationVal += 2f;
            if (computerRotationVal >= 60f)
            {
                forwardRotation = false;
            }
        }
        else if (!forwardRotation)
        {
            computerRotationVal -= 2f;
            if (computerRotationVal <= coinSetRotationValue)
            {
                if (tossWonBy == "computer")
                {
                    if (MainMenuUI.instance.isFrommpassandPlay)
                    {
                        AllowPlayer2ToRotateCoins();
                        // This return skips the yaw assignment below, so the board keeps the angle
                        // applied by the previous call.
                        return;
                    }

                    rotationIndicator.transform.position = hideRotationIndicator;

                    if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                    {
                        ShowInstruction(true, CONTROLLER.OpponentName + " Turn");
                    }
                    else if (!MainMenuUI.instance.isFrommpassandPlay)
                    {
                        ShowInstruction(true, "Mobile Turn");
                    }

                    UpdateCoinVectors();

                    SetComputerStrikingParameters();
                    action = 11;
                }
                else
                {
                    action = 0;
                    computerRotationVal = 0f;
                    forwardRotation = true;
                }
            }
        }
        // The yaw is applied after the branches, so the step that triggers a hand-over is still
        // drawn, except on the pass-and-play return.
        rotationIndicator.transform.eulerAngles = new Vector3(0f, computerRotationVal, 0f);
        coinsHolder.transform.eulerAngles = new Vector3(0f, computerRotationVal, 0f);

        // In pass-and-play without a fake player, strikeBy is set to "user" on every call,
        // including the call that hands over.
        if (MainMenuUI.instance.isFrommpassandPlay && !CONTROLLER.FakePlayer)
        {
            strikeBy = "user";
        }
    }
    /// <summary>
    /// Both p0 and p1 take the clip's world x and z, so a coin moved by a transform change starts
    /// with no gap between its two vectors.
    /// </summary>
    public void UpdateCoinVectors()
    {
        for (int i = 0; i < noOfCoins; i++)
        {
            coin[i].p0 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
            coin[i].p1 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
        }
    }

    /// <summary>
    /// Sets the striker as clicked, zeros lastClickTime and clears firstHit. ChatUITouched does the
    /// same except firstHit, and also sets chatTouch.
    /// </summary>
    public void UITouched()
    {
        CONTROLLER.isStrikerClicked = true;
        lastClickTime = 0f;
        firstHit = false;

    }
    public void ChatUITouched() // Panel and Chat button touched
    {

        chatTouch = true;
        CONTROLLER.isStrikerClicked = true;
        lastClickTime = 0f;

    }

    public void HitTheStriker()
    {
    }

    /// <summary>
    /// Fires a hit only when CONTROLLER.DragHit is 1. It records tutval as HitpowerValue times 100,
    /// so 0.75 gives 75, before ButtonForHit and AnimForRevert run.
    /// </summary>
    public void check1()
    {
        if (CONTROLLER.DragHit == 1)
        {
            tutval = SliderValuePrinter.HitpowerValue * 100;
            ButtonForHit();
            AnimForRevert();
        }
    }
    public void AnimForRevert()
    {
        animval = 888;
    }
    /// <summary>
    /// In Timer mode for multiplayer or CAF, the hit is refused once timerval is 1.5 or less, and
    /// at 1 or less the aiming aids are hidden too. Otherwise it arms the shot: hitit is set,
    /// strikerAction becomes "positionTheStriker1", and the power is the slider value times 10, so
    /// a scroll value of 0.6 gives 6. The chat panel is then hidden.
    /// </summary>
    public void ButtonForHit()
    {
        if (CONTROLLER.gameMode == "Timer")
        {
            if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF)
            {
                if (timerScript.timerval <= 1.5f)
                {
                    if (timerScript.timerval <= 1f)
                    {
                        directionArrow.SetActive(false);
                        BoardDeflection.SetActive(false);
                        ghostBall.SetActive(false);
                        HitScrollBar.SetActive(false);
                    }
                    return;
                }
            }
        }
        firstHit = false;
        UITouched();
        strikerAction = "positionTheStriker1";
        hitit = true;
        hSliderValue = sliderVal.scrollValue;

        hSliderValue = hSliderValue * 10;

        hideTheChatPanel();

        // In single player without a fake player, a running tutorial moves to step 10 when the hit
        // is pressed.
        if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
        {
            if (CONTROLLER.gameMode != "Timer" || CONTROLLER.gameMode != "TrickShot")
            {
                if (CONTROLLER.Tutorial == 1)
                {
                    MainMenuUI.instance.startTutorial(10);
                }
            }
        }
    }

    /// <summary>
    /// Reads a "tag|x|z" message. Slerp with t of 1 returns the target, so the striker moves
    /// straight to (x, 0, z).
    /// </summary>
    public void UpdateTheStriker(string data)
    {
        string[] rs = data.Split('|');
        Vector3 v = new Vector3(float.Parse(rs[1]), 0f, float.Parse(rs[2]));
        striker.transform.position = Vector3.Slerp(striker.transform.position, v, 1f);
    }

    /// <summary>
    /// Uses the same message layout, with field 1 as the arrow's yaw; a t of 1 again lands exactly
    /// on the target.
    /// </summary>
    public void UpdateTheAngle(string data)
    {
        string[] rs = data.Split('|');
        Vector3 v = new Vector3(0f, float.Parse(rs[1]), 0f);
        directionArrow.transform.eulerAngles = Vector3.Slerp(directionArrow.transform.eulerAngles, v, 1f);
    }

    /// <summary>
    /// Applies a remote board rotation: the yaw from field 1 is set on both the indicator and
    /// coinsHolder, and the indicator is hidden. Coin vectors are then rebuilt from the new
    /// positions, the striker is marked clicked and action becomes 1, as in the local release path
    /// after a drag.
    /// </summary>
    public void SettingInitialAngleInBoard(string data)
    {
        string[] rs = data.Split('|');
        Vector3 v = new Vector3(0f, float.Parse(rs[1]), 0f);
        rotationIndicator.transform.eulerAngles = Vector3.zero;
        coinsHolder.transform.eulerAngles = Vector3.zero;
        rotationIndicator.transform.eulerAngles = v;        
        coinsHolder.transform.eulerAngles = v;
        
        for (byte i = 0; i < noOfCoins; i++)
        {
            coin[i].clip.transform.position = new Vector3(coin[i].clip.transform.position.x, coin[i].clip.transform.position.y, coin[i].clip.transform.position.z);
            coin[i].clip.transform.eulerAngles = new Vector3(coin[i].clip.transform.eulerAngles.x, coin[i].clip.transform.eulerAngles.y, coin[i].clip.transform.eulerAngles.z);
        }

        rotationIndicator.transform.position = hideRotationIndicator; // Remove the indicator Circle

        UpdateCoinVectors();

        CONTROLLER.isStrikerClicked = true;
        action = 1;
    }

    /// <summary>
    /// Only stores the raw string in UpdateCoinsVal; nothing in this method parses it.
    /// </summary>
    public void CheckTheCoinsaft(string data)
    {
        UpdateCoinsVal = data;
    }
}
