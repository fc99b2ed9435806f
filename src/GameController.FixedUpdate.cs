/*
 * Runs the game's per-physics-step logic, and only while a match is in progress and not paused.
 * First it advances a small animation selector (animval) for the coin spin and the hit-slider
 * demo, and clears aiming flags when the button is released. Next it awards the covered queen:
 * red-coin widgets and three points, with separate single-player and networked paths. The widget's
 * active state serves as the "already awarded" flag. Then it dispatches on the action state
 * machine: board snapshot, striker pull, coin motion with a hang check, computer turn, camera
 * zoom-in, replay and next-round reset. It ends with hardware input and the winner check.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public partial class GameController : MonoBehaviour {

	void FixedUpdate () {

    // Updation of Free Style Queen point
    if(CONTROLLER.isInGame && !MainMenuUI.isPaused){
      // animval selects a one-step or repeating animation; -1, or any value without a case, means
      // idle. Cases 0 and 10 run their animation every step until those methods change animval;
      // case 1 is a one-shot reset.
      switch (animval) {
        case 0:
          playCoinAnim();
          break;
        case 1:
          // Flattens animObj to height zero and lying rotation, clears the spin counters and
          // returns animval to -1, so this reset runs exactly once.
          heightval = 0;
          animObj.transform.eulerAngles = new Vector3(-90, 0, 0);
          animObj.transform.position = new Vector3(animObj.transform.position.x, heightval, animObj.transform.position.z);
          spinanim = true;
          spinval = 0;
          animval = -1;
          xspinval = 0;
          isCoinSpinning = false;
          break;
        case 10:
          playCoinAnimHeight();
          break;
        // Cases 555 and 888 form a rise-then-fall sweep. tutval climbs 0.5 per step until it
        // passes 40, then falls 8 per step until it is at or below 30. Example from 40: 40.5, then
        // clamped to 40 and switched to 888. Then 32, then 24, and on the next step it is reset to
        // 30 and the selector goes idle.
        case 555:
          if(tutval>40f){
            animval = 888;
            tutval = 40f;
          }else{
            tutval = tutval + 0.5f;
          }
          // The slider is redrawn every step with the current tutval, so in 888 the value 24
          // reaches it once before the clamp to 30.
          SliderScript.CustomStart(tutval);
        break;
        case 888:
          if(tutval<=30){
            animval = -1;
            tutval = 30f;
            // The hit scroll bar stays visible only while the falling sweep runs and is hidden
            // when it ends.
            HitScrollBar.SetActive(false);
          }else{
            tutval = tutval - 8f;
            HitScrollBar.SetActive(true);
          }
          SliderScript.CustomStart(tutval);
          break;
      }
      // On release, every drag, aim and ghost flag is cleared so the next press starts a fresh
      // gesture. The ghost striker returns to its neutral grey (171,171,171).
      if (Input.GetMouseButtonUp(0)) {
        angleClick = false;
          isStrikerHit = false;
          strikerClick = false;
          CONTROLLER.isStrikerClicked = false;
          firstTouchPoint = 0;
          firstTouchTempPoint = 0;
          ghost = false;
          firstTouch = false;
          iSGhostHit = false;
          GhostStrikerMaterial.color = new Color32(171, 171, 171, 255);
      }
      // The pull holder is re-aimed every step from strikerAngle; case 1 below relies on this
      // rotation to place PullRef behind the striker.
      PullRefHolder.transform.eulerAngles = new Vector3(0, strikerAngle, 0);

      // Start Queen covering process
      if (isQueenCoverd && CONTROLLER.gameMode == "Timer" && (!TimerBarScript.changeStrike)) {
        isQueenCoverd = false;
        timerScript.val = timerScript.val - 0.3f;
        timerScript.timerval = (int)timerScript.timerval - 3;
        timerScript.TimerTxt.text = ((int)timerScript.timerval).ToString();
        // When this was the covering shot itself, the queen goes back onto the board after the
        // deduction.
        if (queenCoveringShot) {
          queenCoveringShot = false;
          PlaceTheQueenBackOnTheBoard();
        }
      }

      // Single-player path. Points are added only while the matching red-coin widget is inactive,
      // and the widget is then switched on, so later steps skip the award.
      if (CONTROLLER.isMultiPlayer == false) {
        if (queenCoveredBy == "user") {
          // Which widget acts as the guard depends on mode: UserRedCoin outside Timer,
          // UserTimerRedCoin in Timer, and UserRedCoin again in Timer with FakePlayer. The
          // pass-and-play widget must be inactive in all three.
          if (((ObjMainMenu.UserRedCoin.activeSelf == false && ObjMainMenu.UserRedCoinpassAndPlay.activeSelf == false) && CONTROLLER.gameMode != "Timer") ||
            ((ObjMainMenu.UserTimerRedCoin.activeSelf == false && ObjMainMenu.UserRedCoinpassAndPlay.activeSelf == false) && CONTROLLER.gameMode == "Timer") ||
            ((ObjMainMenu.UserRedCoin.active == false && ObjMainMenu.UserRedCoinpassAndPlay.activeSelf == false) && CONTROLLER.gameMode == "Timer" && CONTROLLER.FakePlayer)) {
            // FreeStyle and Timer award three points; every other mode only lights the two
            // indicators in the else branch below.
            if (CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode == "Timer") {
              if (CONTROLLER.gameMode == "FreeStyle") {
                ObjMainMenu.UserRedCoin.SetActive(true);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(true);
                FreestyleUserPts += 3;
                // The label written depends on MY_TEAM: the user's points go to UserPoints when
                // MY_TEAM is USER, otherwise to AIPoints.
                if (CONTROLLER.MY_TEAM == CONTROLLER.USER) {
                  ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
                } else {
                  ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString();
                }
              } else if (CONTROLLER.gameMode == "Timer" && CONTROLLER.FakePlayer == true && ObjMainMenu.UserRedCoin.activeSelf == false && ObjMainMenu.UserRedCoinpassAndPlay.activeSelf == false) {
                ObjMainMenu.UserRedCoin.SetActive(true);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(true);
                FreestyleUserPts += 3;
                if (CONTROLLER.MY_TEAM == CONTROLLER.USER) {
                  ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
                } else {
                  ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString();
                }
              } else if (CONTROLLER.gameMode == "Timer" && MainMenuUI.instance.isFrommpassandPlay == true && ObjMainMenu.UserRedCoin.activeSelf == false && ObjMainMenu.UserRedCoinpassAndPlay.activeSelf == false) {
                ObjMainMenu.UserRedCoin.SetActive(true);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(true);
                FreestyleUserPts += 3;
                ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
              } else if (CONTROLLER.isMultiPlayer == true) {
                ObjMainMenu.UserRedCoin.SetActive(true);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(true);
                FreestyleUserPts += 3;
                ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
              } else if (CONTROLLER.FakePlayer == false) {
                ObjMainMenu.UserTimerRedCoin.SetActive(true);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(true);
                FreestyleUserPts += 3;
                ObjMainMenu.TimerUserPoints.text = FreestyleUserPts.ToString();
                // The empty-winner guard keeps the result screen from opening again on later
                // steps. Example: 27 points plus 3 gives 30, which meets the threshold and ends
                // the game with the user as winner.
                if (winner == string.Empty && CONTROLLER.isMultiPlayer == false && CONTROLLER.FakePlayer == false) {
                  if (FreestyleUserPts >= 30 && CONTROLLER.isMultiPlayer == false) {
                    winner = "user";
                    winnerScore = FreestyleUserPts;
                    // The result screen is opened with SelectedGameType set to "FreeStyle", then
                    // the game screen is hidden before ShowTheResultScreen runs.
                    MainMenuUI.instance.SelectedGameType = "FreeStyle";
                    MainMenuUI.instance.obj_Result.SetActive(true);
                    MainMenuUI.instance.obj_GameScreen.SetActive(false);
                    Resultui.ShowTheResultScreen();
                  }
                }
              }
            } else {
              ObjMainMenu.UserRedCoin.SetActive(true);
              ObjMainMenu.UserRedCoinpassAndPlay.SetActive(true);
            }

          }
        }

        // Computer cover uses the AI widgets as its one-time guard. They are lit before scoring,
        // so the award runs once per cover.
        if (queenCoveredBy == "computer") {
          if (ObjMainMenu.AIRedCoin.activeSelf == false && ObjMainMenu.AIRedCoinPassAndPlay.activeSelf == false) {
            ObjMainMenu.AIRedCoin.SetActive(true);
            ObjMainMenu.AIRedCoinPassAndPlay.SetActive(true);
            if (CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode == "Timer") {
              FreestyleAIPts += 3;
              ObjMainMenu.AIPoints.text = FreestyleAIPts.ToString();
              // In Timer mode this branch also lights the user's timer widget and adds three user
              // points. The 30-point check repeats here because the user total can cross the
              // threshold on this path too.
              if (CONTROLLER.gameMode == "Timer" && ObjMainMenu.UserTimerRedCoin.activeSelf == false && ObjMainMenu.AIRedCoinPassAndPlay.activeSelf == false) {
                ObjMainMenu.UserTimerRedCoin.SetActive(true);
                FreestyleUserPts += 3;
                ObjMainMenu.TimerUserPoints.text = FreestyleUserPts.ToString();
                if (winner == string.Empty && CONTROLLER.isMultiPlayer == false && CONTROLLER.FakePlayer == false) {
                  if (FreestyleUserPts >= 30 && CONTROLLER.isMultiPlayer == false) {
                    winner = "user";
                    winnerScore = FreestyleUserPts;
                    MainMenuUI.instance.SelectedGameType = "FreeStyle";
                    MainMenuUI.instance.obj_Result.SetActive(true);
                    MainMenuUI.instance.obj_GameScreen.SetActive(false);
                    Resultui.ShowTheResultScreen();
                  }
                }
              }
            } else if (CONTROLLER.gameMode == "BlackWhite") {
              ObjMainMenu.AIRedCoin.SetActive(true);
              ObjMainMenu.AIRedCoinPassAndPlay.SetActive(true);
            }
          }

        }
      } else {
        // Networked path: the mapping between who covered and which widget lights is swapped by
        // MY_TEAM. Lighting one side switches the other side's widgets off.
        if (CONTROLLER.isMultiPlayer) {
          if (CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode == "Timer") {
            if (CONTROLLER.MY_TEAM == CONTROLLER.USER) {
              // The widget being switched on is the guard, so each cover adds three points once.
              if (queenCoveredBy == "user" && (ObjMainMenu.UserRedCoin.activeSelf == false)) {
                ObjMainMenu.UserRedCoin.SetActive(true);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(true);
                ObjMainMenu.AIRedCoin.SetActive(false);
                ObjMainMenu.AIRedCoinPassAndPlay.SetActive(false);
                FreestyleUserPts += 3;
                ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
              } else if (queenCoveredBy == "computer" && (ObjMainMenu.AIRedCoin.activeSelf == false)) {
                ObjMainMenu.AIRedCoin.SetActive(true);
                ObjMainMenu.AIRedCoinPassAndPlay.SetActive(true);
                ObjMainMenu.UserRedCoin.SetActive(false);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(false);
                FreestyleAIPts += 3;
                ObjMainMenu.AIPoints.text = FreestyleAIPts.ToString();
              }
            } else {
              // With MY_TEAM not USER, a user cover lights the AI widgets and writes
              // FreestyleUserPts into the AI label; a computer cover does the opposite.
              if (queenCoveredBy == "user" && (ObjMainMenu.AIRedCoin.activeSelf == false)) {
                ObjMainMenu.AIRedCoin.SetActive(true);
                ObjMainMenu.AIRedCoinPassAndPlay.SetActive(true);
                ObjMainMenu.UserRedCoin.SetActive(false);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(false);
                FreestyleUserPts += 3;
                ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString();
              } else if (queenCoveredBy == "computer" && (ObjMainMenu.UserRedCoin.activeSelf == false)) {
                ObjMainMenu.AIRedCoin.SetActive(false);
                ObjMainMenu.AIRedCoinPassAndPlay.SetActive(false);
                ObjMainMenu.UserRedCoin.SetActive(true);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(true);
                FreestyleAIPts += 3;
                ObjMainMenu.UserPoints.text = FreestyleAIPts.ToString();
              }
            }
          } else {
            // Modes without points map indicators by USERCOIN instead of MY_TEAM. There is no
            // guard here, so the same SetActive calls repeat every step with no further effect.
            if (CONTROLLER.USERCOIN == CONTROLLER.WHITE) {
              if (queenCoveredBy == "user") {
                ObjMainMenu.UserRedCoin.SetActive(true);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(true);
                ObjMainMenu.AIRedCoin.SetActive(false);
                ObjMainMenu.AIRedCoinPassAndPlay.SetActive(false);
              } else if (queenCoveredBy == "computer") {
                ObjMainMenu.AIRedCoin.SetActive(true);
                ObjMainMenu.AIRedCoinPassAndPlay.SetActive(true);
                ObjMainMenu.UserRedCoin.SetActive(false);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(false);
              }
            } else {
              if (queenCoveredBy == "user") {
                ObjMainMenu.AIRedCoin.SetActive(true);
                ObjMainMenu.AIRedCoinPassAndPlay.SetActive(true);
                ObjMainMenu.UserRedCoin.SetActive(false);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(false);
              } else if (queenCoveredBy == "computer") {
                ObjMainMenu.AIRedCoin.SetActive(false);
                ObjMainMenu.AIRedCoinPassAndPlay.SetActive(false);
                ObjMainMenu.UserRedCoin.SetActive(true);
                ObjMainMenu.UserRedCoinpassAndPlay.SetActive(true);
              }
            }
          }
        }
      }
      if (isCoinPockted == true) {
        // Single-player Timer: once a coin is pocketed and the user has 30 points,
        // TimerSingleResult is scheduled two seconds later. TimerresBool makes the scheduling
        // happen only once.
        if (CONTROLLER.gameMode == "Timer" && CONTROLLER.isMultiPlayer == false && CONTROLLER.FakePlayer == false) {
          if (FreestyleUserPts >= 30 && TimerresBool == false) {
            TimerresBool = true;
            Invoke("TimerSingleResult", 2f);
          }
        }
      }
      if (CONTROLLER.isInGame == true) {
        // Points labels are refreshed every step after any awards above, so they already include
        // this step's changes.
        updatingPoints();
      }

      // action is the main phase selector and is set elsewhere; -1 does nothing until another
      // phase is chosen.
      switch (action) {
        // nothing
        case -1:
          break;
          // Initial board selection
        case 0:
          // While a popup is open the method returns here, which also skips CheckHWInput and
          // AnnounceTheWinner at the end for this step.
          if (MainMenuUI.instance.obj_PopUp.popupPanel.activeSelf) {
            return;
          }
          // In networked games the board snapshot waits for canTouchAndStartGame; until then a
          // message is sent periodically.
          if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF) {
            if (PhotonBoltScript.isMultiplayer) {
              if (canTouchAndStartGame) {
                if (CONTROLLER.gameMode != "TrickShot") {
                  centreBreakCheckBreak = false;
                  centreBreakCounter = 0;
                  // A fresh array stores the floored x of each of the 19 board coins before the
                  // player may rotate them. FloorToInt rounds down, so -21.8 becomes -22 and 21.9
                  // becomes 21. The centre-break counters restart with each snapshot.
                  allCoinPosition = new int[19];
                  allCoinPosition[0] = Mathf.FloorToInt(c1.transform.position.x);
                  allCoinPosition[1] = Mathf.FloorToInt(c2.transform.position.x);
                  allCoinPosition[2] = Mathf.FloorToInt(c3.transform.position.x);
                  allCoinPosition[3] = Mathf.FloorToInt(c4.transform.position.x);
                  allCoinPosition[4] = Mathf.FloorToInt(c5.transform.position.x);
                  allCoinPosition[5] = Mathf.FloorToInt(c6.transform.position.x);
                  allCoinPosition[6] = Mathf.FloorToInt(c7.transform.position.x);
                  allCoinPosition[7] = Mathf.FloorToInt(c8.transform.position.x);
                  allCoinPosition[8] = Mathf.FloorToInt(c9.transform.position.x);
                  allCoinPosition[9] = Mathf.FloorToInt(c10.transform.position.x);
                  allCoinPosition[10] = Mathf.FloorToInt(c11.transform.position.x);
                  allCoinPosition[11] = Mathf.FloorToInt(c12.transform.position.x);
                  allCoinPosition[12] = Mathf.FloorToInt(c13.transform.position.x);
                  allCoinPosition[13] = Mathf.FloorToInt(c14.transform.position.x);
                  allCoinPosition[14] = Mathf.FloorToInt(c15.transform.position.x);
                  allCoinPosition[15] = Mathf.FloorToInt(c16.transform.position.x);
                  allCoinPosition[16] = Mathf.FloorToInt(c17.transform.position.x);
                  allCoinPosition[17] = Mathf.FloorToInt(c18.transform.position.x);
                  allCoinPosition[18] = Mathf.FloorToInt(c19.transform.position.x);
                  AllowUserToRotateEntireCoins();
                }

              } else {
                // The counter runs only while the session is not paused. It hits 21, exceeds 20,
                // sends and resets, so the message goes out every 21 steps.
                if (!PhotonBoltScript.isPaused) {
                  askCounter++;
                  if (askCounter > 20) {
                    askCounter = 0;
                    MainMenuUI.instance.googlePlayScript.sendMsg("21|1", false);
                  }
                }
              }

            } else {
              if (canTouchAndStartGame) {
                if (CONTROLLER.gameMode != "TrickShot") {
                  centreBreakCheckBreak = false;
                  centreBreakCounter = 0;
                  allCoinPosition = new int[19];
                  allCoinPosition[0] = Mathf.FloorToInt(c1.transform.position.x);
                  allCoinPosition[1] = Mathf.FloorToInt(c2.transform.position.x);
                  allCoinPosition[2] = Mathf.FloorToInt(c3.transform.position.x);
                  allCoinPosition[3] = Mathf.FloorToInt(c4.transform.position.x);
                  allCoinPosition[4] = Mathf.FloorToInt(c5.transform.position.x);
                  allCoinPosition[5] = Mathf.FloorToInt(c6.transform.position.x);
                  allCoinPosition[6] = Mathf.FloorToInt(c7.transform.position.x);
                  allCoinPosition[7] = Mathf.FloorToInt(c8.transform.position.x);
                  allCoinPosition[8] = Mathf.FloorToInt(c9.transform.position.x);
                  allCoinPosition[9] = Mathf.FloorToInt(c10.transform.position.x);
                  allCoinPosition[10] = Mathf.FloorToInt(c11.transform.position.x);
                  allCoinPosition[11] = Mathf.FloorToInt(c12.transform.position.x);
                  allCoinPosition[12] = Mathf.FloorToInt(c13.transform.position.x);
                  allCoinPosition[13] = Mathf.FloorToInt(c14.transform.position.x);
                  allCoinPosition[14] = Mathf.FloorToInt(c15.transform.position.x);
                  allCoinPosition[15] = Mathf.FloorToInt(c16.transform.position.x);
                  allCoinPosition[16] = Mathf.FloorToInt(c17.transform.position.x);
                  allCoinPosition[17] = Mathf.FloorToInt(c18.transform.position.x);
                  allCoinPosition[18] = Mathf.FloorToInt(c19.transform.position.x);
                  AllowUserToRotateEntireCoins();
                }

              } else {
                // In this networked branch the counter pauses while the rejoin screen is shown,
                // and the threshold of 50 gives one send every 51 steps.
                if (MainMenuUI.instance.obj_RejoinScreen.activeSelf == false) {
                  askCounter++;
                  if (askCounter > 50) {
                    askCounter = 0;
                    MainMenuUI.instance.googlePlayScript.sendMsg("21|1", false);
                  }
                }
              }
            }
          } else {
            // Offline games take the snapshot at once, with no wait; TrickShot never snapshots
            // here.
            if (CONTROLLER.gameMode != "TrickShot") {
              centreBreakCheckBreak = false;
              centreBreakCounter = 0;
              allCoinPosition = new int[19];
              allCoinPosition[0] = Mathf.FloorToInt(c1.transform.position.x);
              allCoinPosition[1] = Mathf.FloorToInt(c2.transform.position.x);
              allCoinPosition[2] = Mathf.FloorToInt(c3.transform.position.x);
              allCoinPosition[3] = Mathf.FloorToInt(c4.transform.position.x);
              allCoinPosition[4] = Mathf.FloorToInt(c5.transform.position.x);
              allCoinPosition[5] = Mathf.FloorToInt(c6.transform.position.x);
              allCoinPosition[6] = Mathf.FloorToInt(c7.transform.position.x);
              allCoinPosition[7] = Mathf.FloorToInt(c8.transform.position.x);
              allCoinPosition[8] = Mathf.FloorToInt(c9.transform.position.x);
              allCoinPosition[9] = Mathf.FloorToInt(c10.transform.position.x);
              allCoinPosition[10] = Mathf.FloorToInt(c11.transform.position.x);
              allCoinPosition[11] = Mathf.FloorToInt(c12.transform.position.x);
              allCoinPosition[12] = Mathf.FloorToInt(c13.transform.position.x);
              allCoinPosition[13] = Mathf.FloorToInt(c14.transform.position.x);
              allCoinPosition[14] = Mathf.FloorToInt(c15.transform.position.x);
              allCoinPosition[15] = Mathf.FloorToInt(c16.transform.position.x);
              allCoinPosition[16] = Mathf.FloorToInt(c17.transform.position.x);
              allCoinPosition[17] = Mathf.FloorToInt(c18.transform.position.x);
              allCoinPosition[18] = Mathf.FloorToInt(c19.transform.position.x);
              AllowUserToRotateEntireCoins();
            }

          }
          break;

          // Start Striker pulling coin moving Calculation function
        case 1:
          //synchronization for rejoin
          if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF) {
            // For rejoin sync, every non-striker coin in a hole or on the menu whose x and z both
            // differ from its menu slot is snapped there. It is marked onMenu, both path points
            // are set to the slot, and it gets normal scale. menuPosition is a 2D value whose y
            // supplies the world z.
            canIsync = true;
            for (int i = 0; i < noOfCoins; i++) {
              CoinInfo tempcoin = coin[i];
              if (tempcoin.type != "Striker") {
                if ((tempcoin.coinStatus == "onHole" || tempcoin.coinStatus == "onMenu")) {
                  if (tempcoin.clip.transform.position.x != tempcoin.menuPosition.x && tempcoin.clip.transform.position.z != tempcoin.menuPosition.y) {
                    tempcoin.coinStatus = "onMenu";
                    tempcoin.p0 = tempcoin.menuPosition;
                    tempcoin.p1 = tempcoin.menuPosition;
                    tempcoin.clip.transform.position = new Vector3(tempcoin.menuPosition.x, tempcoin.clip.transform.position.y, tempcoin.menuPosition.y);
                    tempcoin.clip.transform.localScale = coinNormalScale;
                  }

                }
              }

            }

          }
          // Pull distance comes from hSliderValue: times 23 in TrickShot, times 20 otherwise,
          // since both networked and offline use 20. It is negated so PullRef sits behind the
          // striker along the holder's local z.
          float tempval;
          if (CONTROLLER.gameMode == "TrickShot") {
            tempval = -(hSliderValue * 23);
          } else {
            // Clearing canTouchAndStartGame stops the networked case 0 from re-snapshotting the
            // board after the shot begins.
            canTouchAndStartGame = false;
            if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF) {
              tempval = -(hSliderValue * 20);
            } else {
              tempval = -(hSliderValue * 20);
            }
          }
          PullRefHolder.transform.position = striker.transform.position;
          PullRef.transform.localPosition = new Vector3(0, 0, tempval);
          // Power is the striker-to-PullRef offset divided by 5 and scaled by MinScaleRatio.
          // Example: slider 0.5 gives a pull of -10; with holder yaw 0, unit scale and ratio 1, z
          // = 10/5 = 2 and x = 0.
          float x = ((striker.transform.position.x - PullRef.transform.position.x) / 5) * CONTROLLER.MinScaleRatio;
          float z = ((striker.transform.position.z - PullRef.transform.position.z) / 5) * CONTROLLER.MinScaleRatio;
          tempPowerComp = new Vector2(x, z);
          // StrikerAction uses tempPowerComp, so the power must be computed before this call.
          StrikerAction();
          break;

          // Second Phase of game.. Coins moving man...
        case 2:
          // While coins move, syncStart is cleared for networked non-TrickShot games and
          // UpdateCoins advances the motion every step.
          if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF) {
            if (CONTROLLER.gameMode != "TrickShot") {
              syncStart = false;
            }
          }
          canTouchAndStartGame = false;
          UpdateCoins();
          if (CONTROLLER.isMultiPlayer) {
            //synch for rejoin
            if (PhotonBoltScript.isMultiplayer) {
                // The hang timer starts once per shot: forHangCheck latches it at the first step
                // that is not paused, or, on the other path, when no rejoin screen is shown.
                if(!forHangCheck && !PhotonBoltScript.isPaused){
                  forHangCheck = true;
                  checkforstop = Time.time;
                }
            }else{
              if (forHangCheck == false &&
              MainMenuUI.instance.obj_RejoinScreen.activeSelf == false) {
                forHangCheck = true;

                checkforstop = Time.time;
              }
            }


            // After 20 seconds in motion, a mismatch between acknowledged and sent shot numbers
            // means the hit is resent.
            if (Time.time - checkforstop > 20f) {
              //check if both ack and shot number are same
              if (MainMenuUI.instance.MainGameController.ackNumber != MainMenuUI.instance.MainGameController.shotNumber) {
                if (CONTROLLER.isMultiPlayer) {
                  if (PhotonBoltScript.isMultiplayer) {
                  MainMenuUI.instance.MainGameController.ResendTheHitValueRejoin();
                  }
                }
              } else {
                // When the numbers match and the local side took the shot, the pending rejoin
                // update is sent and the hang state is reset so timing restarts. The temporary
                // shot record is cleared in either matching case.
                if ((CONTROLLER.MY_TEAM == CONTROLLER.USER && strikeBy == "user") ||
                (CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER && strikeBy == "computer")) {
                  if (PhotonBoltScript.isMultiplayer) {
                  MainMenuUI.instance.googlePlayScript.sendMsg(rejoinPostUpdate, false);
                  }
                  resendrejoin = false;
                  rejoinPostUpdate = string.Empty;
                  forHangCheck = false;
                  checkforstop = 0f;
                }
                MainMenuUI.instance.MainGameController.rejoinTempShot = string.Empty;
              }


              // When a previous phase was saved, the controller returns to it after the hang
              // check, but only in that multiplayer session mode.
              if (MainMenuUI.instance.MainGameController.preAction != -1) {
                if (PhotonBoltScript.isMultiplayer) {
                MainMenuUI.instance.MainGameController.action = MainMenuUI.instance.MainGameController.preAction;
                }
              }
            }

          }
          break;
          // computerTurn in Case2
        case 11:
          // Computer or opponent turn: networked games replay the strike through StrikerAction,
          // offline games let the AI wait and strike.
          if (CONTROLLER.isMultiPlayer) {
            StrikerAction();
          } else {
            WaitAndStrikeComputerTurn();
          }

          break;
        case 1212:
          // Zoom-in phase: the field of view grows 0.52 per step, and a 1.5 s rotation of the
          // camera holder to x 30 is issued each step until it reaches 30. Example: from 20 it
          // takes 20 steps (20 + 0.52 x 20 = 30.4), and the turn starts on the step after.
          if (ThreeDCamera.fieldOfView >= 30) {
            if (strikeBy == "user") {
              startUserTurn();
            } else {
              startAITurn();
              // Before the computer's turn the aiming arrow, deflection guide, ghost ball and hit
              // bar are hidden.
              directionArrow.SetActive(false);
              BoardDeflection.SetActive(false);
              ghostBall.SetActive(false);
              HitScrollBar.SetActive(false);
            }
          } else {
            ThreeDCamera.fieldOfView = ThreeDCamera.fieldOfView + 0.52f;
            iTween.RotateTo(CameraHolder, iTween.Hash("x", 30, "time", 1.5, "easetype", "linear"));
          }
          // The clamp keeps the field of view inside the range a perspective camera accepts.
          ThreeDCamera.fieldOfView = Mathf.Clamp(ThreeDCamera.fieldOfView, 0.1f, 179.9f);
          break;

          //animation
        case 100:
          animationFn();
          break;

          // Case for user to change from Game on replay case
        case 101:
          // Replay-to-game switch: same board snapshot as case 0, but the computer performs the
          // rotation and the aiming widgets are hidden.
          if (CONTROLLER.gameMode != "TrickShot") {
            centreBreakCheckBreak = false;
            centreBreakCounter = 0;
            allCoinPosition = new int[19];
            allCoinPosition[0] = Mathf.FloorToInt(c1.transform.position.x);
            allCoinPosition[1] = Mathf.FloorToInt(c2.transform.position.x);
            allCoinPosition[2] = Mathf.FloorToInt(c3.transform.position.x);
            allCoinPosition[3] = Mathf.FloorToInt(c4.transform.position.x);
            allCoinPosition[4] = Mathf.FloorToInt(c5.transform.position.x);
            allCoinPosition[5] = Mathf.FloorToInt(c6.transform.position.x);
            allCoinPosition[6] = Mathf.FloorToInt(c7.transform.position.x);
            allCoinPosition[7] = Mathf.FloorToInt(c8.transform.position.x);
            allCoinPosition[8] = Mathf.FloorToInt(c9.transform.position.x);
            allCoinPosition[9] = Mathf.FloorToInt(c10.transform.position.x);
            allCoinPosition[10] = Mathf.FloorToInt(c11.transform.position.x);
            allCoinPosition[11] = Mathf.FloorToInt(c12.transform.position.x);
            allCoinPosition[12] = Mathf.FloorToInt(c13.transform.position.x);
            allCoinPosition[13] = Mathf.FloorToInt(c14.transform.position.x);
            allCoinPosition[14] = Mathf.FloorToInt(c15.transform.position.x);
            allCoinPosition[15] = Mathf.FloorToInt(c16.transform.position.x);
            allCoinPosition[16] = Mathf.FloorToInt(c17.transform.position.x);
            allCoinPosition[17] = Mathf.FloorToInt(c18.transform.position.x);
            allCoinPosition[18] = Mathf.FloorToInt(c19.transform.position.x);
            AllowComputerToRotateEntireCoins();
          }

          directionArrow.SetActive(false);
          BoardDeflection.SetActive(false);
          ghostBall.SetActive(false);
          HitScrollBar.SetActive(false);
          break;

          // again starting the game for nextRound
        case 5000:
          // Next-round reset: saved-game keys for the current mode are deleted. Contains matches
          // any mode name that includes "BlackWhite" or "FreeStyle".
          pauseBtn.SetActive(false);
          if (CONTROLLER.gameMode.Contains("BlackWhite")) {
            PlayerPrefs.DeleteKey("SavedGameDataBlackWhite");
            PlayerPrefs.DeleteKey("turnChangeBlackWhite");
            PlayerPrefs.DeleteKey("userCoinBlackWhite");
          } else if (CONTROLLER.gameMode.Contains("FreeStyle")) {
            PlayerPrefs.DeleteKey("SavedGameDataFreeStyle");
            PlayerPrefs.DeleteKey("turnChangeFreeStyle");
          }
          if (CONTROLLER.gameMode == "TrickShot") {
            BoardDeflection.SetActive(false);
            // TrickShot skips the coin layout. The camera turns back to y 0 over 3 s,
            // CheckForAimOfTheGame runs on this object when it finishes, and action -1 makes this
            // phase run once.
            iTween.RotateTo(CameraHolder, iTween.Hash("y", 0f, "time", 3f, "easetype", "linear", "oncomplete", "CheckForAimOfTheGame", "oncompletetarget", gameObject));
            action = -1;
          } else {
            // The rotation indicator is parked off-board before the coins are laid out.
            rotationIndicator.transform.position = hideRotationIndicator;
            // Offline games animate each coin to its start spot over staggered times between 0.2
            // and 1.4 s. Networked or fake-player games place them instantly, and both lists hold
            // the same coordinates, so they must change together.
            if (CONTROLLER.isMultiPlayer == false && CONTROLLER.FakePlayer == false) {
              iTween.MoveTo(c1, iTween.Hash("position", new Vector3(-21.8f, 1.1f, 37.7f), "time", 0.6f, "easetype", "linear"));
              iTween.MoveTo(c2, iTween.Hash("position", new Vector3(-22f, 1.1f, -37.5f), "time", 1.2f, "easetype", "linear"));
              iTween.MoveTo(c3, iTween.Hash("position", new Vector3(0, 1.1f, -25.1f), "time", 1f, "easetype", "linear"));
              iTween.MoveTo(c4, iTween.Hash("position", new Vector3(22f, 1.1f, 37.3f), "time", 1.4f, "easetype", "linear"));
              iTween.MoveTo(c5, iTween.Hash("position", new Vector3(22f, 1.1f, -37.6f), "time", 0.4f, "easetype", "linear"));

              iTween.MoveTo(c8, iTween.Hash("position", new Vector3(-44f, 1.1f, 0), "time", 0.3f, "easetype", "linear"));
              iTween.MoveTo(c7, iTween.Hash("position", new Vector3(44f, 1.1f, 0), "time", 0.5f, "easetype", "linear"));
              iTween.MoveTo(c6, iTween.Hash("position", new Vector3(22f, 1.1f, 12.4f), "time", 1f, "easetype", "linear"));
              iTween.MoveTo(c9, iTween.Hash("position", new Vector3(-22f, 1.1f, 12.6f), "time", 0.6f, "easetype", "linear"));
              iTween.MoveTo(c10, iTween.Hash("position", new Vector3(0f, 1.1f, 0f), "time", 0.5f, "easetype", "linear"));
              iTween.MoveTo(c11, iTween.Hash("position", new Vector3(0, 1.1f, -50.1f), "time", 0.7f, "easetype", "linear"));
              iTween.MoveTo(c12, iTween.Hash("position", new Vector3(0, 1.1f, 25.2f), "time", 0.2f, "easetype", "linear"));
              iTween.MoveTo(c13, iTween.Hash("position", new Vector3(-44f, 1.1f, -24.8f), "time", 1.3f, "easetype", "linear"));
              iTween.MoveTo(c14, iTween.Hash("position", new Vector3(0, 1.1f, 50.3f), "time", 0.9f, "easetype", "linear"));
              iTween.MoveTo(c15, iTween.Hash("position", new Vector3(21.9f, 1.1f, -12.5f), "time", 1f, "easetype", "linear"));
              iTween.MoveTo(c16, iTween.Hash("position", new Vector3(-22f, 1.1f, -12.4f), "time", 1f, "easetype", "linear"));
              iTween.MoveTo(c17, iTween.Hash("position", new Vector3(43.8f, 1.1f, -24.9f), "time", 1.1f, "easetype", "linear"));
              iTween.MoveTo(c18, iTween.Hash("position", new Vector3(43.8f, 1.1f, 25.2f), "time", 0.6f, "easetype", "linear"));
              iTween.MoveTo(c19, iTween.Hash("position", new Vector3(-43.8f, 1.1f, 24.9f), "time", 1f, "easetype", "linear"));
            } else {
              c1.transform.position = new Vector3(-21.8f, 1.1f, 37.7f);
              c2.transform.position = new Vector3(-22f, 1.1f, -37.5f);
              c3.transform.position = new Vector3(0, 1.1f, -25.1f);
              c4.transform.position = new Vector3(22f, 1.1f, 37.3f);
              c5.transform.position = new Vector3(22f, 1.1f, -37.6f);
              c6.transform.position = new Vector3(22f, 1.1f, 12.4f);
              c7.transform.position = new Vector3(44f, 1.1f, 0);
              c8.transform.position = new Vector3(-44f, 1.1f, 0);
              c9.transform.position = new Vector3(-22f, 1.1f, 12.6f);
              c10.transform.position = new Vector3(0f, 1.1f, 0f);
              c11.transform.position = new Vector3(0, 1.1f, -50.1f);
              c12.transform.position = new Vector3(0, 1.1f, 25.2f);
              c13.transform.position = new Vector3(-44f, 1.1f, -24.8f);
              c14.transform.position = new Vector3(0, 1.1f, 50.3f);
              c15.transform.position = new Vector3(21.9f, 1.1f, -12.5f);
              c16.transform.position = new Vector3(-22f, 1.1f, -12.4f);
              c17.transform.position = new Vector3(43.8f, 1.1f, -24.9f);
              c18.transform.position = new Vector3(43.8f, 1.1f, 25.2f);
              c19.transform.position = new Vector3(-43.8f, 1.1f, 24.9f);
            }

            // Setting action to -1 makes the reset run once; the game continues from
            // CheckForAimOfTheGame when the camera tween ends.
            action = -1;
            directionArrow.SetActive(false);
            BoardDeflection.SetActive(false);
            ghostBall.SetActive(false);
            HitScrollBar.SetActive(false);
            // In multiplayer the camera faces y 0 for the USER team and y 180 otherwise, so each
            // side views the board from its own edge.
            if (CONTROLLER.isMultiPlayer) {
              if (CONTROLLER.MY_TEAM == CONTROLLER.USER) {
                iTween.RotateTo(CameraHolder, iTween.Hash("y", 0f, "time", 3.1f, "easetype", "linear", "oncomplete", "CheckForAimOfTheGame", "oncompletetarget", gameObject));
              } else {
                iTween.RotateTo(CameraHolder, iTween.Hash("y", 180f, "time", 3.1f, "easetype", "linear", "oncomplete", "CheckForAimOfTheGame", "oncompletetarget", gameObject));
              }
            } else {
              iTween.RotateTo(CameraHolder, iTween.Hash("y", 0f, "time", 3f, "easetype", "linear", "oncomplete", "CheckForAimOfTheGame", "oncompletetarget", gameObject));
            }
          }
          ThreeDCamera.fieldOfView = Mathf.Clamp(ThreeDCamera.fieldOfView, 0.1f, 179.9f);
          break;
      }

      // Input and the winner check run after the phase dispatch, so they see this step's coin and
      // score updates; a case 0 early return skips them.
      if (CONTROLLER.isInGame == true) {
        CheckHWInput();
          AnnounceTheWinner();
      }
    }
	}

}
