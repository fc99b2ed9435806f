/*
 * Decides and shows the end-of-game result for the freestyle, timer and tournament flows, and
 * supplies the board geometry, pointer raycasting and striker placement used during play. The
 * winner checks write the shared fields winner and winnerScore, then open the result screen either
 * directly or through AnnounceTheWinner, which also clears winner outside tournaments. Striker
 * placement works in two steps: GetCoinsIndexToBeScanForStrikerPosition lists the nearby coins in
 * coinIndexArrayForStrikerPosition, and PositionTheStriker or the CanPositionTheStriker checks
 * then test clearance only against that list. Apart from the ForTest angle helper, the geometry
 * helpers treat the board as the x–z plane and ignore or zero y. RayCastFunction turns the pointer
 * position into striker, ghost-striker or aiming state held in fields.
 */
using UnityEngine;

using System;
using System.Security.Principal;
using System.Linq;
using Firebase.Analytics;
public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Ranks the freestyle tallies, sets winner and winnerScore, then always opens the result
    /// screen. The margin is the point difference, so 12 to 9 gives the user a score of 3. A tie is
    /// settled by queenCoveredBy and scores 1, and only a tie that the user loses sets a
    /// ResultReason text.
    /// </summary>
    void CheckForPossibleWinnerForFreeStyle()
    {

        // Cleared first so a reason left from an earlier result does not carry over to this one.
        Resultui.ResultReason.text = string.Empty;
        if (CONTROLLER.isMultiPlayer)
        {
            // With MY_TEAM equal to USER, winner "user" goes to the side holding FreestyleUserPts.
            if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
            {
                if (FreestyleUserPts > FreestyleAIPts)
                {
                    winner = "user";
                    winnerScore = FreestyleUserPts - FreestyleAIPts;
                }
                else if (FreestyleUserPts == FreestyleAIPts)
                {
                    // Equal points: whoever covered the queen takes the board with a fixed margin
                    // of 1, and any queenCoveredBy other than "user" counts against the user.
                    if (queenCoveredBy == "user")
                    {
                        winner = "user";
                        winnerScore = 1;
                    }
                    else
                    {
                        winner = "computer";
                        winnerScore = 1;

                        Resultui.ResultReason.text = "*You have lost the game because the Red coin has been pocketed by your opponent.";
                    }
                }
                else
                {
                    winner = "computer";
                    winnerScore = FreestyleAIPts - FreestyleUserPts;
                    Resultui.ResultReason.text = string.Empty;
                }
            }
            else
            {
                // Mirror of the branch above: here FreestyleAIPts counts toward winner "user", and
                // a queen covered by "user" makes the winner "computer".
                if (FreestyleAIPts > FreestyleUserPts)
                {
                    winner = "user";
                    winnerScore = FreestyleAIPts - FreestyleUserPts;
                }
                else if (FreestyleUserPts == FreestyleAIPts)
                {
                    if (queenCoveredBy == "user")
                    {
                        winner = "computer";
                        winnerScore = 1;
                        Resultui.ResultReason.text = "*You have lost the game because the Red coin has been pocketed by your opponent.";
                    }
                    else
                    {
                        winner = "user";
                        winnerScore = 1;
                    }
                }
                else
                {
                    winner = "computer";
                    // FreestyleUserPts is the larger tally in this branch, so the difference stays
                    // positive.
                    winnerScore = FreestyleUserPts - FreestyleAIPts;
                    Resultui.ResultReason.text = string.Empty;
                }
            }
          
        }
        else
        {
            // Single-player ranking follows the same rules as the USER-team branch above.
            if (FreestyleUserPts > FreestyleAIPts)
            {
                winner = "user";
                winnerScore = FreestyleUserPts - FreestyleAIPts;
            }
            else if (FreestyleUserPts == FreestyleAIPts)
            {
                if (queenCoveredBy == "user")
                {
                    winner = "user";
                    winnerScore = 1;
                }
                else
                {
                    winner = "computer";
                    winnerScore = 1;

                    Resultui.ResultReason.text = "*You have losts the game because the Red coin has been pocketed by your opponent.";
                }
                winnerScore = 1;
            }
            else
            {
                winner = "computer";
                winnerScore = FreestyleAIPts - FreestyleUserPts;
                Resultui.ResultReason.text = string.Empty;
            }
        }

        // This path calls Resultui rather than ResultScreenScript and, unlike AnnounceTheWinner,
        // leaves winner and CONTROLLER.isInGame unchanged.
        MainMenuUI.instance.SelectedGameType = "FreeStyle";
        MainMenuUI.instance.obj_Result.SetActive(true);
        MainMenuUI.instance.obj_BGpanel.SetActive(false); 
        MainMenuUI.instance.obj_GameScreen.SetActive(false);
        Resultui.ShowTheResultScreen();
    }

    /// <summary>
    /// Timer mode scores the pocketed black and white coins, plus 1 when the user covered the
    /// queen. The user wins only when that total is exactly 19, for example 9 + 9 + 1; any other
    /// total, higher or lower, gives the computer. Only the fields are set; nothing is shown here.
    /// </summary>
    void CheckTheWinnerForTimerMode()
    {
        if (queenCoveredBy == "user")
        {
            winnerScore = noOfPocketedBlackCoins + noOfPocketedWhiteCoins + 1;
        }
        else
        {
            winnerScore = noOfPocketedBlackCoins + noOfPocketedWhiteCoins;
        }
        if (winnerScore == 19)
        {
            winner = "user";
        }
        else
        {
            winner = "computer";
        }
    }

    /// <summary>
    /// Records a fixed board result of 10 to 1 for the user in the tournament history, then
    /// announces it through AnnounceTheWinner. It has none of the multiplayer checks of
    /// AnnounceTheWinnerHardcoded.
    /// </summary>
    public void AnnounceTheWinnerHardcoded1()
    {
        isfromhardcodeAnnounceWinner = true;
        winner = "user";
        CONTROLLER.gameMode = "Tournament";
        // Scores are kept as pipe-joined strings, one entry per board: an existing "10" becomes
        // "10|10" and "1" becomes "1|1". Only TournamentUserPt is tested, so if TournamentAIPt is
        // absent, GetString's empty default gives "|1".
        if (PlayerPrefs.HasKey("TournamentUserPt"))
        {
            string str = PlayerPrefs.GetString("TournamentUserPt");
            str += "|10";
            PlayerPrefs.SetString("TournamentUserPt", str);

            string str2 = PlayerPrefs.GetString("TournamentAIPt");
            str2 += "|1";
            PlayerPrefs.SetString("TournamentAIPt", str2);
        }
        else
        {
            PlayerPrefs.SetString("TournamentUserPt", "10");
            PlayerPrefs.SetString("TournamentAIPt", "1");
        }
        // The board counter starts at 1 on first use and otherwise goes up by one per recorded
        // board.
        if (PlayerPrefs.HasKey("TournamentBoardNo"))
        {
            int i = PlayerPrefs.GetInt("TournamentBoardNo");
            i++;
            PlayerPrefs.SetInt("TournamentBoardNo", i);
        }
        else
        {
            PlayerPrefs.SetInt("TournamentBoardNo", 1);
        }
        AnnounceTheWinner();
    }

    /// <summary>
    /// Records the same fixed 10 to 1 tournament result as AnnounceTheWinnerHardcoded1, gated by
    /// multiplayer role. On the USER team it first sends the "39|" message through
    /// googlePlayScript. On the COMPUTER team it only calls showTheToast on objNative and returns,
    /// so nothing is stored or announced there.
    /// </summary>
    public void AnnounceTheWinnerHardcoded()
    {
        if (CONTROLLER.isMultiPlayer && CONTROLLER.MY_TEAM == CONTROLLER.USER)
        {
            MainMenuUI.instance.googlePlayScript.sendMsg("39|", false);
        }
        else if (CONTROLLER.isMultiPlayer && CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER)
        {
            MainMenuUI.instance.objNative.Call("showTheToast", "Select opponent to complete board...");
            return;
        }
        // isfromhardcodeAnnounceWinner stays set after this method; nothing in this code clears
        // it.
        isfromhardcodeAnnounceWinner = true;
        winner = "user";
        CONTROLLER.gameMode = "Tournament";
        if (PlayerPrefs.HasKey("TournamentUserPt"))
        {
            string str = PlayerPrefs.GetString("TournamentUserPt");
            str += "|10";
            PlayerPrefs.SetString("TournamentUserPt", str);

            string str2 = PlayerPrefs.GetString("TournamentAIPt");
            str2 += "|1";
            PlayerPrefs.SetString("TournamentAIPt", str2);
        }
        else
        {
            PlayerPrefs.SetString("TournamentUserPt", "10");
            PlayerPrefs.SetString("TournamentAIPt", "1");
        }
        if (PlayerPrefs.HasKey("TournamentBoardNo"))
        {
            int i = PlayerPrefs.GetInt("TournamentBoardNo");
            i++;
            PlayerPrefs.SetInt("TournamentBoardNo", i);
        }
        else
        {
            PlayerPrefs.SetInt("TournamentBoardNo", 1);
        }
        AnnounceTheWinner();
    }

    /// <summary>
    /// Shows the result screen for whatever winner holds. In tournaments it never clears winner and
    /// shows the screen only while the stored board number is 8 or less. Outside tournaments it
    /// clears winner and isInGame after showing, so a second call with winner empty matches neither
    /// branch and does nothing.
    /// </summary>
    void AnnounceTheWinner()
    {
        if (CONTROLLER.gameMode == "Tournament" && winner != string.Empty)
        {
            if (CONTROLLER.isMultiPlayer)
            {
                int nowTotal = 0;
                int nowTotalAI = 0;
                // PlayerPrefs.GetInt returns 0 for a missing key, so the first multiplayer board
                // shows its result, and boards numbered above 8 show nothing here.
                int i = PlayerPrefs.GetInt("TournamentBoardNoMulti");
                if ((nowTotal >= 25 || nowTotalAI >= 25))
                {
                }
                else if (i > 8)
                {
                }
                else
                {
                    MainMenuUI.instance.obj_Result.SetActive(true);
                    MainMenuUI.instance.obj_GameScreen.SetActive(false);
                    MainMenuUI.instance.obj_Result.SetActive(true);
                    ResultScreenScript.ShowTheResultScreen();
                }
            }
            else
            {
                int nowTotal = 0;
                int nowTotalAI = 0;
                int boardnumber = 0;
                // Pass-and-play keeps its own counter key; either way a missing key reads as 0.
                if (MainMenuUI.instance.isFrommpassandPlay)
                {
                    boardnumber = PlayerPrefs.GetInt("TournamentBoardNoPassandPlay");
                }
                else
                {
                    boardnumber = PlayerPrefs.GetInt("TournamentBoardNo");
                }
                if (nowTotal >= 25 || nowTotalAI >= 25)
                {
                }
                else if (boardnumber > 8)
                {
                }
                else
                {
                    if (winner != string.Empty)
                    {

                        MainMenuUI.instance.obj_Result.SetActive(true);
                        MainMenuUI.instance.obj_GameScreen.SetActive(false);
                        MainMenuUI.instance.obj_Result.SetActive(true);
                        ResultScreenScript.ShowTheResultScreen();
                    }
                }
            }
        }
        else
        {
            if (winner == "user")
            {
                MainMenuUI.instance.obj_Result.SetActive(true);
                MainMenuUI.instance.obj_GameScreen.SetActive(false);
                MainMenuUI.instance.obj_Result.SetActive(true);
                ResultScreenScript.ShowTheResultScreen();
                CONTROLLER.isInGame = false;
                winner = string.Empty;

            }
            else if (winner == "computer")
            {
                // When the computer covered the queen, 3 is taken off winnerScore before
                // ShowTheResultScreen runs, so 7 becomes 4; a score under 3 goes below zero.
                if (queenCoveredBy == "computer")
                {
                    winnerScore = winnerScore - 3;
                }
                MainMenuUI.instance.obj_Result.SetActive(true);
                // Only the computer-wins path turns BGpanel on here.
                MainMenuUI.instance.obj_BGpanel.SetActive(true);
                MainMenuUI.instance.obj_GameScreen.SetActive(false);
                MainMenuUI.instance.obj_Result.SetActive(true);
                ResultScreenScript.ShowTheResultScreen();
                CONTROLLER.isInGame = false;
                winner = string.Empty;
            }
        }
    }
    #region Calculations
    /// <summary>
    /// Planar distance on the board: x and z are used and y is ignored, so (3, 5, 4) and (0, 9, 0)
    /// are 5 apart.
    /// </summary>
    float DistanceBetweenTwoVector2s(Vector3 v1, Vector3 v2)
    {
        float difference_x = v1.x - v2.x;
        float difference_y = v1.z - v2.z;
        float distance = Mathf.Sqrt(difference_x * difference_x + difference_y * difference_y);
        return distance;
    }

    /// <summary>
    /// Heading of v1 as seen from v2 on the x–z plane. Atan2 receives the x difference first, so a
    /// heading of 0 points along +z and positive values turn toward +x; a difference of (1, 0, 0)
    /// gives Atan2(1, 0) = π/2 before the scaling by RAD2DEG.
    /// </summary>
    float AngleBetweenTwoVectors(Vector3 v1, Vector3 v2)
    {
        float difference_x = v1.x - v2.x;
        float difference_y = v1.z - v2.z;
        float angleInDegrees = Mathf.Atan2(difference_x, difference_y) * RAD2DEG;
        return angleInDegrees;
    }
    /// <summary>
    /// Same as AngleBetweenTwoVectors but on the x–y plane, using y in place of z.
    /// </summary>
    float AngleBetweenTwoVectorsForTest(Vector3 v1, Vector3 v2)
    {
        float difference_x = v1.x - v2.x;
        float difference_y = v1.y - v2.y;
        float angleInDegrees = Mathf.Atan2(difference_x, difference_y) * RAD2DEG;
        return angleInDegrees;
    }

    /// <summary>
    /// Steps byDistance from fromPoint against the heading that AngleBetweenTwoVectors measures,
    /// and drops y to 0. For example, an angle of 0 and a distance of 10 from (0, 0, 0) gives (0,
    /// 0, -10). byAngle is scaled by DEG2RAD before Sin and Cos are taken.
    /// </summary>
    Vector3 findApoint(Vector3 fromPoint, float byAngle, float byDistance)
    {
        var radianConvertedAngle = byAngle * DEG2RAD;
        var y1 = fromPoint.z - Mathf.Cos(radianConvertedAngle) * byDistance;
        var x1 = fromPoint.x - Mathf.Sin(radianConvertedAngle) * byDistance;

        Vector3 toPoint = new Vector3(x1, 0.0f, y1);
        return toPoint;
    }

    /// <summary>
    /// Shifts a screen position so the screen centre becomes the origin, reading the screen's
    /// vertical from z and returning a point on the x–z plane with y = 0. screenWidthBy2 and
    /// screenHeightBy2 must be set before this is used.
    /// </summary>
    private Vector3 ConvertScreenToWorldCoordinates(Vector3 screenVector3)
    {
        Vector3 screenWorldVector3 = new Vector3(screenVector3.x - screenWidthBy2, 0.0f, screenVector3.z - screenHeightBy2);
        return screenWorldVector3;
    }

    #endregion

    /// <summary>
    /// Any collider under the pointer in TwoDCamera's view counts as a UI hit; a miss hides the
    /// chat panel and clears isUIHit.
    /// </summary>
    public void RayCastFunctionFor2D()
    {
        RaycastHit hit;
        hit = new RaycastHit();
        bool isTouch = Physics.Raycast(TwoDCamera.ScreenPointToRay(Input.mousePosition), out hit);
        if (isTouch)
        {
            isUIHit = true;
        }
        else
        {
            hideTheChatPanel();
            isUIHit = false;
        }

    }

    /// <summary>
    /// Casts from ThreeDCamera through the pointer and sorts the hit by object name into ghost,
    /// striker or board handling. The name tests use Contains and run in order, so a name matching
    /// several patterns takes the first branch.
    /// </summary>
    public void RayCastFunction()
    {
        RaycastHit hit;
        hit = new RaycastHit();
        bool isTouch = Physics.Raycast(ThreeDCamera.ScreenPointToRay(Input.mousePosition), out hit);
        if (isTouch)
        {
            if (strikerClick)
            {
                // tempPoint follows the hit whenever strikerClick is set, even when the chat-panel
                // check below returns early.
                tempPoint = hit.point;
            }
            rayOnce = true;
            // With the chat panel open, the touch sets only rayOnce and possibly tempPoint, and is
            // otherwise ignored.
            if (objChatPanel.activeSelf)
            {
                return;
            }
            // Once the ghost is hit, iSGhostHit stays set, and it also steers the BG branch and
            // the miss branch below.
            if ((hit.transform.gameObject).name.Contains("GhostBall"))
            {
                iSGhostHit = true;
                if (strikerAction == "pullTheStriker" && !CONTROLLER.isStrikerClicked)
                {
                    ghost = true;

                    // firstTouchPoint stores the pointer's x minus y at the first touch of a drag,
                    // and firstTouchTempPoint is that value minus the current one. A first touch
                    // at (300, 200) gives 100 and a current position of (350, 180) gives 170, so
                    // the offset is -70. Moving along x = y leaves the offset unchanged.
                    if (!firstTouch)
                    {
                        firstTouchPoint = Input.mousePosition.x - Input.mousePosition.y;
                        firstTouch = true;
                    }
                    GhostStrikerMaterial.color = new Color32(219, 206, 21, 255);
                    float TEMPadition = Input.mousePosition.x - Input.mousePosition.y;

                    firstTouchTempPoint = firstTouchPoint - TEMPadition;

                    Ray ray = ThreeDCamera.ScreenPointToRay(Input.mousePosition);

                    // The ground plane at y = 0 turns the pointer ray into a board position.
                    // strikerPoint moves only while the drag offset is non-zero, so a touch that
                    // has not moved in x minus y leaves it alone.
                    Plane groundHorizontal = new Plane(Vector3.up, Vector3.zero);
                    float point;
                    if (groundHorizontal.Raycast(ray, out point) && firstTouchTempPoint != 0)
                    {
                        Vector3 worldPos = ray.GetPoint(point);
                        strikerPoint = worldPos;
                    }
                }
            }

            else if ((hit.transform.gameObject).name.Contains("Striker") && isMovementForHitBarReady == false && iSGhostHit == false)
            {
                // Picking the striker needs the hit bar not yet ready and no ghost drag under way.
                // It marks the striker as clicked, clears the double-click flag and starts both
                // aim points at the hit.
                MainMenuUI.instance.tutorialObj[1].SetActive(false);
                stikertutubool = true;
                hideTheChatPanel();
                tempAngPoint = hit.point;
                tempPoint = hit.point;
                isStrikerHit = true;

                CONTROLLER.isStrikerClicked = true;
                CONTROLLER.isStrikerDoubleClicked = false;
            }
            else if ((hit.transform.gameObject).name.Contains("BG") && !isMovementForHitBarReady)
            {
                if (!iSGhostHit)
                {
                    // Tutorial steps: scene 2 moves to 4 whichever side won the toss. Otherwise,
                    // when the computer won the toss, any scene except 3, 4, 5 and 101 starts step
                    // 10.
                    if (CONTROLLER.Tutorial == 1)
                    {
                        if (MainMenuUI.instance.TutorialScene == 2 && tossWonBy == "user")
                        {
                            MainMenuUI.instance.TutorialScene = 4;
                            MainMenuUI.instance.startTutorial(4);
                        }
                       else if (MainMenuUI.instance.TutorialScene == 2 && tossWonBy == "computer")
                        {
                            MainMenuUI.instance.TutorialScene = 4;
                            MainMenuUI.instance.startTutorial(4);
                        }
                          
                        else if (MainMenuUI.instance.TutorialScene != 5 && tossWonBy == "computer" && MainMenuUI.instance.TutorialScene != 101 && MainMenuUI.instance.TutorialScene != 3 && MainMenuUI.instance.TutorialScene!=4)
                        {
                            MainMenuUI.instance.startTutorial(10);
                        }
                    }
                    ghost = true;

                    if (!firstTouch)
                    {
                        firstTouchPoint = Input.mousePosition.x - Input.mousePosition.y;
                        firstTouch = true;
                    }
                    float TEMPadition = Input.mousePosition.x - Input.mousePosition.y;

                    firstTouchTempPoint = firstTouchPoint - TEMPadition;

                    // Board dragging turns the striker only in pass-and-play mode 1 while
                    // strikeByForPassandPlay is "computer". strikerAngle grows by the drag offset
                    // times deltaTime and strikerAngleMoveSpeed, so an offset of -70 lowers the
                    // angle on each such call.
                    if (MainMenuUI.instance.isFrommpassandPlay && strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                    {
                        strikerAngle = strikerAngle + (firstTouchTempPoint * (Time.deltaTime * strikerAngleMoveSpeed));
                    }
                }
                else
                {
                    // A BG hit while a ghost drag is under way keeps moving the ghost, exactly as
                    // a direct GhostBall hit does.
                    iSGhostHit = true;
                    if (strikerAction == "pullTheStriker" && !CONTROLLER.isStrikerClicked)
                    {
                        ghost = true;
                      
                        if (!firstTouch)
                        {
                            firstTouchPoint = Input.mousePosition.x - Input.mousePosition.y;
                            firstTouch = true;
                        }
                        float TEMPadition = Input.mousePosition.x - Input.mousePosition.y;

                        firstTouchTempPoint = firstTouchPoint - TEMPadition;

                        Ray ray = ThreeDCamera.ScreenPointToRay(Input.mousePosition);

                        Plane groundHorizontal = new Plane(Vector3.up, Vector3.zero);
                        float point;
                        if (groundHorizontal.Raycast(ray, out point) && firstTouchTempPoint != 0)
                        {
                            Vector3 worldPos = ray.GetPoint(point);
                            strikerPoint = worldPos;
                        }

                    }
                }
            }
            else if ((hit.transform.gameObject).name.Contains("BG") && isStrikerHit == true)
            {
                // This branch is reached only with the hit bar ready, because the BG branch above
                // takes every BG hit while it is not. It keeps both aim points on the board hit
                // while the striker is held.
                tempAngPoint = hit.point;
                tempPoint = hit.point;
            }
            else if (isMovementForHitBarReady == false)
            {
                tempPoint = hit.point;
                tempAngPoint = hit.point;
            }
        }
        else
        {


            #region test
            // No collider under the pointer: a ghost drag in progress keeps tracking on the ground
            // plane, so the drag continues after the pointer leaves every collider. Otherwise only
            // the drag offset is updated.
            if (iSGhostHit)
            {

                iSGhostHit = true;
                if (strikerAction == "pullTheStriker" && !CONTROLLER.isStrikerClicked)
                {
                    ghost = true;
                  
                    if (!firstTouch)
                    {
                        firstTouchPoint = Input.mousePosition.x - Input.mousePosition.y;
                        firstTouch = true;
                    }
                    float TEMPadition = Input.mousePosition.x - Input.mousePosition.y;

                    firstTouchTempPoint = firstTouchPoint - TEMPadition;

                    Ray ray = ThreeDCamera.ScreenPointToRay(Input.mousePosition);

                    Plane groundHorizontal = new Plane(Vector3.up, Vector3.zero);
                    float point;
                    if (groundHorizontal.Raycast(ray, out point) && firstTouchTempPoint != 0)
                    {
                        Vector3 worldPos = ray.GetPoint(point);
                        strikerPoint = worldPos;
                    }

                }

            }
            else
            {
                ghost = true;
              
                if (!firstTouch)
                {
                    firstTouchPoint = Input.mousePosition.x - Input.mousePosition.y;
                    firstTouch = true;
                }
                float TEMPadition = Input.mousePosition.x - Input.mousePosition.y;

                firstTouchTempPoint = firstTouchPoint - TEMPadition;
            }
            #endregion
        }
    }

    /// <summary>
    /// Searches for a free striker spot by recursion: if a scanned coin is too close to
    /// preferredStrikerPosition, the spot is moved and the method calls itself again. Tries
    /// alternate between x = origin + t and origin − t, with t growing after each pair. Once one
    /// boundary is passed, it keeps stepping toward the other side only. When both are passed, it
    /// falls back to strikerOriginX without checking again. The side, t and limit flags are fields
    /// and are not reset here.
    /// </summary>
    private void PositionTheStriker()
    {

        // The margin is the two radii plus 1, so any coin whose centre is closer than that on the
        // x–z plane blocks the spot; only coins listed by GetCoinsIndexToBeScanForStrikerPosition
        // are tested.
        float strikerCoinDistanceBuffer = (strikerRadius + carromMenRadius + 1.0f);
        bool isStrikerPositionedProperly = true;

        float tempDistance;
        float d1 = DistanceBetweenTwoVector2s(preferredStrikerPosition, redCircleRef1.transform.position);
        float d2 = DistanceBetweenTwoVector2s(preferredStrikerPosition, redCircleRef2.transform.position);
        float d3 = DistanceBetweenTwoVector2s(preferredStrikerPosition, redCircleRef3.transform.position);
        float d4 = DistanceBetweenTwoVector2s(preferredStrikerPosition, redCircleRef4.transform.position);

        for (int i = 0; i < coinIndexArrayLength; i++)
        {
            int index_coin = coinIndexArrayForStrikerPosition[i];
            if (index_coin != strikerIndex)
            {
                CoinInfo obj_coin = this.coin[index_coin];
                tempDistance = DistanceBetweenTwoVector2s(preferredStrikerPosition, obj_coin.clip.transform.position);

                // if coin is within the circle center specified by striker and radius specfied by (strikerRadius + carromMenRadius), striker cannot be positioned here.
                // Try to position elsewhere.
                if (tempDistance < strikerCoinDistanceBuffer)
                {
                    isStrikerPositionedProperly = false;
                    break;
                }
            }
        }

        if (isStrikerPositionedProperly == false)
        {
            if (preferredStrikerPositioningSide == "right")
            {
                preferredStrikerPosition.x = strikerOriginX + strikerTempX;
                if (preferredStrikerPosition.x >= strikerPositionRightBoundary.transform.position.x)
                {
                    rightSideLimitReached = true;
                }
                if (leftSideLimitReached == false)
                {
                    preferredStrikerPositioningSide = "left";
                }
            }
            else if (preferredStrikerPositioningSide == "left")
            {
                preferredStrikerPosition.x = strikerOriginX - strikerTempX;

                if (preferredStrikerPosition.x <= strikerPositionLeftBoundary.transform.position.x)
                {
                    leftSideLimitReached = true;
                }
                if (rightSideLimitReached == false)
                {
                    preferredStrikerPositioningSide = "right";
                }
            }

            if (preferredStrikerPositioningSide == "right" || (rightSideLimitReached && !leftSideLimitReached))
            {
                strikerTempX++;
            }

            if (rightSideLimitReached && leftSideLimitReached)
            {
                preferredStrikerPosition.x = strikerOriginX;
                isStrikerPositionedProperly = true;
            }
        }

        // On success the striker is moved to the spot; each failed try adds one recursive call, so
        // the depth grows with the number of tries.
        if (isStrikerPositionedProperly)
        {
            striker.transform.position = preferredStrikerPosition;
        }
        else
        {
            PositionTheStriker();
        }
    }

    /// <summary>
    /// Appends the index of every coin other than the striker whose centre lies strictly inside the
    /// rectangle spanned by the two scan points. A scan point's x is compared with the coin's x,
    /// and its y with the coin's z. Appending starts at the current coinIndexArrayLength, which
    /// this method does not reset.
    /// </summary>
    private void GetCoinsIndexToBeScanForStrikerPosition()
    {
        for (int i = 0; i < noOfCoins; i++)
        {
            if (i != strikerIndex)
            {
                CoinInfo obj_coin = this.coin[i];

                Vector3 coinPosition = obj_coin.clip.transform.position;

                if ((strikerScanPointLeftTop.x < coinPosition.x && coinPosition.x < strikerScanPointRightBottom.x)
                    && (strikerScanPointLeftTop.y > coinPosition.z && coinPosition.z > strikerScanPointRightBottom.y)
                )
                {
                    coinIndexArrayForStrikerPosition[coinIndexArrayLength] = i;
                    coinIndexArrayLength++;
                }
            }
        }
    }

    /// <summary>
    /// Backshot placement test: the spot must clear every scanned coin by the two radii plus 1.
    /// Only then is IsObstacleCoinOnTheWayForBackShot asked about the path from
    /// strikerCollisionVector3, so that second test is skipped once the first fails.
    /// </summary>
    private bool CanPositionTheStrikerForBackShot(Vector3 preferredStrikerPos)
    {
        float strikerCoinDistanceBuffer = (strikerRadius + carromMenRadius + 1.0f);
        bool isStrikerPositionedProperly = true;
        float tempDistance;

        for (int i = 0; i < coinIndexArrayLength; i++)
        {
            int index_coin = coinIndexArrayForStrikerPosition[i];
            if (index_coin != strikerIndex)
            {
                CoinInfo obj_coin = this.coin[index_coin];
                tempDistance = DistanceBetweenTwoVector2s(preferredStrikerPos, obj_coin.clip.transform.position);

                // if coin is within the circle center specified by striker and radius specfied by (strikerRadius + carromMenRadius), striker cannot be positioned here.
                // Try to position elsewhere.
                if (tempDistance < strikerCoinDistanceBuffer)
                {
                    isStrikerPositionedProperly = false;
                    break;
                }
            }
        }
        if (isStrikerPositionedProperly)
        {
            isStrikerPositionedProperly = !(this.IsObstacleCoinOnTheWayForBackShot(this.strikerCollisionVector3, this.preferredStrikerPosition, strikerCoinDistanceBuffer));
        }

        return isStrikerPositionedProperly;
    }

    /// <summary>
    /// Same two-stage test for a shot at targetComputerCoin, with a wider margin of the two radii
    /// plus 2. With radii of 10 and 8, a coin 19 units away fails here (19 &lt; 20) but passes the
    /// backshot test, whose margin is also 19.
    /// </summary>
    private bool CanPositionTheStriker(Vector3 preferredStrikerPos, CoinInfo targetComputerCoin)
    {
        float strikerCoinDistanceBuffer = (strikerRadius + carromMenRadius + 2.0f);
        bool isStrikerPositionedProperly = true;
        float tempDistance;

        for (int i = 0; i < coinIndexArrayLength; i++)
        {
            int index_coin = coinIndexArrayForStrikerPosition[i];
            if (index_coin != strikerIndex)
            {
                CoinInfo obj_coin = this.coin[index_coin];
                tempDistance = DistanceBetweenTwoVector2s(preferredStrikerPos, obj_coin.clip.transform.position);

                // if coin is within the circle center specified by striker and radius specfied by (strikerRadius + carromMenRadius), striker cannot be positioned here.
                // Try to position elsewhere.
                if (tempDistance < strikerCoinDistanceBuffer)
                {
                    isStrikerPositionedProperly = false;
                    break;
                }
            }
        }
        if (isStrikerPositionedProperly)
        {
            isStrikerPositionedProperly = (!this.IsObstacleCoinOnTheWay(targetComputerCoin, this.strikerCollisionVector3, this.preferredStrikerPosition, strikerCoinDistanceBuffer));
        }

        return isStrikerPositionedProperly;
    }

    /// <summary>
    /// Applies an aiming message: it shows the arrow, deflection and ghost, and hides the hit bar.
    /// The text is split on '|', and field 1 is the striker angle. When more than two fields
    /// arrive, fields 2 to 4 are parsed as the striker's x, y and z.
    /// </summary>
    public void SettingTheMPArrowAngle(string data)
    {
        directionArrow.SetActive(true);
        BoardDeflection.SetActive(true);
        ghostBall.SetActive(true);
        string[] split = data.Split('|');
        HitScrollBar.SetActive(false);
        if (CONTROLLER.gameMode != "TrickShot")
        {
            if (split.Length > 2)
            {
                striker.transform.position = new Vector3(float.Parse(split[2]), float.Parse(split[3]), float.Parse(split[4]));
                action = 1;
            }
            // The striker is then pinned to a baseline, keeping its x and y: z = 165 when MY_TEAM
            // is USER and strikeBy is "computer", and z = -165 when MY_TEAM is COMPUTER and
            // strikeBy is "user". In trick-shot mode it is always pinned to -165.
            if (CONTROLLER.MY_TEAM == CONTROLLER.USER && strikeBy == "computer")
            {
                if (striker.transform.position.z != 165)
                {
                    striker.transform.position = new Vector3(striker.transform.position.x, striker.transform.position.y, 165);
                }
            }
            else if (CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER && strikeBy == "user")
            {
                if (striker.transform.position.z != -165)
                {
                    striker.transform.position = new Vector3(striker.transform.position.x, striker.transform.position.y, -165);
                }
            }
        }
        else
        {
            if (striker.transform.position.z != -165)
            {
                 striker.transform.position = new Vector3(striker.transform.position.x, striker.transform.position.y, -165);
            }
        }

        directionArrow.transform.position = striker.transform.position;
        // The arrow takes strikerAngle as it stood before this message; the value from field 1 is
        // stored after it and reaches UpdateGuideLines. Vector3.Slerp clamps t to 1, so the factor
        // 2.0 sets the rotation to newAngle at once.
        Vector3 newAngle = new Vector3(0.0f, strikerAngle - 90.0f, 0.0f);
        directionArrow.transform.eulerAngles = Vector3.Slerp(directionArrow.transform.eulerAngles, newAngle, 2.0f);
        strikerAngle = float.Parse(split[1]);
        UpdateGuideLines(100.0f, 200.0f);
    }
}
