/*
 * Prepares the next shot: it settles who strikes, user or computer, and then moves the striker's
 * scan rectangle, placement boundaries, start position and aim angle to that player's side of the
 * board. In networked and fake-opponent games, turn ownership comes from state shared on
 * TimerBarScript and MultiplayerTimerBar, and the result is written back so those bars agree with
 * strikeBy. In pass-and-play, strikeByForPassandPlay picks the side and the HUD and camera are
 * turned to face it. Depending on mode, the method also picks the striker skin and, when action
 * equals 111, starts the user or AI turn. It ends by tweening the camera, redrawing guide lines
 * and hiding aiming widgets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using DG.Tweening;
using DG;
using Facebook.Unity;


public partial class GameController : MonoBehaviour


{
    /// <summary>
    /// strikeBy is both read and rewritten here, so the order of the blocks matters. The mode
    /// blocks near the top settle strikeBy first. The side-specific setup further down only reads
    /// the settled value. Networked TrickShot toggles whatever strikeBy the previous call left
    /// behind, so calling this twice for one turn change would flip the striker twice.
    /// </summary>
    public void ChangeStrikerScanReferences()
    {
        // The count is rebuilt from zero on every call and covers only the first noOfCoins entries
        // of coin. A coin counts only when its status string is exactly "onBoard".
        coinonBoard = 0;

        for (int i = 0; i < noOfCoins; i++)
        {
            if (coin[i].coinStatus == "onBoard")
            {
                coinonBoard++;
            }
        }
        // issueval rises by one per call only while exactly one coin is on the board and the game
        // screen object is active. With zero coins, or with two or more, it is left unchanged.
        if (coinonBoard == 1 && MainMenuUI.instance.obj_GameScreen.activeSelf)
        {
            issueval += 1;
        }


        // The double-click flag and the deflection preview from the last shot are cleared before
        // the new striker is set up.
        CONTROLLER.isStrikerDoubleClicked = false;
        BoardDeflection.SetActive(false);

        // In single-player Timer and TrickShot the user always takes the shot. Networked and
        // fake-opponent games decide strikeBy in the blocks below.
        if ( CONTROLLER.gameMode == "Timer" || CONTROLLER.gameMode == "TrickShot")
        {
            if (!CONTROLLER.isMultiPlayer)
            {
                strikeBy = "user";
            }
        }
        //multiplayer timer
        if ((CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)  )
        {
           

            // Non-Timer networked or fake-opponent games hide every aiming widget and refill the
            // turn timer. strikeBy changes here only when MultiplayerTimerBar.changeStrike has
            // been raised.
            if (CONTROLLER.gameMode != "Timer")
            {
                directionArrow.SetActive(false);
                BoardDeflection.SetActive(false);
                ghostBall.SetActive(false);
                HitScrollBar.SetActive(false);
                // changeStrike is a one-shot flag. It is cleared below after use, so the next call
                // does not switch players again unless something raises it again.
                if (MultiplayerTimerBar.changeStrike)
                {
                    // When the turn passes while a queen cover is still pending, the pending state
                    // is dropped and PlaceTheQueenBackOnTheBoard is called.
                    if (queenCoveringShot)
                    {
                        queenCoveringShot = false;
                        PlaceTheQueenBackOnTheBoard();
                        Debug.Log("queenCoveringShotfalse===29");
                    }
                    
                    // strikeBy follows controlBy. Any other controlBy value leaves strikeBy as it
                    // was, and that unchanged value is then written back to controlBy below.
                    if (MultiplayerTimerBar.controlBy == "computer")
                    {

                        strikeBy = "computer";
                    }
                    else if (MultiplayerTimerBar.controlBy == "user")
                    {
                        strikeBy = "user";
                    }
                    MultiplayerTimerBar.changeStrike = false;
                    // The timer value goes back to 1, timerval restarts at maxTimer and both
                    // highlighters refill to 1, so whoever strikes next starts with a full
                    // countdown.
                    mptime.val = 1;
                    mptime.timerval = mptime.maxTimer;
                    mptime.highlighterAi.fillAmount = 1;
                    mptime.highlighteruser.fillAmount = 1;
                    MultiplayerTimerBar.controlBy = strikeBy;
                }
                else
                {
                    // The same player keeps the turn, so only the countdown and the two
                    // highlighters are refilled.
                    mptime.val = 1;
                    mptime.timerval = mptime.maxTimer;
                    mptime.highlighterAi.fillAmount = 1;
                    mptime.highlighteruser.fillAmount = 1;

                }
            }
        }

        // Timer mode handles networked and fake-opponent games separately from the block above,
        // which skips Timer.
        if (CONTROLLER.gameMode == "Timer")
        {
           
            // Here TimerBarScript.controlBy decides the striker whether or not changeStrike is
            // set. The flag only adds the queen reset and is cleared after use.
            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
            {
             

                directionArrow.SetActive(false);
                BoardDeflection.SetActive(false);
                ghostBall.SetActive(false);
                HitScrollBar.SetActive(false);


                if (TimerBarScript.changeStrike)
                {
                    if (queenCoveringShot)
                    {
                        queenCoveringShot = false;
                        PlaceTheQueenBackOnTheBoard();
                        Debug.Log("queenCoveringShotfalse===30");
                        // isQueenCoverd is also cleared on this path. The non-Timer block above
                        // only resets queenCoveringShot.
                        isQueenCoverd = false;
                    }
                    if (TimerBarScript.controlBy == "computer")
                    {

                        strikeBy = "computer";
                    }
                    else if (TimerBarScript.controlBy == "user")
                    {
                        strikeBy = "user";
                        // firsthitPower is raised only in a real networked game, never for a fake
                        // opponent.
                        if (CONTROLLER.isMultiPlayer)// multiplayer specific condition.
                        {
                            firsthitPower = true;
                        }
                    }
                    TimerBarScript.changeStrike = false;
                }
                else
                {
                    // Without a pending switch, strikeBy is still rebuilt from controlBy, so both
                    // values stay equal even when no turn change was flagged.
                    if (TimerBarScript.controlBy == "user")
                    {

                        strikeBy = "user";

                        if (CONTROLLER.isMultiPlayer)// multiplayer specific condition.
                        {
                            firsthitPower = true;
                        }
                    }
                    else if (TimerBarScript.controlBy == "computer")
                    {
                        strikeBy = "computer";

                    }
                }

            }


        }


        // Networked TrickShot alternates the striker on every call. "computer" becomes "user", and
        // any other value, including "user", becomes "computer" and raises firsthitPower.
        if (CONTROLLER.gameMode == "TrickShot" && CONTROLLER.isMultiPlayer)
        {
            if (strikeBy == "computer")
            {
               
                strikeBy = "user";
                
            }
            else
            {
                if (CONTROLLER.isMultiPlayer)// multiplayer specific condition.
                {
                    firsthitPower = true;
                }
                strikeBy = "computer";
            }
        }


        // The settled striker is written back, so TimerBarScript.controlBy and strikeBy agree when
        // the next call reads them.
        if ((CONTROLLER.isMultiPlayer ||CONTROLLER.FakePlayer)   )
        {
            if (CONTROLLER.gameMode == "Timer" )
            {
                TimerBarScript.controlBy = strikeBy;
            }
        }
        // aa grows by one on every call. Highlights are reassigned only after strikeBy is final,
        // so they match the player set up below.
        aa += 1;
        AssigningHighLight();
        // A user shot outside pass-and-play always sets up the user's half, with the start z
        // forced negative.
        if (strikeBy == "user" && !MainMenuUI.instance.isFrommpassandPlay)
        {

            if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
            {
                if (CONTROLLER.gameMode != "Timer" || CONTROLLER.gameMode != "TrickShot")
                {
                    // InitialstartTutorialmainComp is invoked by name 0.3 s later. Renaming that
                    // method silently stops this call from working, because Unity resolves the
                    // name at run time.
                    if (tossWonBy == "computer" && CONTROLLER.Tutorial == 1)
                    {
                        Invoke("InitialstartTutorialmainComp", 0.3f);
                    }
                }
            }

            // The scan rectangle is the span between the two user markers, widened by one striker
            // diameter (2 × strikerRadius) on each side. For example, with strikerRadius 4 and a
            // left marker at x -60, z -160, left-top becomes (-68, -152). A right marker at x 60,
            // z -170 gives a right-bottom of (68, -178).
            strikerScanPointLeftTop.x = (userLeftBoundary.transform.position.x - (strikerRadius * 2));
            strikerScanPointLeftTop.y = (userLeftBoundary.transform.position.z + (strikerRadius * 2));

            strikerScanPointRightBottom.x = (userRightBoundary.transform.position.x + (strikerRadius * 2));
            strikerScanPointRightBottom.y = (userRightBoundary.transform.position.z - (strikerRadius * 2));

            // The placement boundaries switch to the user pair so that they match the scan
            // rectangle just computed.
            strikerPositionLeftBoundary = userLeftBoundary;
            strikerPositionRightBoundary = userRightBoundary;

            // x is kept, y is set to 0.01 and z is forced negative. The start therefore lands on
            // the user's half whatever sign z had from the previous turn.
            strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(strikerInitPosition.z));
            // Integer Random.Range excludes its maximum, so this yields -2, -1, 0 or 1. A 0 is
            // replaced by 2, and the +360 % 360 step then maps -2 to 358 and -1 to 359. The final
            // angle is therefore one of 358, 359, 1 or 2.
            strikerAngle = UnityEngine.Random.Range(-2, 2);
            if (strikerAngle == 0)
            {  // strikerAngle = 0... prevent
                strikerAngle = 2;
            }
            strikerAngle = (strikerAngle + 360) % 360;
            // The arrow's y rotation is the angle minus 90. For example, 358 gives 268 and 2 gives
            // -88.
            directionArrow.transform.eulerAngles = new Vector3(0f, strikerAngle - 90f, 0f);

            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
            {
                // In networked and fake games the striker is put at its start and the user turn
                // begins only when action equals 111. With any other value the striker stays where
                // it is.
                if (action == 111)
                {
                    striker.transform.position = strikerInitPosition;
                    startUserTurn();
                }
            }

            // x picks the striker skin: 1 uses picture[0], 2 to 11 use picture[1], and 12 and
            // above use picture[2]. Values below 1 change no texture here. x also indexes
            // OffsetVal directly, so every used value has to be within that array's length.
            int x = 0;
            if (CONTROLLER.isMultiPlayer)
            {
                // When MY_TEAM equals USER, the local player's skin and projectionColor are shown.
                // Otherwise the opponent's skin and a blue projection are shown, so each device
                // sees the striker colours from its own side.
                if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                {
                    x = CONTROLLER.currentStrikerMaterialUser;
                    cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
                }
                else
                {
                    x = CONTROLLER.currentStrikerMaterialOpponent;
                    cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = Color.blue;
                }

                if (x == 1)
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[0];
                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                }
                else if (x > 1 && x < 12)
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[1];
                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];

                }
                else if (x >= 1)
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[2];
                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                }

            }
            else if (CONTROLLER.FakePlayer)
            {
                // A fake opponent always shows the local user's skin on a user shot. The last case
                // tests x > 1, which after the two earlier cases still means 12 and above, the
                // same as the networked branch.
                x = CONTROLLER.currentStrikerMaterialUser;
                cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;

                if (x == 1)
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[0];
                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                }
                else if (x > 1 && x < 12)
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[1];
                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];

                }
                else if (x > 1)
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[2];
                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                }
            }
        }
        else
        {
            // This is the computer shot, or any shot in pass-and-play. A strikeBy that is neither
            // "user" nor "computer" skips all side setup.
            if (strikeBy == "user" || strikeBy == "computer")
            {



                // In pass-and-play, strikeByForPassandPlay rather than strikeBy decides which half
                // is set up.
                if (MainMenuUI.instance.isFrommpassandPlay)
                {
                    if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
                    {
                        if (CONTROLLER.gameMode != "Timer" || CONTROLLER.gameMode != "TrickShot")
                        {
                            // This repeats the tutorial hook of the user branch for pass-and-play
                            // games that are neither networked nor fake.
                            if (tossWonBy == "computer" && CONTROLLER.Tutorial == 1)
                            {
                                Invoke("InitialstartTutorialmainComp", 0.3f);
                            }
                        }
                    }
                    // The second pass-and-play player uses the computer-side markers with z forced
                    // positive. The TrickShot and non-TrickShot branches below do identical work
                    // here.
                    if (strikeByForPassandPlay == "computer")
                    {
                        if (CONTROLLER.gameMode == "TrickShot")
                        {
                            strikerScanPointLeftTop.x = (computerLeftBoundary.transform.position.x - (strikerRadius * 2));
                            strikerScanPointLeftTop.y = (computerLeftBoundary.transform.position.z + (strikerRadius * 2));

                            strikerScanPointRightBottom.x = (computerRightBoundary.transform.position.x + (strikerRadius * 2));
                            strikerScanPointRightBottom.y = (computerRightBoundary.transform.position.z - (strikerRadius * 2));

                            strikerPositionLeftBoundary = computerLeftBoundary;
                            strikerPositionRightBoundary = computerRightBoundary;

                            strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, Mathf.Abs(strikerInitPosition.z));

                        }
                        else
                        {
                            strikerScanPointLeftTop.x = (computerLeftBoundary.transform.position.x - (strikerRadius * 2));
                            strikerScanPointLeftTop.y = (computerLeftBoundary.transform.position.z + (strikerRadius * 2));

                            strikerScanPointRightBottom.x = (computerRightBoundary.transform.position.x + (strikerRadius * 2));
                            strikerScanPointRightBottom.y = (computerRightBoundary.transform.position.z - (strikerRadius * 2));

                            strikerPositionLeftBoundary = computerLeftBoundary;
                            strikerPositionRightBoundary = computerRightBoundary;

                            strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, Mathf.Abs(strikerInitPosition.z));

                        }


                        // Integer Random.Range gives 200 to 204 degrees. The later +360 % 360 step
                        // leaves these unchanged, so the arrow's y becomes 110 to 114.
                        strikerAngle = UnityEngine.Random.Range(200, 205);
                        // passAndPlayMode 1 mirrors the HUD for this player: the timer label moves
                        // to bottom-left with offset (50, 50), the Jitbar turns 180 degrees and
                        // the pause button moves to top-right.
                        if (CONTROLLER.passAndPlayMode == 1)
                        {
                            MainMenuUI.instance.MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
                            UIAnchor uIAnchor = MainMenuUI.instance.MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>();
                            uIAnchor.pixelOffset = new Vector2(50f, 50f);
                            Jitbar.transform.localEulerAngles = new Vector3(0, 0, 180);
                            gamescreenPauseBtn.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                            gamescreenPauseBtn.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-57, -36);
                            // A DragHit value stored as 0 selects the first Jitbar offset. A
                            // missing key or any other stored value selects the second.
                            if (PlayerPrefs.HasKey("DragHit") && PlayerPrefs.GetInt("DragHit") == 0)
                            {
                                MainMenuUI.instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;
                                MainMenuUI.instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(48, -146);
                            }
                            else
                            {
                                MainMenuUI.instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;
                                MainMenuUI.instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(46, -18);
                            }
                            // The camera holder's x is set to 90 first. iTween then turns its y to
                            // 0 linearly over 1.5 s.
                            CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(90, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
                            MainMenuUI.instance.OtherGameMode.SetActive(false);
                            iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 0, "time", 1.5, "easetype", "linear"));
                            // The striker is placed at z +165 directly, independent of the z held
                            // in strikerInitPosition.
                            striker.transform.position = new Vector3(strikerInitPosition.x, 0.01f, (Mathf.Abs(165)));
                            // In Timer mode the Blitz timer label is also turned 180 degrees so it
                            // reads the right way up for this player.
                            if (CONTROLLER.gameMode == "Timer")
                            {
                                BlitzTimerLabel.transform.localEulerAngles = new Vector3(0, 0, 180);
                            }
                        }
                        else if (CONTROLLER.passAndPlayMode == 2)
                        {
                            // passAndPlayMode 2 keeps the HUD unrotated and only moves the Jitbar
                            // and pause button offsets.
                            Jitbar.transform.localEulerAngles = new Vector3(0, 0, 0);
                            Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-61, 23);
                            gamescreenPauseBtn.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(33, 43);

                            striker.transform.position = new Vector3(strikerInitPosition.x, 0.01f, (Mathf.Abs(165)));
                            // Outside TrickShot the camera holder turns to y 180 with its x set to
                            // 49. In TrickShot the angle is redrawn from -2 to 1 and the start z
                            // is forced negative instead.
                            if (CONTROLLER.gameMode != "TrickShot")
                            {
                                iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 180, "time", 1.5, "easetype", "linear"));
                                CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(49, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
                            }
                            else
                            {
                                strikerAngle = UnityEngine.Random.Range(-2, 2);
                                strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(strikerInitPosition.z));
                            }
                        }
                    }
                    else
                    {
                        // The first pass-and-play player mirrors the branch above: user markers,
                        // start z negative, striker at z -165 and an angle drawn from -2 to 1.
                        strikerScanPointLeftTop.x = (userLeftBoundary.transform.position.x - (strikerRadius * 2));
                        strikerScanPointLeftTop.y = (userLeftBoundary.transform.position.z + (strikerRadius * 2));

                        strikerScanPointRightBottom.x = (userRightBoundary.transform.position.x + (strikerRadius * 2));
                        strikerScanPointRightBottom.y = (userRightBoundary.transform.position.z - (strikerRadius * 2));

                        strikerPositionLeftBoundary = userLeftBoundary;
                        strikerPositionRightBoundary = userRightBoundary;

                            strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(strikerInitPosition.z));

                        striker.transform.position = new Vector3(strikerInitPosition.x, 0.01f, -(Mathf.Abs(165)));


                        strikerAngle = UnityEngine.Random.Range(-2, 2);
                        // passAndPlayMode 1 returns the HUD to this player's orientation. The
                        // timer label goes to top-right at (-50, -50), the Jitbar is unrotated and
                        // the pause button moves to bottom-left.
                        if (CONTROLLER.passAndPlayMode == 1)
                        {
                            MainMenuUI.instance.MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                            UIAnchor uIAnchor = MainMenuUI.instance.MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>();
                            uIAnchor.pixelOffset = new Vector2(-50f, -50f);
                            Jitbar.transform.localEulerAngles = new Vector3(0, 0, 0);
                            gamescreenPauseBtn.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
                            gamescreenPauseBtn.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(33, 43);

                            // As on the other side, a DragHit value of 0 picks one Jitbar offset,
                            // and a missing key or any other value picks the other.
                            if (PlayerPrefs.HasKey("DragHit") && PlayerPrefs.GetInt("DragHit") == 0)
                            {
                                MainMenuUI.instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Right;
                                MainMenuUI.instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-48f, 157f);
                            }
                            else
                            {
                                MainMenuUI.instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Right;
                                MainMenuUI.instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-47, 27);
                            }
                            CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(90, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
                            MainMenuUI.instance.OtherGameMode.SetActive(false);
                            iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 0, "time", 1.5, "easetype", "linear"));
                            if (CONTROLLER.gameMode == "Timer")
                            {
                                BlitzTimerLabel.transform.localEulerAngles = new Vector3(0, 0, 0);
                            }
                        }
                        else if (CONTROLLER.passAndPlayMode == 2)
                        {
                            Jitbar.transform.localEulerAngles = new Vector3(0, 0, 0);
                            Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-61, 23);
                            gamescreenPauseBtn.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(33, 43);
                            // The camera turns back to y 0 only when its y is currently 180 or
                            // more and the mode is not TrickShot. Otherwise it stays as it is.
                            if (CameraController.instance.ThreeDcameraHolder.transform.eulerAngles.y >= 180f && CONTROLLER.gameMode != "TrickShot")
                            {
                                iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 0, "time", 1.5, "easetype", "linear"));
                                CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(49, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
                            }
                        }
                    }
                    // Both pass-and-play sides share this step: 0 becomes 2, then the angle is
                    // wrapped into 0 to 359. For example, -1 becomes 359 and 203 stays 203.
                    if (strikerAngle == 0)
                    {  // strikerAngle = 0... prevent
                        strikerAngle = 2;
                    }
                    strikerAngle = (strikerAngle + 360) % 360;
                    directionArrow.transform.eulerAngles = new Vector3(0f, strikerAngle - 90f, 0f);
                    // As in the user branch, only action 111 places the striker and starts the
                    // user turn in networked or fake games.
                    if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                    {
                        if (action == 111)
                        {
                            striker.transform.position = strikerInitPosition;
                            startUserTurn();
                        }
                    }
                    // The skin choice matches the user branch, except that the last case has no
                    // lower bound. Here x of 0 or below also takes picture[2] and reads
                    // OffsetVal[x].
                    int x = 0;
                    if (CONTROLLER.isMultiPlayer)
                    {
                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            x = CONTROLLER.currentStrikerMaterialUser;
                            cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
                        }
                        else
                        {
                            x = CONTROLLER.currentStrikerMaterialOpponent;
                            cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = Color.blue;
                        }

                        if (x == 1)
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[0];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                        }
                        else if (x > 1 && x < 12)
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[1];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];

                        }
                        else
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[2];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                        }

                    }
                    else if (CONTROLLER.FakePlayer)
                    {
                        x = CONTROLLER.currentStrikerMaterialUser;
                        cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;

                        if (x == 1)
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[0];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                        }
                        else if (x > 1 && x < 12)
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[1];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];

                        }
                        else
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[2];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                        }
                    }

                }
                else
                {
                    // A computer shot outside pass-and-play raises firsthitPower only for a real
                    // networked game.
                    if (strikeBy == "computer")
                    {
                        if (CONTROLLER.isMultiPlayer)// multiplayer specific condition.
                        {
                            firsthitPower = true; 
                        }
                   

                        // Integer Random.Range gives 250 to 254 degrees, which stay the same after
                        // wrapping. The arrow's y becomes 160 to 164.
                        strikerAngle = UnityEngine.Random.Range(250, 255);
                        strikerAngle = (strikerAngle + 360) % 360;
                        directionArrow.transform.eulerAngles = new Vector3(0f, strikerAngle - 90f, 0f);

                        // In TrickShot the computer shoots from the user's markers with z forced
                        // negative. In other modes it uses the computer markers with z forced
                        // positive.
                        if (CONTROLLER.gameMode == "TrickShot")
                        {
                            strikerScanPointLeftTop.x = (userLeftBoundary.transform.position.x - (strikerRadius * 2));
                            strikerScanPointLeftTop.y = (userLeftBoundary.transform.position.z + (strikerRadius * 2));

                            strikerScanPointRightBottom.x = (userRightBoundary.transform.position.x + (strikerRadius * 2));
                            strikerScanPointRightBottom.y = (userRightBoundary.transform.position.z - (strikerRadius * 2));

                            strikerPositionLeftBoundary = userLeftBoundary;
                            strikerPositionRightBoundary = userRightBoundary;

                            strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(strikerInitPosition.z));
                        }
                        else
                        {
                            strikerScanPointLeftTop.x = (computerLeftBoundary.transform.position.x - (strikerRadius * 2));
                            strikerScanPointLeftTop.y = (computerLeftBoundary.transform.position.z + (strikerRadius * 2));

                            strikerScanPointRightBottom.x = (computerRightBoundary.transform.position.x + (strikerRadius * 2));
                            strikerScanPointRightBottom.y = (computerRightBoundary.transform.position.z - (strikerRadius * 2));

                            strikerPositionLeftBoundary = computerLeftBoundary;
                            strikerPositionRightBoundary = computerRightBoundary;

                            strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, Mathf.Abs(strikerInitPosition.z));
                            // With a fake opponent in Timer mode and action 111, the AI turn is
                            // started first. The striker search state is then reset before
                            // PositionTheStriker runs: the coin index list is rebuilt from length
                            // 0, and the search starts rightwards from strikerInitPosition.x with
                            // step 1 and both limit flags cleared.
                            if (CONTROLLER.gameMode == "Timer" && CONTROLLER.FakePlayer && action == 111)
                            {
                                if (strikeBy == "computer")
                                {
                                    Debug6.text = "computerstrike5555555";
                                    // action moves off 111 before startAITurn. The action == 111
                                    // checks further down therefore do not match on this path,
                                    // unless something in between sets action back.
                                    action = 1001;//for event...
                                    startAITurn();
                                }
                                coinIndexArrayLength = 0;
                                GetCoinsIndexToBeScanForStrikerPosition();
                                preferredStrikerPositioningSide = "right";
                                strikerTempX = 1;
                                strikerOriginX = strikerInitPosition.x;
                                preferredStrikerPosition = strikerInitPosition;
                                rightSideLimitReached = false;
                                leftSideLimitReached = false;
                                PositionTheStriker();
                                // After positioning, the striker returns to normal scale, is
                                // marked "onBoard" again and is placed at strikerInitPosition.
                                striker.transform.localScale = strikerNormalScale;
                                coin[strikerIndex].coinStatus = "onBoard";
                                striker.transform.position = strikerInitPosition;
                            }
                            else if (CONTROLLER.FakePlayer && CONTROLLER.gameMode != "Timer" && action == 111)
                            {
                                if (strikeBy == "computer")
                                {
                                    Debug6.text = "computerstrike666666666666666";
                                    action = 1001;//for event...
                                    startAITurn();
                                    directionArrow.SetActive(false);
                                    BoardDeflection.SetActive(false);
                                    ghostBall.SetActive(false);
                                    HitScrollBar.SetActive(false);
                                }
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
                                striker.transform.position = strikerInitPosition;
                            }

                            // In a networked game the AI turn starts from strikerInitPosition only
                            // while action is still 111, and the aiming widgets are hidden.
                            if (CONTROLLER.isMultiPlayer && action == 111)
                            {
                                    if (strikeBy == "computer")
                                    {
                                        striker.transform.position = strikerInitPosition;
                                        startAITurn();
                                        directionArrow.SetActive(false);
                                        BoardDeflection.SetActive(false);
                                        ghostBall.SetActive(false);
                                        HitScrollBar.SetActive(false);
                                        
                                    }
                            }
                            else if (CONTROLLER.FakePlayer)
                            {
                                if (CONTROLLER.gameMode != "Timer")
                                {
                                    if (action == 111)
                                    {
                                        if (strikeBy == "computer")
                                        {
                                            striker.transform.position = strikerInitPosition;
                                            startAITurn();
                                            directionArrow.SetActive(false);
                                            BoardDeflection.SetActive(false);
                                            ghostBall.SetActive(false);
                                            HitScrollBar.SetActive(false);
                                        }
                                    }
                                }
                            }





                        }

                    

                        // The skin mapping is the reverse of the user branch. With MY_TEAM equal
                        // to USER, a computer shot shows the opponent's skin with a blue
                        // projection.
                        int x = 0;
                        if (CONTROLLER.isMultiPlayer)
                        {
                            if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                            {
                                x = CONTROLLER.currentStrikerMaterialOpponent;
                                cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = Color.blue;
                            }
                            else
                            {
                                x = CONTROLLER.currentStrikerMaterialUser;
                                cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
                            }

                            if (x == 1)
                            {
                                MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[0];
                                MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                            }
                            else if (x > 1 && x < 12)
                            {
                                MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[1];
                                MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];

                            }
                            else if (x >= 1)
                            {
                                MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[2];
                                MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                            }
                        }
                        else if (CONTROLLER.FakePlayer)
                        {
                            // A fake opponent's computer shot always shows the opponent's skin and
                            // a blue projection.
                            x = CONTROLLER.currentStrikerMaterialOpponent;
                            cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = Color.blue;
                            if (x == 1)
                            {
                                MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[0];
                                MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                            }
                            else if (x > 1 && x < 12)
                            {
                                MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[1];
                                MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];

                            }
                            else if (x >= 1)
                            {
                                MainMenuUI.instance.BuyStrike.Model1.mainTexture = MainMenuUI.instance.BuyStrike.picture[2];
                                MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[x];
                            }
                        }
                    }
                }
            }

        }

        // The camera only moves for a user shot. A computer shot leaves CameraHolder where it is.
        if (strikeBy == "user")
        {
            Vector3 camPos = new Vector3(0f, 150f, -95f);
            if (CONTROLLER.isMultiPlayer)
            {
                if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                {
                    camPos = new Vector3(0f, 150f, -95f);
                }
                else
                {
                    camPos = new Vector3(0f, 150f, 110f);
                }
            }
            else
            {
                camPos = new Vector3(0f, 150f, -95f);
            }
            camPos = new Vector3(0f, 0f, 15);
            // CameraHolder is tweened linearly over 0.4 s to whatever camPos holds at this point,
            // which is (0, 0, 15) after the assignment above.
            iTween.MoveTo(CameraHolder, iTween.Hash("position", camPos, "time", 0.4f, "easetype", "linear"));

        }

        // Guide lines are redrawn with a first argument of 100 and the current hSliderValue once
        // the new aim angle and side are set.
        UpdateGuideLines((100f), hSliderValue);
        nextturn = false;

        // MultiplayerTimerBar.controlBy takes the final strikeBy in every mode. The non-Timer
        // block at the top of the next call therefore starts from this turn's striker.
        MultiplayerTimerBar.controlBy = strikeBy;

        // This is done last, so in non-Timer networked and fake-opponent games the aiming widgets
        // end up hidden even if a branch above turned them on.
        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            
            if (CONTROLLER.gameMode != "Timer")
            {
                
                directionArrow.SetActive(false);
                BoardDeflection.SetActive(false);
                ghostBall.SetActive(false);
                HitScrollBar.SetActive(false);
            }
        }


    }
   
}
