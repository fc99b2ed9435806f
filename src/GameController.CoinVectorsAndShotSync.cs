/*
 * Steps each coin's motion vector with damping and a stop threshold, and drives the local striker
 * from touch input through a string-keyed state machine: wait, position, aim, then fire by seeding
 * the striker's p0 and p1 and switching boardAction to "coinMovement". Shots and board states also
 * arrive as delimited strings. playThePassVal replays an opponent's strike, CheckTheCoins and
 * CheckTheCoinsOnlyCoinPosition snap every coin to received positions and statuses, and the
 * handshake method advances ackNumber and cancels a pending resend. CompleteShot closes a shot by
 * settling the turn, resetting the striker and publishing points or a rejoin snapshot. The methods
 * share the coin array, the per-turn pocket flags, and the boardAction and strikerAction strings,
 * so a changed string value has to match every place it is compared.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Has an empty body, so calling it changes no state.
    /// </summary>
    public void HardodedMinus()
    {
    }

    /// <summary>
    /// Steps one coin's motion. Mode 0 derives velocity from the endpoints (v = p1 - p0). Modes 1
    /// and 2 damp the stored velocity and rebuild p1 = p0 + v. Any other mode value leaves both
    /// untouched. Every call then runs MakeVector and CheckHolesVector. Every mode except 2 also
    /// runs HoldVector for a coin whose status is "onBoard".
    /// </summary>
    private void UpdateVector(CoinInfo v, byte fromPoints)
    {
        // Cleared on every step. The user replay path in StrikerAction's release branch needs
        // hitit true, so it stays closed until hitit is set true again, as Replay does.
        hitit = false;
        if (fromPoints == 0)
        {
            // Worked example: p0 (10, 20) and p1 (13, 16) give velocity (3, -4), which is a speed
            // of 5.
            v.vx = v.p1.x - v.p0.x;
            v.vy = v.p1.y - v.p0.y;
        }
        else if (fromPoints == 1 || fromPoints == 2)
        {
            // Damping factor applied per step. It is 0.97 for the striker and for every other coin
            // type alike.
            float d;
            if (v.type == "Striker")
            {
                d = 0.97f;
            }
            else
            {
                d = 0.97f;
            }
            if (v.type == "Striker")
            {
                v.vx *= d;
                v.vy *= d;
            }
            else
            {
                // One-time override. When this coin's number matches tempNoCoin while
                // firsthitPower is false and ackFirstShot is true, its velocity is zeroed instead
                // of damped. tempNoCoin then becomes -1, so the override cannot fire again for it.
                if (tempNoCoin == v.CoinNo && !firsthitPower && ackFirstShot)
                {
                    v.vx = 0;
                    v.vy = 0;
                    tempNoCoin = -1;
                }
                else
                {
                    v.vx *= d;
                    v.vy *= d;
                }
            }

            // Speed after damping. Below 0.5 the coin is stopped outright, so the geometric decay
            // reaches zero in a finite number of steps. Example: velocity (10, 0) loses 3 percent
            // per step and falls below 0.5 after 99 steps (10 × 0.97^99 ≈ 0.49), and is then
            // zeroed.
            float M = Mathf.Sqrt(v.vx * v.vx + v.vy * v.vy);

            if (v.type == "Striker")
            {
                if (M < 0.5)
                {
                    v.vx = 0;
                    v.vy = 0;
                }
            }
            else
            {
                if (M < 0.5)
                {
                    v.vx = 0;
                    v.vy = 0;
                }
            }

            // p1 is rebuilt from p0 and the new velocity, so after modes 1 and 2 p1 sits one step
            // ahead of p0. A stopped coin ends with p1 equal to p0.
            v.p1.x = v.p0.x + v.vx;
            v.p1.y = v.p0.y + v.vy;
        }



        // Mode 2 skips HoldVector. Modes 0 and 1 pass on-board coins through it before MakeVector
        // and the pocket check.
        if (fromPoints != 2)
        {
            if (v.coinStatus == "onBoard")
            {
                HoldVector(v);
            }
        }
        MakeVector(v);

        CheckHolesVector(v);
    }


    /// <summary>
    /// The CoinInfo argument does not affect which clip plays. The sound is skipped when no
    /// SoundController instance exists.
    /// </summary>
    private void CheckAndPlayBoardCollisionSound(CoinInfo v)
    {
        if (SoundController.instance != null)
        {
            SoundController.instance.PlaySound(5);
        }
    }

    /// <summary>
    /// Plays the same clip whatever collisionSpeed is passed. It reads SoundController.instance
    /// directly, so that instance has to exist when this is called.
    /// </summary>
    private void CheckAndPlayCoinCollisionSound(float collisionSpeed)
    {
        SoundController.instance.PlaySound(4);
    }

    /// <summary>
    /// Applies a received board snapshot of positions and statuses only. The data is split on '|',
    /// field 0 is skipped, and field i + 1 holds coin i as "x,z,S", where S is B, M or H. Example:
    /// a field "12.5,-3,B" places that coin at world (12.5, 0, -3) with status "onBoard". There
    /// must be at least noOfCoins + 1 fields. float.Parse uses the current culture.
    /// </summary>
    public void CheckTheCoinsOnlyCoinPosition(string data)
    {
        // While the menu is paused, the message is kept in tempCheckTheCoinsData and plsRecall is
        // raised instead of touching the board. A non-paused call clears both before applying
        // anything.
        if (MainMenuUI.isPaused)
        {
            tempCheckTheCoinsData = data;
            plsRecall = true;
            return;
        }
        plsRecall = false;
        tempCheckTheCoinsData = string.Empty;
        // The raw message is stored in UpdateCoinsVal and boardAction is set to
        // "WaitToStopCoinMovementPassed", so the block below runs on every non-paused call.
        UpdateCoinsVal = data;
        boardAction = "WaitToStopCoinMovementPassed";

        if (boardAction == "WaitToStopCoinMovementPassed")
        {
            // multiPlayerPos is rebuilt in coin order, so multiPlayerPos[i], read just after Add,
            // is coin i's received position.
            multiPlayerPos.Clear();
            string[] array = data.Split(new char[]
            {
                    "|"[0]
            });

            for (int i = 0; i < noOfCoins; i++)
            {
                string[] array2 = array[i + 1].Split(new char[]
                {
                        ","[0]
                });
                // The Vector3 converts to Vector2 by dropping its zero z, so item is (x, z) in
                // board terms. The coin is then placed at height 0.
                Vector2 item = new Vector3(float.Parse(array2[0]), float.Parse(array2[1]));
                multiPlayerPos.Add(item);
                CoinInfo coinInfo = coin[i];
                coinInfo.clip.transform.position = new Vector3(multiPlayerPos[i].x, 0f, multiPlayerPos[i].y);
                // p0 and p1 are both set to the new position, so a mode-0 UpdateVector on this
                // coin would derive zero velocity.
                coin[i].p0 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
                coin[i].p1 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
                // The single-letter codes map to the status strings compared throughout this
                // controller. Any other code is stored unchanged.
                if (array2[2] == "B")
                {
                    array2[2] = "onBoard";
                }
                else if (array2[2] == "M")
                {
                    array2[2] = "onMenu";
                }
                else if (array2[2] == "H")
                {
                    array2[2] = "onHole";
                }
                coin[i].coinStatus = array2[2];
                // Coins that are on the menu or in a hole are scaled to zero and moved to fixed x
                // and z coordinates, keeping only their height.
                if (coin[i].coinStatus == "onMenu")
                {
                    coinInfo.clip.transform.localScale = new Vector2(0f, 0f);
                    coinInfo.clip.transform.position = new Vector3(-1110f, coinInfo.clip.transform.position.y
                        , -3300f);
                }
                else if (coin[i].coinStatus == "onHole")
                {
                    coinInfo.clip.transform.localScale = new Vector2(0f, 0f);
                    coinInfo.clip.transform.position = new Vector3(-1110f, coinInfo.clip.transform.position.y
                        , -3300f);
                }
            }


            // Only Photon Bolt games continue into waitCoinmovementfn after the snapshot is
            // applied.
            if (PhotonBoltScript.isMultiplayer)
            {
                waitCoinmovementfn();
            }

            // With handshakes enabled, this returns whenever Photon Bolt multiplayer is off,
            // whatever value isFromGameOn has. Otherwise it sends the fixed "17|1" message.
            if (CONTROLLER.isEligibleForHandshake)
            {
                if ((CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn) && !PhotonBoltScript.isMultiplayer)
                {
                    return;
                }
                MainMenuUI.instance.googlePlayScript.sendMsg("17|1", false);
            }
        }
    }

    /// <summary>
    /// Applies a full end-of-shot snapshot. The data has two parts split on '$'. Part 0 holds the
    /// same "x,z,S" per-coin fields as CheckTheCoinsOnlyCoinPosition, with field 0 skipped. Part 1
    /// holds '|'-separated turn results in this order: pocketed count, queen covering shot, striker
    /// pocketed, queen pocketed, queenCoveredBy, black pocketed, white pocketed. The turn flags are
    /// set before any position is applied.
    /// </summary>
    public void CheckTheCoins(string data)
    {
        if (MainMenuUI.isPaused)
        {
            tempCheckTheCoinsData = data;
            plsRecall = true;
            return;
        }
        plsRecall = false;
        tempCheckTheCoinsData = string.Empty;
        UpdateCoinsVal = data;
        boardAction = "WaitToStopCoinMovementPassed";

        if (boardAction == "WaitToStopCoinMovementPassed")
        {
            string[] array1 = data.Split(new char[] { "$"[0] });
            string msg = string.Empty;
            msg = array1[1];

            string[] array = msg.Split(new char[]
            {
                    "|"[0]
            });

            noOfCoinsPocketedInThisTurn = int.Parse(array[0]);

            // Flags are read with Contains rather than equality. Any text containing "True" sets
            // the flag, and anything else, including "False", clears it.
            if (array[1].Contains("True"))
            {
                queenCoveringShot = true;
            }
            else
            {
                queenCoveringShot = false;
            }

            if (array[2].Contains("True"))
            {
                strikerPocketedInThisTurn = true;
            }
            else
            {
                strikerPocketedInThisTurn = false;
            }

            if (array[3].Contains("True"))
            {
                queenPocketedInThisTurn = true;
            }
            else
            {
                queenPocketedInThisTurn = false;
            }

            // queenCoveredBy takes field 4 as raw text without parsing.
            queenCoveredBy = array[4];

            if (array[5].Contains("True"))
            {
                blackPocketedInThisTurn = true;
            }
            else
            {
                blackPocketedInThisTurn = false;
            }

            if (array[6].Contains("True"))
            {
                whitePocketedInThisTurn = true;
            }
            else
            {
                whitePocketedInThisTurn = false;
            }

            multiPlayerPos.Clear();
            string[] array2 = array1[0].Split(new char[]
                       {
                        "|"[0]
                       });

            for (int i = 0; i < noOfCoins; i++)
            {
                // Outside Photon Bolt multiplayer, reaching a coin whose GameObject is named
                // "Striker" ends the whole method. Coins before it have been updated, that coin
                // and later ones keep their old state, and the follow-up and handshake steps below
                // are skipped.
                if (coin[i].clip.gameObject.name == "Striker" && !PhotonBoltScript.isMultiplayer)
                {
                    return;
                }
                string[] array3 = array2[i + 1].Split(new char[]
                {
                        ","[0]
                });
                Vector2 item = new Vector3(float.Parse(array3[0]), float.Parse(array3[1]));
                multiPlayerPos.Add(item);
                CoinInfo v = coin[i];
                v.clip.transform.position = new Vector3(multiPlayerPos[i].x, 0f, multiPlayerPos[i].y);
                coin[i].p0 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
                coin[i].p1 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
                if (array3[2] == "B")
                {
                    array3[2] = "onBoard";
                }
                else if (array3[2] == "M")
                {
                    array3[2] = "onMenu";
                }
                else if (array3[2] == "H")
                {
                    array3[2] = "onHole";
                }
                coin[i].coinStatus = array3[2];
                if (coin[i].coinStatus == "onMenu")
                {
                    v.clip.transform.localScale = new Vector2(0f, 0f);
                    v.clip.transform.position = new Vector3(-1110f, v.clip.transform.position.y, -3300f);
                }
                else if (coin[i].coinStatus == "onHole")
                {
                    v.clip.transform.localScale = new Vector2(0f, 0f);
                    v.clip.transform.position = new Vector3(-1110f, v.clip.transform.position.y, -3300f);
                }
            }

            if (PhotonBoltScript.isMultiplayer)
            {
                waitCoinmovementfn();
            }

            // Same handshake rule as CheckTheCoinsOnlyCoinPosition: it returns outside Photon Bolt
            // multiplayer, and otherwise sends "17|1" and logs.
            if (CONTROLLER.isEligibleForHandshake)
            {
                if ((CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn) && !PhotonBoltScript.isMultiplayer)
                {
                    return;
                }
                MainMenuUI.instance.googlePlayScript.sendMsg("17|1", false);
                UnityEngine.Debug.Log("localmulticheck===");
            }
        }
    }
    /// <summary>
    /// Closes a finished shot only for a Photon Bolt game waiting in
    /// "WaitToStopCoinMovementSender", or for a non-Photon game with CONTROLLER.isMultiPlayer set.
    /// Any other call returns without effect. The turn check and the coin-position update run
    /// before the striker is reset.
    /// </summary>
    public void CompleteShot(string msg)
    {
        if ((boardAction == "WaitToStopCoinMovementSender" && PhotonBoltScript.isMultiplayer) || (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer))
        {
            CheckForChangingTheTurn();
            AdditionalUpdateForCoinPosition();
            // An empty winner means play continues. A decided game skips the striker reset but
            // still publishes points below.
            if (winner == string.Empty)
            {

                nextturn = true;

                // The scan list is rebuilt, and the placement fields are reset to the right side,
                // step 1 and the striker's initial position before PositionTheStriker. This way
                // the call starts from these values rather than from the previous shot's.
                ChangeStrikerScanReferences();
                coinIndexArrayLength = 0;
                GetCoinsIndexToBeScanForStrikerPosition();
                preferredStrikerPositioningSide = "right";
                strikerTempX = 1;
                strikerOriginX = strikerInitPosition.x;
                preferredStrikerPosition = strikerInitPosition;
                rightSideLimitReached = false;
                leftSideLimitReached = false;
                PositionTheStriker();
                // Snapshot handling can scale the striker to zero or mark it off the board, so its
                // normal scale and "onBoard" status are restored here.
                striker.transform.localScale = strikerNormalScale;
                coin[strikerIndex].coinStatus = "onBoard";

                // Both branches hide the aiming guides. The user branch sets action 1081 and
                // clears CONTROLLER.isStrikerDoubleClicked, which StrikerAction checks before
                // entering positioning. The computer branch sets action 1001 and starts the AI
                // turn.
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
                    this.Debug6.text = "computerstrike11111111111111111";
                    action = 1001;
                    startAITurn();
                    directionArrow.SetActive(false);
                    BoardDeflection.SetActive(false);
                    ghostBall.SetActive(false);
                    HitScrollBar.SetActive(false);
                }
            }

            // Photon Bolt games send points to the opponent after a 1-second delay through Invoke.
            // Invoke looks the method up by its name string, so renaming
            // SendThePointsToTheOpponent makes this call do nothing without any error at compile
            // time.
            if (PhotonBoltScript.isMultiplayer && CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
            {
                Invoke("SendThePointsToTheOpponent", 1f);
            }
            if (!PhotonBoltScript.isMultiplayer && CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
            {
                SetThePointsToRoomProps();

                // Stores a 13-field '|' snapshot in this order: a leading 0, strikeBy,
                // boardAction, shotNumber, queenCoveredBy, queenCoveringShot,
                // queenPocketedInThisTurn, isQueenCoverd, strikerAction, both point labels, and
                // both pass-and-play trick-shot values. Booleans become "True" or "False". The
                // snapshot is then handed to SetMatchState.
                MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4 = 0 + "|" +

                MainMenuUI.instance.MainGameController.strikeBy + "|" +
                MainMenuUI.instance.MainGameController.boardAction + "|" +
                MainMenuUI.instance.MainGameController.shotNumber + "|" +
                MainMenuUI.instance.MainGameController.queenCoveredBy + "|" +
                MainMenuUI.instance.MainGameController.queenCoveringShot + "|" +
                MainMenuUI.instance.MainGameController.queenPocketedInThisTurn + "|" +
                MainMenuUI.instance.MainGameController.isQueenCoverd + "|" +
                MainMenuUI.instance.MainGameController.strikerAction + "|" +
                MainMenuUI.instance.UserPointsPassAndplay.text + "|" +
                MainMenuUI.instance.AIPointsPassAndPlay.text + "|" +
                MainMenuUI.instance.MainGameController.TrickShotPassPlayUser + "|" +
                MainMenuUI.instance.MainGameController.TrickShotPassPlayUser2;

                MainMenuUI.instance.SetMatchState(MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4);
            }
        }
    }

    /// <summary>
    /// Handles striker input for one call, driven by strikerAction. "waitForActivatingStriker"
    /// becomes "positionTheStriker" when the striker is touched. Positioning slides the striker
    /// sideways between the user boundaries, and "pullTheStriker" rotates the aim. On release, a
    /// "positionTheStriker1" user replay or a computer "pullTheStriker" fires the shot. When the
    /// single-player condition fails and the game screen shows without a popup,
    /// multiPlayerStrikerAction runs instead.
    /// </summary>
    private void StrikerAction()
    {
        CONTROLLER.isInGame = true;
        ShowInstruction(false, string.Empty);
        // Trick-shot mode clears isHittedInOneShot at the start of each call.
        if (CONTROLLER.gameMode == "TrickShot")
        {
            isHittedInOneShot = false;
        }
        if (!CONTROLLER.isStrikerDoubleClicked)
        {
            if (strikeBy == "user" && !CONTROLLER.isMultiPlayer)
            {
                strikerAction = "positionTheStriker";
                directionArrow.SetActive(false);
                BoardDeflection.SetActive(false);
                ghostBall.SetActive(false);
                HitScrollBar.SetActive(false);

            }
        }

        // isInGame was just set true, so this branch depends only on not being in CONTROLLER
        // multiplayer and not being double-touched.
        if (CONTROLLER.isInGame && !CONTROLLER.isMultiPlayer && !CONTROLLER.isDoubleTouched)
        {
            checkforstop = 0;

            forHangCheck = false;

            // While the striker-hit flag is off, the double-click flag is forced on. The next
            // check then moves into "pullTheStriker" with the striker repositioned and the guides
            // refreshed, unless a replay is pending in "positionTheStriker1".
            if (!isStrikerHit)
            {
                CONTROLLER.isStrikerDoubleClicked = true;
            }
            if (CONTROLLER.isStrikerDoubleClicked && strikerAction != "positionTheStriker1")
            {
                strikerAction = "pullTheStriker";
                coinIndexArrayLength = 0;
                GetCoinsIndexToBeScanForStrikerPosition();
                preferredStrikerPositioningSide = "right";
                strikerTempX = 1;
                strikerOriginX = striker.transform.position.x;
                preferredStrikerPosition = striker.transform.position;
                rightSideLimitReached = false;
                leftSideLimitReached = false;
                PositionTheStriker();

                if (CONTROLLER.guideLineOn)
                {
                    directionArrow.SetActive(true);
                    BoardDeflection.SetActive(true);
                    ghostBall.SetActive(true);
                    if (strikeBy == "user")
                    {
                        HitScrollBar.SetActive(true);

                    }

                }
                // Guides are redrawn with the current slider value, and the arrow is moved onto
                // the striker so it turns about the striker's position.
                UpdateGuideLines(100f, hSliderValue);
                directionArrow.transform.position = striker.transform.position;

            }
            // Holding the primary button acts on the user's turn, or on any turn in pass-and-play.
            // The screen position is passed as (x, 0, y) for conversion to world space.
            if ((Input.GetMouseButton(0) && strikeBy == "user") || (Input.GetMouseButton(0) && MainMenuUI.instance.isFrommpassandPlay))
            {
                Vector2 mousePosition = Input.mousePosition;
                Vector3 position = new Vector3(mousePosition.x, 0f, mousePosition.y);
                touchWorldPos = ConvertScreenToWorldCoordinates(position);


                // A new press after a shot was fired drops straight back to waiting for
                // activation.
                if (strikerAction == "strikerOnMovement")
                {
                    strikerAction = "waitForActivatingStriker";
                }

                if (strikerAction == "waitForActivatingStriker")
                {
                    // Touching the striker while not double-clicked selects it for positioning.
                    // Otherwise only RayCastFunction runs.
                    if (isStrikerHit && !CONTROLLER.isStrikerDoubleClicked)
                    {
                        CONTROLLER.isStrikerClicked = true;
                        ShowInstruction(false, string.Empty);
                        strikerAction = "positionTheStriker";
                    }
                    else
                    {
                        RayCastFunction();
                    }
                }

                if (strikerAction == "positionTheStriker" || strikerAction == "pullTheStriker")
                {
                    if (isStrikerHit)
                    {
                        strikerClick = true;
                    }
                    // Only horizontal movement is applied: the striker takes the raycast point's
                    // x, keeps its y and z, and is clamped between userLeftBoundary and
                    // userRightBoundary. Slerp with t of 1 returns the target, so the move is
                    // immediate. Nothing moves when the mouse's x axis reads zero this call.
                    if (strikerAction == "positionTheStriker" && strikerClick)
                    {
                        Vector3 position2 = striker.transform.position;
                        if (Input.GetAxis("Mouse X") != 0)
                        {
                            RayCastFunction();
                            Vector3 a = new Vector3(tempPoint.x, position2.y, position2.z);
                            striker.transform.position = Vector3.Slerp(striker.transform.position, a, 1f);
                            if (striker.transform.position.x < userLeftBoundary.transform.position.x)
                            {
                                striker.transform.position = new Vector3(userLeftBoundary.transform.position.x, position2.y, position2.z);
                            }
                            else if (striker.transform.position.x > userRightBoundary.transform.position.x)
                            {
                                striker.transform.position = new Vector3(userRightBoundary.transform.position.x, position2.y, position2.z);
                            }
                        }
                    }
                    else
                    {
                        RayCastFunction();
                    }

                    if (strikerAction == "pullTheStriker")
                    {
                        if (isStrikerHit)
                        {
                            angleClick = true;
                        }
                        // Aiming input is ignored while the camera is zooming.
                        if (angleClick && !CameraScript.inZooming)
                        {
                            RayCastFunction();
                            touchWorldPos = tempAngPoint;
                            if (!iSGhostHit)
                            {
                                // The drag value turns the angle, scaled by frame time and
                                // strikerAngleMoveSpeed. (a + 360) % 360 then wraps it into [0,
                                // 360), because C# % keeps the sign of the left operand: 5 turned
                                // by -10 gives -5, then 355. The wrap holds as long as a single
                                // step stays above -360. The arrow yaw is the angle minus 90, and
                                // Refernce takes the angle itself.
                                strikerAngle = strikerAngle - firstTouchTempPoint * (Time.deltaTime * strikerAngleMoveSpeed);
                                strikerAngle = (strikerAngle + 360f) % 360f;
                                Vector3 a2 = new Vector3(0f, strikerAngle - 90f, 0f);
                                Vector3 b = new Vector3(0f, strikerAngle, 0f);
                                directionArrow.transform.eulerAngles = Vector3.Slerp(directionArrow.transform.eulerAngles, a2, 1f);

                                UpdateGuideLines(100f, hSliderValue);
                                firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
                                Refernce.transform.eulerAngles = Vector3.Slerp(directionArrow.transform.eulerAngles, b, 1f);
                            }
                            else
                            {
                                // When the ghost ball is touched, the aim snaps to the touch.
                                // Refernce looks at strikerPoint held at camera height, and its
                                // yaw becomes strikerAngle. Slerp clamps t, so 2 behaves like 1
                                // and the arrow takes the new yaw at once. A zero
                                // firstTouchTempPoint leaves the aim unchanged.
                                if (firstTouchTempPoint != 0)
                                {
                                    Vector3 position3 = new Vector3(strikerPoint.x, ThreeDCamera.gameObject.transform.position.y, strikerPoint.z);
                                    Refernce.transform.LookAt(position3);

                                    strikerAngle = Refernce.transform.eulerAngles.y;
                                    Vector3 a3 = new Vector3(0f, strikerAngle - 90f, 0f);
                                    directionArrow.transform.eulerAngles = Vector3.Slerp(directionArrow.transform.eulerAngles, a3, 2f);

                                    UpdateGuideLines(100f, hSliderValue);
                                    firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
                                }
                            }
                        }
                        else if (ghost && !CameraScript.inZooming && !CONTROLLER.isStrikerClicked)
                        {
                            if (!iSGhostHit)
                            {
                                // In pass-and-play mode 1 on the "computer" side's turn, the same
                                // drag value turns the angle in the opposite direction.
                                if (MainMenuUI.instance.isFrommpassandPlay && strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                                {
                                    strikerAngle = strikerAngle + firstTouchTempPoint * (Time.deltaTime * strikerAngleMoveSpeed);
                                }
                                else
                                {
                                    strikerAngle = strikerAngle - firstTouchTempPoint * (Time.deltaTime * strikerAngleMoveSpeed);
                                }

                                strikerAngle = (strikerAngle + 360f) % 360f;
                                Vector3 a4 = new Vector3(0f, strikerAngle - 90f, 0f);
                                Vector3 b2 = new Vector3(0f, strikerAngle, 0f);
                                directionArrow.transform.eulerAngles = Vector3.Slerp(directionArrow.transform.eulerAngles, a4, 1f);

                                UpdateGuideLines(100f, hSliderValue);
                                firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
                                Refernce.transform.eulerAngles = Vector3.Slerp(directionArrow.transform.eulerAngles, b2, 1f);
                            }
                            else
                            {
                                if (firstTouchTempPoint != 0)
                                {
                                    Vector3 position4 = new Vector3(strikerPoint.x, ThreeDCamera.gameObject.transform.position.y, strikerPoint.z);
                                    Refernce.transform.LookAt(position4);

                                    strikerAngle = Refernce.transform.eulerAngles.y;
                                    Vector3 a5 = new Vector3(0f, strikerAngle - 90f, 0f);
                                    directionArrow.transform.eulerAngles = Vector3.Slerp(directionArrow.transform.eulerAngles, a5, 2f);

                                    UpdateGuideLines(100f, hSliderValue);
                                    firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
                                }
                            }
                        }
                    }
                }
                else if (strikerAction == "positionTheStriker1")
                {
                }
                else
                {
                    RayCastFunction();

                }
            }

            else if ((!Input.GetMouseButton(0) && strikeBy == "user" && hitit) || (strikeBy == "computer"))
            {
                // In the release branch, the user side fires only for a pending replay in
                // "positionTheStriker1" with hitit set. The computer fires from "pullTheStriker".
                // Any other state returns to waiting and repositions the striker.
                if (strikerAction == "positionTheStriker1" && strikeBy == "user")
                {
                    // Before firing, the slider is reset, and every coin's (x, z) position and
                    // status is recorded in GameobjectList and TempGameobjectList. Replay restores
                    // p0 and status from these lists by index, so both must hold noOfCoins entries
                    // in coin order.
                    trickPos = striker.transform.position;
                    hSliderValue = 2f;
                    sliderVal.CustomStart(20f);
                    sliderVal.DisplayValuePower();

                    GameobjectList.Clear();
                    TempGameobjectList.Clear();
                    for (int i = 0; i < noOfCoins; i++)
                    {
                        Vector3 item = new Vector3(coin[i].clip.transform.position.x,
                        coin[i].clip.transform.position.z, 0f);
                        GameobjectList.Add(item);
                        string item2 = this.coin[i].coinStatus;
                        TempGameobjectList.Add(item2);
                    }

                    // Per-turn pocket counters and flags are cleared before the shot starts
                    // moving, so they count only what this shot pockets.
                    boardAction = "idle";
                    noOfWhitePocketedInThisTurn = 0;
                    noOfBlackPocketedInThisTurn = 0;
                    noOfCoinsPocketedInThisTurn = 0;
                    whitePocketedInThisTurn = false;
                    blackPocketedInThisTurn = false;
                    queenPocketedInThisTurn = false;
                    strikerPocketedInThisTurn = false;

                    directionArrow.SetActive(false);
                    BoardDeflection.SetActive(false);
                    ghostBall.SetActive(false);
                    HitScrollBar.SetActive(false);
                    strikerAction = "strikerOnMovement";
                    coin[strikerIndex].p0 = new Vector2(striker.transform.position.x, striker.transform.position.z);

                    float s_x, s_y;
                    // Inside this branch strikeBy is "user", so the shot offset comes from
                    // tempPowerComp.
                    if (strikeBy == "user")
                    {
                        s_x = tempPowerComp.x;
                        s_y = tempPowerComp.y;
                    }
                    else
                    {
                        s_x = (striker.transform.position.x - touchWorldPos.x) / 5f * CONTROLLER.MinScaleRatio;
                        s_y = (striker.transform.position.z - touchWorldPos.z) / 5f * CONTROLLER.MinScaleRatio;
                    }
                    // The offset becomes p1 - p0, and mode 0 of UpdateVector turns it into the
                    // striker's starting velocity.
                    coin[strikerIndex].p1 = coin[strikerIndex].p0 + new Vector2(s_x, s_y);

                    UpdateVector(coin[strikerIndex], 0);
                    if (CONTROLLER.gameMode == "Timer")
                    {
                        boardAction = "coinMovement";
                    }

                    boardAction = "coinMovement";

                    // The tween target ends as (0, 0, 15), the value assigned last. iTween moves
                    // CameraHolder there linearly over 1.5 seconds.
                    Vector3 camerapos = new Vector3(0f, 150f, -95f);

                    if (CONTROLLER.isMultiPlayer)
                    {
                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            camerapos = new Vector3(0f, 150f, -95f);
                        }
                        else
                        {
                            camerapos = new Vector3(0f, 150f, 110f);
                        }
                    }
                    else
                    {
                        camerapos = new Vector3(0f, 150f, -95f);
                    }
                    camerapos = new Vector3(0f, 0f, 15f);
                    iTween.MoveTo(CameraHolder, iTween.Hash("position", camerapos, "time", 1.5f, "easetype", "linear"));
                    action = 2;
                    hSliderValue = 2f;
                    sliderVal.CustomStart(20f);
                }
                else if (strikerAction == "pullTheStriker" && strikeBy == "computer")
                {
                    noOfWhitePocketedInThisTurn = 0;
                    noOfBlackPocketedInThisTurn = 0;
                    noOfCoinsPocketedInThisTurn = 0;
                    whitePocketedInThisTurn = false;
                    blackPocketedInThisTurn = false;
                    queenPocketedInThisTurn = false;
                    strikerPocketedInThisTurn = false;

                    directionArrow.SetActive(false);
                    BoardDeflection.SetActive(false);
                    ghostBall.SetActive(false);
                    HitScrollBar.SetActive(false);
                    strikerAction = "strikerOnMovement";
                    float s_x = 0;
                    float s_y = 0;
                    float s_value = 0;

                    coin[strikerIndex].p0 = new Vector2(striker.transform.position.x, striker.transform.position.z);

                    // The computer's offset points from touchWorldPos back through the striker,
                    // scaled by 1/5 and MinScaleRatio. Its length is capped at 30 × MinScaleRatio
                    // with its direction kept. Example with a ratio of 1: striker at (0, 0) and
                    // touch at z -200 give (0, 40), whose length 40 is capped to (0, 30).
                    s_x = (striker.transform.position.x - touchWorldPos.x) / 5f * CONTROLLER.MinScaleRatio;
                    s_y = (striker.transform.position.z - touchWorldPos.z) / 5f * CONTROLLER.MinScaleRatio;

                    s_value = Mathf.Sqrt(s_x * s_x + s_y * s_y);
                    if (s_value > (30f * CONTROLLER.MinScaleRatio))
                    {
                        s_x = s_x / s_value * (30f * CONTROLLER.MinScaleRatio);
                        s_y = s_y / s_value * (30f * CONTROLLER.MinScaleRatio);
                        s_value = Mathf.Sqrt(s_x * s_x + s_y * s_y);
                    }

                    coin[strikerIndex].p1 = coin[strikerIndex].p0 + new Vector2(s_x, s_y);
                    UpdateVector(coin[strikerIndex], 0);
                    boardAction = "coinMovement";
                    action = 2;
                }
                else
                {
                    // A release in any other state resets to waiting and reruns the striker
                    // placement from the striker's current spot. A state that is already waiting
                    // is left alone, so the reset does not repeat on later calls.
                    if (strikerAction != "waitForActivatingStriker")
                    {
                        strikerAction = "waitForActivatingStriker";
                        coinIndexArrayLength = 0;
                        GetCoinsIndexToBeScanForStrikerPosition();
                        preferredStrikerPositioningSide = "right";
                        strikerTempX = 1;
                        strikerOriginX = striker.transform.position.x;
                        preferredStrikerPosition = striker.transform.position;
                        rightSideLimitReached = false;
                        leftSideLimitReached = false;
                        PositionTheStriker();
                    }
                }
            }
        }
        else if (!MainMenuUI.instance.obj_PopUp.popupPanel.activeSelf
                    && MainMenuUI.instance.obj_GameScreen.activeSelf)
        {
            // Reached when the single-player branch is off, the popup panel is hidden and the game
            // screen is shown.
            multiPlayerStrikerAction();
        }
    }

    public void HandShakeFromTheOpponentForCompletionOfShot(string data)
    {
        Debug4.text = "Handshake==" + boardAction + "==" + shotNumber + "==" + ackNumber;
        string[] array = data.Split("|"[0]);
        // Field 1 is the opponent's count. ackNumber advances by at most one per message, and only
        // when it is behind: 3 against a received 5 becomes 4.
        if (ackNumber < int.Parse(array[1]))
        {
            ackNumber++;
        }

        // A queued rejoin message is sent once, and then the flag and text are cleared.
        if (resendrejoin)
        {
            MainMenuUI.instance.googlePlayScript.sendMsg(rejoinPostUpdate, false);
            resendrejoin = false;
            rejoinPostUpdate = string.Empty;
        }
        // Cancels any pending Invoke of ResendTheHitValue, which is matched by its name string.
        CancelInvoke("ResendTheHitValue");
    }

    /// <summary>
    /// Restores coins on resume from '|' fields 1 to noOfCoins, each "x,y,z,status". x and z set
    /// the board position, y is ignored, and the status string is stored as is. The B/M/H mapping
    /// and the hiding of off-board coins done by the snapshot methods are not applied.
    /// </summary>
    public void resumeTheMultiplayerGame(string data)
    {
        string[] array = data.Split("|"[0]);

        multiPlayerPos.Clear();
        for (int i = 0; i < noOfCoins; i++)
        {
            string[] array2 = array[i + 1].Split(new char[]
            {
                    ","[0]
            });
            Vector2 item = new Vector3(float.Parse(array2[0]), float.Parse(array2[2]));
            multiPlayerPos.Add(item);
            CoinInfo coinInfo = coin[i];
            coinInfo.clip.transform.position = new Vector3(multiPlayerPos[i].x, 0f, multiPlayerPos[i].y);
            coin[i].p0 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
            coin[i].p1 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
            coin[i].coinStatus = array2[3];
        }
    }

    /// <summary>
    /// Replays an opponent's strike. The fields are: 1 striker index, 2 and 3 the start x and z, 4
    /// and 5 the p1 - p0 offset, 6 the sender's shot number, and 7 to 9 optional Euler angles. The
    /// striker is placed, the offset goes through UpdateVector mode 0, and boardAction becomes
    /// "coinMovement".
    /// </summary>
    public void playThePassVal(string data)
    {
        if (PhotonBoltScript.isMultiplayer)
        {
            MainMenuUI.instance.Obj_TossWonScreen.SetActive(false);
            MultiPlayerScript.instance.obj_TossDeclarationPage.SetActive(false);
            MainMenuUI.instance.MultiplayerTossScreen.SetActive(false);
            MainMenuUI.instance.obj_LossResultScreen.SetActive(false);
        }

        string[] array = data.Split("|"[0]);

        // With handshakes on, only a message in CONTROLLER multiplayer whose shot number exceeds
        // the local shotNumber passes. Duplicates and stale shots return here, as does every
        // message outside CONTROLLER multiplayer.
        if (CONTROLLER.isEligibleForHandshake && !(CONTROLLER.isMultiPlayer && shotNumber < int.Parse(array[6])))
        {
            return;
        }

        // The striker index must parse and lie in [0, noOfCoins) before any state changes, since
        // it indexes the coin array.
        int receivedStrikerIndex;
        if (array.Length < 2 || !int.TryParse(array[1], out receivedStrikerIndex)
            || receivedStrikerIndex < 0 || receivedStrikerIndex >= noOfCoins)
        {
            return;
        }


        directionArrow.SetActive(false);
        BoardDeflection.SetActive(false);
        ghostBall.SetActive(false);
        HitScrollBar.SetActive(false);
        firstHit = false;
        boardAction = "idle";
        noOfWhitePocketedInThisTurn = 0;
        noOfBlackPocketedInThisTurn = 0;
        noOfCoinsPocketedInThisTurn = 0;
        whitePocketedInThisTurn = false;
        blackPocketedInThisTurn = false;
        queenPocketedInThisTurn = false;
        strikerPocketedInThisTurn = false;
        strikerIndex = receivedStrikerIndex;
        float x = float.Parse(array[2]);
        float z = float.Parse(array[3]);
        float num = float.Parse(array[4]);
        float num2 = float.Parse(array[5]);

        striker.transform.position = new Vector3(x, 0f, z);
        if (array.Length > 7)
        {
            striker.transform.eulerAngles = new Vector3(float.Parse(array[7]), float.Parse(array[8]), float.Parse(array[9]));
        }

        rotationIndicator.transform.position = hideRotationIndicator;
        coin[strikerIndex].p0 = new Vector2(x, z);
        coin[strikerIndex].p1 = coin[strikerIndex].p0 + new Vector2(num, num2);
        UpdateVector(coin[strikerIndex], 0);
        boardAction = "coinMovement";
        action = 2;
        // Accepting a shot increments ackNumber, sends it back and advances shotNumber, so a
        // repeat of the same shot number fails the check at the top. Example: a local 4 and a
        // received 5 pass and leave shotNumber at 5, and a second 5 is then rejected.
        if (CONTROLLER.isEligibleForHandshake && CONTROLLER.isMultiPlayer)
        {
            if (shotNumber < int.Parse(array[6]))
            {
                ackNumber++;
                MainMenuUI.instance.googlePlayScript.sendMsg("16|1" + ackNumber, false);
                shotNumber++;
            }
        }
        StartCoroutine(yield());
    }


    /// <summary>
    /// Rewinds the board to the record taken before the last user shot. p0 and status come from
    /// GameobjectList and TempGameobjectList by index, and p1 from each coin's current transform.
    /// Setting strikerAction to "positionTheStriker1" with hitit true lets StrikerAction's release
    /// branch fire the stored tempPowerComp shot again. The sdsd guard makes later calls do nothing
    /// while it stays true.
    /// </summary>
    private void Replay()
    {
        if (!sdsd)
        {
            sdsd = true;
            striker.transform.localScale = strikerNormalScale;
            for (int i = 0; i < noOfCoins; i++)
            {
                // GameobjectList stores (x, z, 0), so the y component read here is the board z.
                coin[i].p0 = new Vector2(GameobjectList[i].x, GameobjectList[i].y);
                coin[i].p1 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
                coin[i].coinStatus = TempGameobjectList[i];
            }
            strikerAction = "positionTheStriker1";
            hitit = true;

            hSliderValue = 0;

            boardAction = "dfdf";

        }

    }

    /// <summary>
    /// Relaunches the striker from its current p0 with the stored tempPowerComp offset, through the
    /// same mode-0 derivation as a normal shot.
    /// </summary>
    private void ReplayAnim()
    {
        coin[strikerIndex].p1 = coin[strikerIndex].p0 + new Vector2(tempPowerComp.x, tempPowerComp.y);
        UpdateVector(coin[strikerIndex], 0);

    }

    /// <summary>
    /// Advances one step of the spin animation for coin cointoSpin. The coin is pinned to animObj's
    /// x and z at height heightval, with p0 equal to p1. Only while its vx is non-zero does the
    /// height drop by 3 and the spin change. The sound plays once, guarded by isSoundPlayed.
    /// </summary>
    public void playCoinAnimHeight()
    {
        isCoinSpinning = true;
        coin[cointoSpin].p0 = new Vector2(animObj.transform.position.x, animObj.transform.position.z);
        coin[cointoSpin].p1 = new Vector2(animObj.transform.position.x, animObj.transform.position.z);
        coin[cointoSpin].clip.transform.position = new Vector3(animObj.transform.position.x, heightval, animObj.transform.position.z);
        if (coin[cointoSpin].vx != 0)
        {
            if (!isSoundPlayed)
            {
                isSoundPlayed = true;
                SoundController.instance.PlaySound(1);
            }
            // Example from height 30: 27, 24, 21, 18 and 15 stay above 12 and each add 45° of
            // spin. 12, 9, 6 and 3 set xspinval to 90 with spin 0. The next step gives 0, which is
            // clamped to 1, ends spinanim and sets animval to 1.
            heightval -= 3;
            if (xspinval <= -90)
            {
                xspinval = -90;
            }
            if (heightval <= 12 && heightval > 1)
            {
                xspinval = 90;
                spinval = 0;
            }
            else if (heightval <= 1)
            {
                heightval = 1;
                xspinval = 90;
                spinval = 0;
                spinanim = false;
                animval = 1;
            }
            // Yaw steps in 45° increments and wraps to 0 at 360, cycling through eight
            // orientations.
            if (heightval > 12)
            {
                spinval += 45;
                if (spinval >= 360)
                {
                    spinval = 0;
                }
            }
        }
        // The rotation is written on every call, even when the coin's vx is zero.
        animObj.transform.eulerAngles = new Vector3(xspinval, spinval, 0f);
    }
}
