/*
 * Highlights the panel of the side that strikes next and resets the striker for that side: its
 * half of the board, its boundaries, its aiming angle and its skin. This covers single-player,
 * pass-and-play, online multiplayer and FakePlayer games. AssigningHighLight reads strikeBy, or
 * strikeByForPassandPlay in pass-and-play, and swaps sprite names on the two player panels. It
 * then hides the aiming aids when a multiplayer or FakePlayer flag is set.
 * changestrikerreferenceForRejoin picks the user-side or computer-side boundary pair, derives a
 * scan rectangle from it and randomises the direction arrow; when action is 111 it may start the
 * user or AI turn, and it loads the striker texture. positionTheStrikerForRejoin repeats only the
 * side, boundary and angle steps, using a fixed depth of 163.
 */
using UnityEngine;
using System;


public partial class GameController : MonoBehaviour
{

    /// <summary>
    /// Sets the highlight and border sprites on the user and computer panels to mark who strikes.
    /// In multiplayer the choice depends on whether the local team is CONTROLLER.USER, because the
    /// same strikeBy value lights the opposite panel when it is not. Panels keep their previous
    /// sprites when no branch matches, for example in pass-and-play when strikeByForPassandPlay is
    /// neither "user" nor "computer".
    /// </summary>
    public void AssigningHighLight()
    {



        if (CONTROLLER.isMultiPlayer)
        {
            // Local team is USER: strikeBy "user" highlights userUI and gives CompUI the blue
            // border. Any other value highlights CompUI and gives userUI the red border.
            if (CONTROLLER.MY_TEAM == CONTROLLER.USER)

            {
                if (strikeBy == "user")
                {

                    userUI.spriteName = "roundHighlight";
                    CompUI.spriteName = "blueborder";
                }
                else
                {


                    CompUI.spriteName = "roundHighlight";
                    userUI.spriteName = "redborder";
                }
            }
            else
            {

                // Mirrored mapping for the other team: strikeBy "user" highlights CompUI and puts
                // the blue border on userUI. Otherwise userUI is highlighted and CompUI gets the
                // red border.
                if (strikeBy == "user")
                {


                    userUI.spriteName = "blueborder";
                    CompUI.spriteName = "roundHighlight";
                }
                else
                {
                    CompUI.spriteName = "redborder";
                    userUI.spriteName = "roundHighlight";
                }

            }



        }
        else
        {
            // An offline game outside pass-and-play uses the same mapping as a local USER team in
            // multiplayer.
            if (!MainMenuUI.instance.isFrommpassandPlay)
            {
                if (strikeBy == "user")
                {
                    userUI.spriteName = "roundHighlight";
                    CompUI.spriteName = "blueborder";
                }
                else
                {

                    CompUI.spriteName = "roundHighlight";
                    userUI.spriteName = "redborder";
                }

            }
            else if (strikeByForPassandPlay == "computer")
            {
                // Pass-and-play keys on strikeByForPassandPlay instead of strikeBy and also swaps
                // the trick-shot panels. It shows a turn banner built from the second player's
                // name text followed by " Turn".
                CompUI.spriteName = "roundHighlight";
                userUI.spriteName = "redborder";
                userTrickShotUi.spriteName = "redborder";
                CompTrickShotUI.spriteName = "roundHighlight";
                ShowInstruction(true, MainMenuUI.instance.passAndPlayPlayer2Name.text + " Turn");







            }
            else if (strikeByForPassandPlay == "user")
            {

                // First player's turn in pass-and-play: both panel pairs get the same highlight
                // pattern, and the banner uses passAndPlayPlayer1Name.
                userUI.spriteName = "roundHighlight";
                CompUI.spriteName = "blueborder";
                userTrickShotUi.spriteName = "roundHighlight";
                CompTrickShotUI.spriteName = "blueborder";

                ShowInstruction(true, MainMenuUI.instance.passAndPlayPlayer1Name.text + " Turn");
            }
        }




        // Second pass that touches only TrickuserUI and TrickCompUI, in multiplayer TrickShot
        // games, using the same team-relative mapping as above. In every other case these two
        // panels are left unchanged.
        if (CONTROLLER.isMultiPlayer)
        {
            if (CONTROLLER.gameMode == "TrickShot")
            {
                if (CONTROLLER.MY_TEAM == CONTROLLER.USER)

                {
                    if (strikeBy == "user")
                    {

                        TrickuserUI.spriteName = "roundHighlight";
                        TrickCompUI.spriteName = "blueborder";
                    }
                    else
                    {


                        TrickCompUI.spriteName = "roundHighlight";
                        TrickuserUI.spriteName = "redborder";
                    }
                }
                else
                {

                    if (strikeBy == "user")
                    {


                        TrickuserUI.spriteName = "blueborder";
                        TrickCompUI.spriteName = "roundHighlight";
                    }
                    else
                    {
                        TrickCompUI.spriteName = "redborder";
                        TrickuserUI.spriteName = "roundHighlight";
                    }

                }





            }

        }



        // With the multiplayer or FakePlayer flag set, the aiming aids are hidden whichever side
        // strikes; nothing in this method shows them again.
        if (CONTROLLER.isMultiPlayer == true || CONTROLLER.FakePlayer == true)
        {
            directionArrow.SetActive(false);
            BoardDeflection.SetActive(false);

            ghostBall.SetActive(false);
            HitScrollBar.SetActive(false);
        }



    }
    /// <summary>
    /// Restores the striker's side, scan rectangle, direction arrow and skin for the side named by
    /// strikeBy. There are three paths: strikeBy "user" outside pass-and-play, any pass-and-play
    /// turn (keyed on strikeByForPassandPlay), and strikeBy "computer" outside pass-and-play.
    /// strikerInitPosition keeps its x, gets y 0.01 and has its z sign forced: negative for the
    /// user half, positive for the computer half. A strikeBy value other than "user" or "computer"
    /// changes nothing.
    /// </summary>
    public void changestrikerreferenceForRejoin()
    {
        if (strikeBy == "user" && MainMenuUI.instance.isFrommpassandPlay==false)
        {
            if (CONTROLLER.isMultiPlayer == false && CONTROLLER.FakePlayer == false)
            {
                if (CONTROLLER.gameMode != "Timer" || CONTROLLER.gameMode != "TrickShot")
                    if (tossWonBy == "computer" && CONTROLLER.Tutorial == 1)
                    {
                        // In an offline game without FakePlayer, when the computer won the toss
                        // and Tutorial is 1, the tutorial step starts 0.3 s later. Invoke finds
                        // InitialstartTutorialmainComp by its string name, so renaming that method
                        // breaks this call without a compile error.
                        Invoke("InitialstartTutorialmainComp", 0.3f);
                    }
            }




            // LeftTop takes the left boundary's x minus two striker radii and its z plus two
            // radii; RightBottom takes the right boundary's x plus two radii and its z minus two
            // radii. The y component holds board z. Example: a left boundary at x -50, z -163 with
            // strikerRadius 5 gives LeftTop (-60, -153).
            strikerScanPointLeftTop.x = userLeftBoundary.transform.position.x - strikerRadius * 2f;
            strikerScanPointLeftTop.y = userLeftBoundary.transform.position.z + strikerRadius * 2f;

            strikerScanPointRightBottom.x = userRightBoundary.transform.position.x + strikerRadius * 2f;
            strikerScanPointRightBottom.y = userRightBoundary.transform.position.z - strikerRadius * 2f;

            // Boundary references are switched together with the scan rectangle, so both describe
            // the same half of the board.
            strikerPositionLeftBoundary = userLeftBoundary;
            strikerPositionRightBoundary = userRightBoundary;
            // -Mathf.Abs keeps the stored z distance but forces it negative, which puts the start
            // point on the user half whichever half it was on before. x is kept and y is fixed at
            // 0.01.
            strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(strikerInitPosition.z));

            // Integer Random.Range excludes the maximum, so this yields -2, -1, 0 or 1. The next
            // line turns 0 into 2, which leaves -2, -1, 1 or 2.
            strikerAngle = UnityEngine.Random.Range(-2, 2);

            if (strikerAngle == 0) { strikerAngle = 2; }
            // Adding 360 before the modulo maps negatives into 0..359: -2 becomes 358 and -1
            // becomes 359, while 1 and 2 are unchanged. The arrow yaw is the angle minus 90, so
            // 358 gives 268.
            strikerAngle = (strikerAngle + 360) % 360;
            directionArrow.transform.eulerAngles = new Vector3(0, strikerAngle - 90, 0);


            // In online or FakePlayer games with action 111, the striker is placed at the restored
            // start point and the user turn starts at once. Other action values only update the
            // fields above.
            if (CONTROLLER.isMultiPlayer == true || CONTROLLER.FakePlayer == true)
            {
                if (action == 111)
                {
                    striker.transform.position = strikerInitPosition;
                    startUserTurn();
                }
            }
            // Skin for the striking side: in multiplayer a local USER team shows its own material
            // with projectionColor. The other team shows the opponent material with a blue
            // projection.
            int strikerValue = 0;
            if (CONTROLLER.isMultiPlayer)
            {

                if (CONTROLLER.MY_TEAM == CONTROLLER.USER)

                {
                    strikerValue = CONTROLLER.currentStrikerMaterialUser;
                    cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
                }
                else
                {

                    strikerValue = CONTROLLER.currentStrikerMaterialOpponent;
                    cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = Color.blue;
                }



                // The texture sheet is chosen by index: 1 uses picture[0], 2 to 11 use picture[1],
                // and anything else, including 0 and 12 or more, uses picture[2]. The offset comes
                // from OffsetVal at the same index, so OffsetVal needs an entry for every material
                // index in use; for example, 5 takes picture[1] and OffsetVal[5].
                if (strikerValue == 1)
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[0];
                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                }
                else if (strikerValue > 1 && strikerValue < 12)


                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[1];
                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                }
                else
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[2];

                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];

                }
            }
            else if (CONTROLLER.FakePlayer == true)
            {
                // FakePlayer games use the user's own material and projectionColor, with the same
                // index-to-sheet rule.
                strikerValue = CONTROLLER.currentStrikerMaterialUser;
                cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
                if (strikerValue == 1)
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[0];
                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                }
                else if (strikerValue > 1 && strikerValue < 12)
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[1];
                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                }
                else
                {
                    MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[2];

                    MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];

                }

            }

        }
        else
        {

            // Reached when strikeBy is not "user" or when pass-and-play is on. In pass-and-play
            // the side comes from strikeByForPassandPlay; outside it, only strikeBy "computer"
            // does anything.
            if (strikeBy == "user" || strikeBy == "computer")
            {
                if (MainMenuUI.instance.isFrommpassandPlay)
                {
                    if (CONTROLLER.isMultiPlayer == false && CONTROLLER.FakePlayer == false)
                    {
                        if (CONTROLLER.gameMode != "Timer" || CONTROLLER.gameMode != "TrickShot")
                            if (tossWonBy == "computer" && CONTROLLER.Tutorial == 1)
                            {
                                // Same delayed tutorial start as on the user path.
                                Invoke("InitialstartTutorialmainComp", 0.3f);
                            }
                    }
                    // Second pass-and-play player: outside TrickShot the striker moves to the
                    // computer half with z made positive. In TrickShot it stays on the user half
                    // with z negative.
                    if (strikeByForPassandPlay == "computer")
                    {
                        if (CONTROLLER.gameMode != "TrickShot")
                        {
                            strikerScanPointLeftTop.x = computerLeftBoundary.transform.position.x - strikerRadius * 2f;
                            strikerScanPointLeftTop.y = computerLeftBoundary.transform.position.z + strikerRadius * 2f;

                            strikerScanPointRightBottom.x = computerRightBoundary.transform.position.x + strikerRadius * 2f;
                            strikerScanPointRightBottom.y = computerRightBoundary.transform.position.z - strikerRadius * 2f;

                            strikerPositionLeftBoundary = computerLeftBoundary;
                            strikerPositionRightBoundary = computerRightBoundary;
                            strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, Mathf.Abs(strikerInitPosition.z));
                        }
                        else
                        {
                            strikerScanPointLeftTop.x = userLeftBoundary.transform.position.x - strikerRadius * 2f;
                            strikerScanPointLeftTop.y = userLeftBoundary.transform.position.z + strikerRadius * 2f;

                            strikerScanPointRightBottom.x = userRightBoundary.transform.position.x + strikerRadius * 2f;
                            strikerScanPointRightBottom.y = userRightBoundary.transform.position.z - strikerRadius * 2f;

                            strikerPositionLeftBoundary = userLeftBoundary;
                            strikerPositionRightBoundary = userRightBoundary;
                            strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(strikerInitPosition.z));
                        }
                        // Values 200 to 204, with the maximum excluded. The modulo below leaves
                        // them unchanged, and the arrow yaw becomes 110 to 114.
                        strikerAngle = UnityEngine.Random.Range(200, 205);
                        // passAndPlayMode 1 rolls the UI camera 180 degrees about z, tilts the 3D
                        // camera holder to 90 degrees pitch, hides OtherGameMode and turns the
                        // holder to yaw 0 over 1.5 s. passAndPlayMode 2 turns the holder to yaw
                        // 180 at 49 degrees pitch. Other mode values leave the cameras as they
                        // are.
                        if (CONTROLLER.passAndPlayMode == 1)
                        {
                            passAndPlayUiCamera.transform.localEulerAngles = new Vector3(0, 0, 180);
                            CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(90f, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
                            MainMenuUI.instance.OtherGameMode.SetActive(false);
                            iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 0, "time", 1.5, "easetype", "linear"));

                        }
                        else if (CONTROLLER.passAndPlayMode == 2)
                        {
                            iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 180, "time", 1.5, "easetype", "linear"));
                            CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(49, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);

                        }
                    }
                    else
                    {
                        // First pass-and-play player: user half with negative z, and an angle from
                        // -2 to 1 before the 0 replacement below.
                        strikerScanPointLeftTop.x = userLeftBoundary.transform.position.x - strikerRadius * 2f;
                        strikerScanPointLeftTop.y = userLeftBoundary.transform.position.z + strikerRadius * 2f;

                        strikerScanPointRightBottom.x = userRightBoundary.transform.position.x + strikerRadius * 2f;
                        strikerScanPointRightBottom.y = userRightBoundary.transform.position.z - strikerRadius * 2f;

                        strikerPositionLeftBoundary = userLeftBoundary;
                        strikerPositionRightBoundary = userRightBoundary;
                        strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(strikerInitPosition.z));
                        strikerAngle = UnityEngine.Random.Range(-2, 2);

                        // Mode 1 resets the UI camera roll to 0 and applies the same 90-degree
                        // tilt, OtherGameMode hiding and yaw-0 turn as for the other player.
                        if (CONTROLLER.passAndPlayMode == 1)
                        {
                            passAndPlayUiCamera.transform.localEulerAngles = new Vector3(0, 0, 0f);
                            CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(90f, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);

                            MainMenuUI.instance.OtherGameMode.SetActive(false);

                            iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 0, "time", 1.5, "easetype", "linear"));


                        }
                        else if (CONTROLLER.passAndPlayMode == 2)
                        {
                            // Mode 2 turns the holder back to yaw 0 at 49 degrees pitch only when
                            // its world y rotation is 180 or more, as after the yaw-180 turn
                            // above. Otherwise the camera stays where it is.
                            if (CameraController.instance.ThreeDcameraHolder.transform.eulerAngles.y >= 180)
                            {
                                iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 0, "time", 1.5, "easetype", "linear"));
                                CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(49, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);


                            }
                        }

                    }
                    // Shared by both pass-and-play players: normalises the angle into 0..359 and
                    // sets the arrow yaw to the angle minus 90.
                    if (strikerAngle == 0) { strikerAngle = 2; }
                    strikerAngle = (strikerAngle + 360) % 360;
                    directionArrow.transform.eulerAngles = new Vector3(0, strikerAngle - 90, 0);


                    // Same action-111 user-turn start as on the user path, run for either
                    // pass-and-play player when the multiplayer or FakePlayer flag is set.
                    if (CONTROLLER.isMultiPlayer == true || CONTROLLER.FakePlayer == true)
                    {
                        if (action == 111)
                        {
                            striker.transform.position = strikerInitPosition;
                            startUserTurn();
                        }
                    }
                    // Skin selection repeats the rule used on the user path.
                    int strikerValue = 0;
                    if (CONTROLLER.isMultiPlayer)
                    {

                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)

                        {
                            strikerValue = CONTROLLER.currentStrikerMaterialUser;
                            cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
                        }
                        else
                        {

                            strikerValue = CONTROLLER.currentStrikerMaterialOpponent;
                            cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = Color.blue;
                        }



                        if (strikerValue == 1)
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[0];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                        }
                        else if (strikerValue > 1 && strikerValue < 12)


                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[1];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                        }
                        else
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[2];

                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];

                        }
                    }
                    else if (CONTROLLER.FakePlayer == true)
                    {
                        // The FakePlayer case here uses the user material and projectionColor,
                        // whichever pass-and-play player is up.
                        strikerValue = CONTROLLER.currentStrikerMaterialUser;
                        cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
                        if (strikerValue == 1)
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[0];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                        }
                        else if (strikerValue > 1 && strikerValue < 12)
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[1];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                        }
                        else
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[2];

                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];

                        }

                    }





                }

                else if (strikeBy == "computer")
                {
                    // When the computer side strikes in multiplayer, firsthitPower is set to true;
                    // nothing in this method clears it.
                    if (CONTROLLER.isMultiPlayer)
                    {
                        firsthitPower = true;
                    }

                    // Angle from 250 to 254. The modulo leaves it unchanged, and the arrow yaw
                    // becomes 160 to 164.
                    strikerAngle = UnityEngine.Random.Range(250, 255);

                    strikerAngle = (strikerAngle + 360) % 360;
                    directionArrow.transform.eulerAngles = new Vector3(0, strikerAngle - 90, 0);
                    // TrickShot keeps the striker on the user half even for the computer side.
                    // Every other mode uses the computer boundaries and a positive z.
                    if (CONTROLLER.gameMode == "TrickShot")
                    {
                        strikerScanPointLeftTop.x = userLeftBoundary.transform.position.x - strikerRadius * 2f;
                        strikerScanPointLeftTop.y = userLeftBoundary.transform.position.z + strikerRadius * 2f;

                        strikerScanPointRightBottom.x = userRightBoundary.transform.position.x + strikerRadius * 2f;
                        strikerScanPointRightBottom.y = userRightBoundary.transform.position.z - strikerRadius * 2f;

                        strikerPositionLeftBoundary = userLeftBoundary;
                        strikerPositionRightBoundary = userRightBoundary;
                        strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(strikerInitPosition.z));
                    }
                    else
                    {
                        strikerScanPointLeftTop.x = computerLeftBoundary.transform.position.x - strikerRadius * 2f;
                        strikerScanPointLeftTop.y = computerLeftBoundary.transform.position.z + strikerRadius * 2f;

                        strikerScanPointRightBottom.x = computerRightBoundary.transform.position.x + strikerRadius * 2f;
                        strikerScanPointRightBottom.y = computerRightBoundary.transform.position.z - strikerRadius * 2f;

                        strikerPositionLeftBoundary = computerLeftBoundary;
                        strikerPositionRightBoundary = computerRightBoundary;
                        strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, Mathf.Abs(strikerInitPosition.z));
                        // FakePlayer Timer game at action 111: action becomes 1001 and startAITurn
                        // runs first. Then the coin scan list is rebuilt and the positioning
                        // search state is reset before PositionTheStriker runs. Because action is
                        // no longer 111 afterwards, the action-111 block further down does not run
                        // in the same call.
                        if (CONTROLLER.FakePlayer == true && CONTROLLER.gameMode == "Timer" && action == 111)
                        {
                            if (strikeBy == "computer")
                            {
                                Debug6.text = "computerstrike5555555";
                                action = 1001;
                                startAITurn();
                            }
                            // Resets the positioning search: the coin index count is cleared and
                            // refilled, the preferred side is "right", strikerTempX is 1, the
                            // origin and preferred position are the restored start point, and both
                            // side-limit flags are cleared.
                            coinIndexArrayLength = 0;
                            GetCoinsIndexToBeScanForStrikerPosition();
                            preferredStrikerPositioningSide = "right";
                            strikerTempX = 1;
                            strikerOriginX = strikerInitPosition.x;
                            preferredStrikerPosition = strikerInitPosition;
                            rightSideLimitReached = false;
                            leftSideLimitReached = false;
                            PositionTheStriker();
                            // After PositionTheStriker, the striker transform is set from
                            // strikerInitPosition as it stands at that point, and the striker's
                            // coin entry is marked "onBoard".
                            striker.transform.localScale = strikerNormalScale;
                            coin[strikerIndex].coinStatus = "onBoard";
                            striker.transform.position = strikerInitPosition;
                        }


                        else if (CONTROLLER.FakePlayer == true && CONTROLLER.gameMode != "Timer" && action == 111)
                        {

                            // Non-Timer FakePlayer games follow the same sequence and also hide
                            // the aiming aids once the AI turn starts.
                            if (strikeBy == "computer")
                            {
                                Debug6.text = "computerstrike666666666666666";

                                action = 1001;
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

                        // Online game at action 111: the striker is placed at the restored start
                        // point, the AI turn starts, and the aiming aids are hidden.
                        if (CONTROLLER.isMultiPlayer == true && action == 111)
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
                        else if (CONTROLLER.FakePlayer == true && CONTROLLER.gameMode != "Timer" && action == 111)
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
                    // Skin for the computer side is the reverse of the user path: a local USER
                    // team sees the opponent material with a blue projection, and the other team
                    // sees the user material with projectionColor. FakePlayer games show the
                    // opponent material in blue.
                    int strikerValue = 0;
                    if (CONTROLLER.isMultiPlayer)
                    {

                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)

                        {
                            strikerValue = CONTROLLER.currentStrikerMaterialOpponent;
                            cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = Color.blue;
                        }
                        else
                        {

                            strikerValue = CONTROLLER.currentStrikerMaterialUser;
                            cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
                        }



                        // Same index rule: 1 uses picture[0], 2 to 11 use picture[1], everything
                        // else uses picture[2], and the offset comes from OffsetVal at that index.
                        if (strikerValue == 1)
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[0];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                        }
                        else if (strikerValue > 1 && strikerValue < 12)


                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[1];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                        }
                        else
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[2];

                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];

                        }
                    }
                    else if (CONTROLLER.FakePlayer == true)
                    {
                        strikerValue = CONTROLLER.currentStrikerMaterialOpponent;
                        cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = Color.blue;
                        if (strikerValue == 1)
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[0];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                        }
                        else if (strikerValue > 1 && strikerValue < 12)
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[1];
                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];
                        }
                        else
                        {
                            MainMenuUI.instance.BuyStrike.Model1.mainTexture = (Texture)MainMenuUI.instance.BuyStrike.picture[2];

                            MainMenuUI.instance.BuyStrike.Model1.mainTextureOffset = MainMenuUI.instance.BuyStrike.OffsetVal[strikerValue];

                        }

                    }




                }
            }
        }
       
    }
    /// <summary>
    /// Resets side, boundaries, scan rectangle and direction arrow for strikeBy, as
    /// changestrikerreferenceForRejoin does, but with z fixed at 163 instead of the stored
    /// magnitude. It does not move the striker, start a turn, change cameras or load a skin.
    /// Pass-and-play state is not consulted, and any strikeBy other than "user" or "computer"
    /// changes nothing.
    /// </summary>
    public void positionTheStrikerForRejoin()
    {
        if (strikeBy == "user")
        {
            strikerScanPointLeftTop.x = userLeftBoundary.transform.position.x - strikerRadius * 2f;
            strikerScanPointLeftTop.y = userLeftBoundary.transform.position.z + strikerRadius * 2f;

            strikerScanPointRightBottom.x = userRightBoundary.transform.position.x + strikerRadius * 2f;
            strikerScanPointRightBottom.y = userRightBoundary.transform.position.z - strikerRadius * 2f;

            strikerPositionLeftBoundary = userLeftBoundary;
            strikerPositionRightBoundary = userRightBoundary;
            // -Mathf.Abs(163) is -163, so the start point lands at z -163 on the user half, with x
            // kept from before.
            strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(163));


            // Same draw of -2 to 1 with 0 replaced by 2. After normalising, this gives arrow yaws
            // of 268, 269, -89 or -88.
            strikerAngle = UnityEngine.Random.Range(-2, 2);

            if (strikerAngle == 0) { strikerAngle = 2; }

            strikerAngle = (strikerAngle + 360) % 360;
            directionArrow.transform.eulerAngles = new Vector3(0, strikerAngle - 90, 0);




        }

        else if (strikeBy == "computer")
        {
            // Computer side: firsthitPower is set in multiplayer, and the angle is 250 to 254, as
            // in changestrikerreferenceForRejoin.
            if (CONTROLLER.isMultiPlayer)
            {
                firsthitPower = true;
            }

            strikerAngle = UnityEngine.Random.Range(250, 255);

            strikerAngle = (strikerAngle + 360) % 360;
            directionArrow.transform.eulerAngles = new Vector3(0, strikerAngle - 90, 0);
            // TrickShot uses the user half at z -163; other modes use the computer half at z 163.
            if (CONTROLLER.gameMode == "TrickShot")
            {
                strikerScanPointLeftTop.x = userLeftBoundary.transform.position.x - strikerRadius * 2f;
                strikerScanPointLeftTop.y = userLeftBoundary.transform.position.z + strikerRadius * 2f;

                strikerScanPointRightBottom.x = userRightBoundary.transform.position.x + strikerRadius * 2f;
                strikerScanPointRightBottom.y = userRightBoundary.transform.position.z - strikerRadius * 2f;

                strikerPositionLeftBoundary = userLeftBoundary;
                strikerPositionRightBoundary = userRightBoundary;
                strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(163));
            }
            else
            {
                strikerScanPointLeftTop.x = computerLeftBoundary.transform.position.x - strikerRadius * 2f;
                strikerScanPointLeftTop.y = computerLeftBoundary.transform.position.z + strikerRadius * 2f;

                strikerScanPointRightBottom.x = computerRightBoundary.transform.position.x + strikerRadius * 2f;
                strikerScanPointRightBottom.y = computerRightBoundary.transform.position.z - strikerRadius * 2f;

                strikerPositionLeftBoundary = computerLeftBoundary;
                strikerPositionRightBoundary = computerRightBoundary;
                strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, Mathf.Abs(163));

            }



        }
    }
}
