/*
 * Drives the local player's striker during an online match: it turns mouse or touch input into
 * striker placement, aim angle and shot release, and sends each step to the other device through
 * sendMsg. The two turn-owner branches (MY_TEAM USER with strikeBy "user", MY_TEAM COMPUTER with
 * strikeBy "computer") share one string-valued strikerAction state machine that moves among
 * "positionTheStriker", "pullTheStriker", "positionTheStriker1", "strikerOnMovement" and
 * "waitForActivatingStriker". Outgoing messages are pipe-delimited strings whose first field is a
 * code ("13" timer sync, "555" angle, "3" shot, "5" striker position). The chat panel methods
 * toggle a UI panel and set CONTROLLER.isStrikerClicked, which the aiming code reads. CoinInfo
 * holds per-coin data, including the shot start and end points.
 */
using UnityEngine;

public partial class GameController : MonoBehaviour {

	/// <summary>
	/// Does nothing unless this is a multiplayer game in progress. Each branch acts only when the
	/// local team owns the current strike, so the opponent's turn never produces input or outgoing
	/// messages here.
	/// </summary>
	public void multiPlayerStrikerAction(){
		if (CONTROLLER.isInGame && CONTROLLER.isMultiPlayer) {
			// Striker input is suspended while the chat panel is open or
			// CONTROLLER.isDoubleTouched is set.
			if (!objChatPanel.activeSelf && !CONTROLLER.isDoubleTouched) {
				checkforstop=0;
				forHangCheck=false;
				if (CONTROLLER.MY_TEAM == CONTROLLER.USER && strikeBy == "user") {
					// Counts calls during the user's turn to pace timer sync. The counter is reset
					// to 0 after each send and the test is "> 40", so a "13" message goes out once
					// every 41 calls.
					userTimeSync++;

					if (CONTROLLER.isMultiPlayer && userTimeSync > 40) {
						userTimeSync=0;
						// Timer mode sends only the timer value. Other modes also send strikeBy
						// and both score labels, so the receiver gets more fields depending on the
						// mode.
						if(CONTROLLER.gameMode== "Timer"){
							MainMenuUI.instance.googlePlayScript.sendMsg("13"+"|" + timerScript.timerval.ToString (),false);
						}else{
							MainMenuUI.instance.googlePlayScript.sendMsg("13"+"|" + mptime.timerval.ToString ()+"|"+strikeBy+"|"+ObjMainMenu.UserPoints.text+"|"+ObjMainMenu.AIPoints.text,false);
						}
					}

					// When the pointer is not over the striker, the double-click flag is forced
					// on. The block below then switches to aiming ("pullTheStriker") unless a shot
					// is already armed as "positionTheStriker1".
					if (!isStrikerHit) {
						CONTROLLER.isStrikerDoubleClicked=true;
					}

					if (CONTROLLER.isStrikerDoubleClicked == true && strikerAction != "positionTheStriker1") {
						strikerAction = "pullTheStriker";
						// Clears the scan state, seeds the search to start on the right from the
						// current x, and resets both side-limit flags before PositionTheStriker
						// runs. Leaving stale limit flags from an earlier search would bias where
						// the striker ends up.
						coinIndexArrayLength = 0;
						GetCoinsIndexToBeScanForStrikerPosition ();
						preferredStrikerPositioningSide = "right";
						strikerTempX = 1;
						strikerOriginX = striker.transform.position.x;
						preferredStrikerPosition = striker.transform.position;
						rightSideLimitReached = false;
						leftSideLimitReached = false;
						PositionTheStriker ();
						// The aiming aids are shown only when guide lines are enabled. The arrow
						// is still moved onto the striker either way, so turning guides on later
						// shows it in the right place.
						if (CONTROLLER.guideLineOn) {
							directionArrow.SetActive (true);
							BoardDeflection.SetActive (true);
							ghostBall.SetActive (true);
							HitScrollBar.SetActive (true);
						}
						directionArrow.transform.position = striker.transform.position;
						UpdateGuideLines (100f, hSliderValue);
					}
				} else if (CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER && strikeBy == "computer") {
					// Same pacing as the user branch but with a threshold of 30, so a sync message
					// goes out once every 31 calls on the computer side's turn.
					AITimeSync++;
					if (CONTROLLER.isMultiPlayer && AITimeSync > 30) {
						AITimeSync=0;
						if(CONTROLLER.gameMode== "Timer"){
							MainMenuUI.instance.googlePlayScript.sendMsg("13"+"|" + timerScript.timerval.ToString (),false);
						}else{
							MainMenuUI.instance.googlePlayScript.sendMsg("13"+"|" + mptime.timerval.ToString ()+"|"+strikeBy+"|"+ObjMainMenu.UserPoints.text+"|"+ObjMainMenu.AIPoints.text,false);
						}
					}
					if (!isStrikerHit) {
						CONTROLLER.isStrikerDoubleClicked=true;
					}

					if (CONTROLLER.isStrikerDoubleClicked == true && strikerAction != "positionTheStriker1") {
						strikerAction = "pullTheStriker";
						coinIndexArrayLength = 0;
						GetCoinsIndexToBeScanForStrikerPosition ();
						preferredStrikerPositioningSide = "right";
						strikerTempX = 1;
						strikerOriginX = striker.transform.position.x;
						preferredStrikerPosition = striker.transform.position;
						rightSideLimitReached = false;
						leftSideLimitReached = false;
						PositionTheStriker ();
						if (CONTROLLER.guideLineOn) {
							directionArrow.SetActive (true);
							BoardDeflection.SetActive (true);
							ghostBall.SetActive (true);
							HitScrollBar.SetActive (true);
						}
						directionArrow.transform.position = striker.transform.position;
						UpdateGuideLines (100f, hSliderValue);
					}
				}


				if (Input.GetMouseButton (0) && strikeBy == "user" && CONTROLLER.MY_TEAM == CONTROLLER.USER) {
					// A press clears the release latch, so the next release sends one striker
					// position and angle update (see the block after these branches).
					touchUp = false;
					// Without the double-click flag, a press returns to placement mode and hides
					// every aiming aid until aiming starts again.
					if (!CONTROLLER.isStrikerDoubleClicked) {
						strikerAction = "positionTheStriker";
						directionArrow.SetActive (false);
						BoardDeflection.SetActive (false);
						ghostBall.SetActive (false);
						HitScrollBar.SetActive (false);
					}
					Vector2 loc = Input.mousePosition;
					// Screen y is placed in the z slot because the board lies in the world x/z
					// plane.
					Vector3 temp = new Vector3 (loc.x, 0, loc.y);
					touchWorldPos = ConvertScreenToWorldCoordinates (temp);
					// Pressing while the striker is still moving drops to the waiting state, which
					// is then handled in the same call.
					if (strikerAction == "strikerOnMovement") {
						strikerAction = "waitForActivatingStriker";
					}
					if (strikerAction == "waitForActivatingStriker") {
						// Touching the striker itself activates placement and hides the
						// instruction text. Any other touch only refreshes the raycast results
						// (isStrikerHit, tempPoint and related fields).
						if (isStrikerHit && !CONTROLLER.isStrikerDoubleClicked) {
							CONTROLLER.isStrikerClicked = true;	
							ShowInstruction (false, string.Empty);
							strikerAction = "positionTheStriker";
						} else {
							RayCastFunction ();
						}
					}
					if (strikerAction == "positionTheStriker" || strikerAction == "pullTheStriker") {
						if (isStrikerHit) {
							strikerClick = true;
						}
						// Placement follows the pointer only while there is horizontal mouse
						// motion. Slerp with t = 1 returns the target, so the striker jumps
						// straight to the ray hit's x. It is then clamped between the two boundary
						// objects: for example, if the left boundary is at x = -60 and the hit is
						// at x = -75, the striker sits at -60.
						if (strikerAction == "positionTheStriker" && strikerClick) {
							Vector3 p = striker.transform.position;
							if (Input.GetAxis ("Mouse X") != 0) {
								RayCastFunction ();
								Vector3 temp1 = new Vector3 (tempPoint.x, p.y, p.z);
								striker.transform.position = Vector3.Slerp (striker.transform.position, temp1, 1);
								if (striker.transform.position.x < userLeftBoundary.transform.position.x) {
									striker.transform.position = new Vector3 (userLeftBoundary.transform.position.x, p.y, p.z);
								} else if (striker.transform.position.x > userRightBoundary.transform.position.x) {
									striker.transform.position = new Vector3 (userRightBoundary.transform.position.x, p.y, p.z);
								}
							}
						} else {
							RayCastFunction ();
						}
						if (strikerAction == "pullTheStriker") {
							if (isStrikerHit) {
								angleClick = true;
							}
							// Aiming runs only after the striker has been touched in this mode and
							// not while the camera is zooming. The ghost branch further down lets
							// aiming continue without that touch.
							if (angleClick && !CameraScript.inZooming) {
								RayCastFunction ();
								if (isStrikerHit) {
									touchWorldPos = tempAngPoint;
									if (!iSGhostHit) {
										// The angle turns by firstTouchTempPoint scaled by frame
										// time and strikerAngleMoveSpeed. Adding 360 before the
										// modulo keeps the result in [0, 360) for small steps: -10
										// becomes 350 and 370 becomes 10.
										strikerAngle = strikerAngle - (firstTouchTempPoint) * (Time.deltaTime * strikerAngleMoveSpeed);
										strikerAngle = (strikerAngle + 360) % 360;
										// The arrow's yaw is offset by -90 from strikerAngle,
										// while Refernce receives the raw angle. Code that reads
										// either object must keep this 90 degree difference.
										Vector3 target = new Vector3 (0, (strikerAngle - 90), 0);
										Vector3 target1 = new Vector3 (0, strikerAngle, 0);
										directionArrow.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target, 1);
										UpdateGuideLines (100f, hSliderValue);
										// Stores mouse x minus y for the next step. A pointer at
										// (300, 200) gives 100.
										firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
										Refernce.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target1, 1);
									} else if (firstTouchTempPoint != 0) {
										Vector3 StrikerPosition = new Vector3 (strikerPoint.x, ThreeDCamera.gameObject.transform.position.y, strikerPoint.z);
										Refernce.transform.LookAt (StrikerPosition);
										strikerAngle = Refernce.transform.eulerAngles.y;
										Vector3 target = new Vector3 (0, (strikerAngle - 90), 0);
										directionArrow.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target, 2);
										UpdateGuideLines (100f, hSliderValue);
										firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
									}
				
								}
							} else if (ghost && !CameraScript.inZooming && !CONTROLLER.isStrikerClicked) {
								if (!iSGhostHit) {
									strikerAngle = strikerAngle - (firstTouchTempPoint) * (Time.deltaTime * strikerAngleMoveSpeed);
									strikerAngle = (strikerAngle + 360) % 360;
									Vector3 target = new Vector3 (0, (strikerAngle - 90), 0);
									Vector3 target1 = new Vector3 (0, strikerAngle, 0);
									directionArrow.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target, 1);
									UpdateGuideLines (100f, hSliderValue);
									firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
									Refernce.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target1, 1);
								} else if (firstTouchTempPoint != 0) {
									Vector3 StrikerPosition = new Vector3 (strikerPoint.x, ThreeDCamera.gameObject.transform.position.y, strikerPoint.z);
									Refernce.transform.LookAt (StrikerPosition);
									strikerAngle = Refernce.transform.eulerAngles.y;
									Vector3 target = new Vector3 (0, (strikerAngle - 90), 0);
									directionArrow.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target, 2);
									UpdateGuideLines (100f, hSliderValue);
									firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
								}
				
							}
							UpdateGuideLines (100f, hSliderValue);
							// An angle message goes out only when the angle differs from the last
							// one sent, which avoids a "555" message on every call while the
							// pointer is held still. Outside TrickShot the striker's z is pinned
							// to -165 first and the full position is sent. In TrickShot only the
							// angle is sent.
							if (CONTROLLER.isEligibleForHandshake && strikerAngle != tempStrikerAnglePos) {
								if (CONTROLLER.gameMode != "TrickShot") {
									if (striker.transform.position.z != -165)
										striker.transform.position = new Vector3 (striker.transform.position.x, striker.transform.position.y, -165);
									MainMenuUI.instance.googlePlayScript.sendMsg (
										"555" + "|" + strikerAngle + "|" +
										striker.transform.position.x + "|" +
										striker.transform.position.y + "|" +
										striker.transform.position.z, false);
								}else{
									if (striker.transform.position.z != -165)
										striker.transform.position = new Vector3 (striker.transform.position.x, striker.transform.position.y, -165);
									MainMenuUI.instance.googlePlayScript.sendMsg (
										"555" + "|" + strikerAngle, false);
								}
								tempStrikerAnglePos = strikerAngle;
							}
														
						}
					} else if (strikerAction != "positionTheStriker1") {
						RayCastFunction ();
					}

				} else if (Input.GetMouseButton (0) && strikeBy == "computer" && CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER) {
					touchUp = false;
					Vector2 loc = Input.mousePosition;
					Vector3 temp = new Vector3 (loc.x, 0, loc.y);
					touchWorldPos = ConvertScreenToWorldCoordinates (temp);
					// Mirror of the user branch for the side whose strikeBy is "computer". Here
					// the world position is converted before the placement check, and placement is
					// still clamped with the user boundary objects.
					if (!CONTROLLER.isStrikerDoubleClicked) {
						strikerAction = "positionTheStriker";
						directionArrow.SetActive (false);
						BoardDeflection.SetActive (false);
						ghostBall.SetActive (false);
						HitScrollBar.SetActive (false);
					}
					if (strikerAction == "strikerOnMovement") {
						strikerAction = "waitForActivatingStriker";
					}
					if (strikerAction == "waitForActivatingStriker") {
						if (isStrikerHit && !CONTROLLER.isStrikerDoubleClicked) {
							CONTROLLER.isStrikerClicked = true;	
							ShowInstruction (false, string.Empty);
							strikerAction = "positionTheStriker";
						} else {
							RayCastFunction ();
						}
					}
					if (strikerAction == "positionTheStriker" || strikerAction == "pullTheStriker") {
						if (isStrikerHit) {
							strikerClick = true;
						}
						if (strikerAction == "positionTheStriker" && strikerClick) {
							Vector3 p = striker.transform.position;
							if (Input.GetAxis ("Mouse X") != 0) {
								RayCastFunction ();
								Vector3 temp1 = new Vector3 (tempPoint.x, p.y, p.z);
								striker.transform.position = Vector3.Slerp (striker.transform.position, temp1, 1);
								if (striker.transform.position.x < userLeftBoundary.transform.position.x) {
									striker.transform.position = new Vector3 (userLeftBoundary.transform.position.x, p.y, p.z);
								} else if (striker.transform.position.x > userRightBoundary.transform.position.x) {
									striker.transform.position = new Vector3 (userRightBoundary.transform.position.x, p.y, p.z);
								}
							}
						} else {
							RayCastFunction ();
						}
						if (strikerAction == "pullTheStriker") {
							if (isStrikerHit) {
								angleClick = true;
							}
							if (angleClick && !CameraScript.inZooming) {
								RayCastFunction ();
								if (isStrikerHit) {
									touchWorldPos = tempAngPoint;
									if (!iSGhostHit) {
										strikerAngle = strikerAngle - (firstTouchTempPoint) * (Time.deltaTime * strikerAngleMoveSpeed);
										strikerAngle = (strikerAngle + 360) % 360;
										Vector3 target = new Vector3 (0, (strikerAngle - 90), 0);
										Vector3 target1 = new Vector3 (0, strikerAngle, 0);
										directionArrow.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target, 1);
										UpdateGuideLines (100f, hSliderValue);
										firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
										Refernce.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target1, 1);
									} else if (firstTouchTempPoint != 0) {
										Vector3 StrikerPosition = new Vector3 (strikerPoint.x, ThreeDCamera.gameObject.transform.position.y, strikerPoint.z);
										Refernce.transform.LookAt (StrikerPosition);
										strikerAngle = Refernce.transform.eulerAngles.y;
										Vector3 target = new Vector3 (0, (strikerAngle - 90), 0);
										directionArrow.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target, 2);
										UpdateGuideLines (100f, hSliderValue);
										firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
									}
				
								}
							} else if (ghost && !CameraScript.inZooming && !CONTROLLER.isStrikerClicked) {
								if (!iSGhostHit) {
									strikerAngle = strikerAngle - (firstTouchTempPoint) * (Time.deltaTime * strikerAngleMoveSpeed);
									strikerAngle = (strikerAngle + 360) % 360;
									Vector3 target = new Vector3 (0, (strikerAngle - 90), 0);
									Vector3 target1 = new Vector3 (0, strikerAngle, 0);
									directionArrow.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target, 1);
									UpdateGuideLines (100f, hSliderValue);
									firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
									Refernce.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target1, 1);
								} else if (firstTouchTempPoint != 0) {
									Vector3 StrikerPosition = new Vector3 (strikerPoint.x, ThreeDCamera.gameObject.transform.position.y, strikerPoint.z);
									Refernce.transform.LookAt (StrikerPosition);
									strikerAngle = Refernce.transform.eulerAngles.y;
									Vector3 target = new Vector3 (0, (strikerAngle - 90), 0);
									directionArrow.transform.eulerAngles = Vector3.Slerp (directionArrow.transform.eulerAngles, target, 2);
									UpdateGuideLines (100f, hSliderValue);
									firstTouchPoint = (Input.mousePosition.x - Input.mousePosition.y);
								}
				
							}
							if (CONTROLLER.isEligibleForHandshake && strikerAngle != tempStrikerAnglePos) {
								if (CONTROLLER.gameMode != "TrickShot") {
									// Outside TrickShot this side pins z to 165, the opposite end
									// of the board from the user branch's -165. In TrickShot it
									// uses -165 like the user side.
									if (striker.transform.position.z != 165)
										striker.transform.position = new Vector3 (striker.transform.position.x, striker.transform.position.y, 165);
									MainMenuUI.instance.googlePlayScript.sendMsg (
										"555" + "|" + strikerAngle + "|" +
										striker.transform.position.x + "|" +
										striker.transform.position.y + "|" +
										striker.transform.position.z, false);
								}else{
									if (striker.transform.position.z != -165)
										striker.transform.position = new Vector3 (striker.transform.position.x, striker.transform.position.y, -165);
									MainMenuUI.instance.googlePlayScript.sendMsg (
										"555" + "|" + strikerAngle, false);
								}
								tempStrikerAnglePos = strikerAngle;
							}
							UpdateGuideLines (100f, hSliderValue);
						}
					} else if (strikerAction != "positionTheStriker1") {
						RayCastFunction ();
					}

				} else if (Input.GetMouseButton (0) == false && strikeBy == "user" && hitit || strikeBy == "computer" && hitit) {
					// "positionTheStriker1" means a shot is armed. The block fires it once and
					// leaves "strikerOnMovement" as the new state, so the shot cannot be fired
					// again on the next call.
					if (strikerAction == "positionTheStriker1") {
						if (strikeBy == "user" || strikeBy == "computer") {
							trickPos = striker.transform.position;
							hSliderValue = 2;
							sliderVal.CustomStart (20f);
							sliderVal.DisplayValuePower ();
							// Captures each coin's board position (world x and z stored as x and
							// y) and its status before the shot, for the first noOfCoins entries
							// of coin.
							GameobjectList.Clear ();
							TempGameobjectList.Clear ();
							for (int i = 0; i < noOfCoins; i++) {
								Vector3 pos = new Vector3 (coin [i].clip.transform.position.x, coin [i].clip.transform.position.z, 0);
								GameobjectList.Add (pos);
								string status = coin [i].coinStatus;
								TempGameobjectList.Add (status);
							}
							// Resets the per-turn pocket counters and flags so that scoring for
							// this shot starts from zero.
							boardAction = "idle";
							noOfWhitePocketedInThisTurn = 0;
							noOfBlackPocketedInThisTurn = 0;
							noOfCoinsPocketedInThisTurn = 0;
							whitePocketedInThisTurn = false;
							blackPocketedInThisTurn = false;
							queenPocketedInThisTurn = false;
							strikerPocketedInThisTurn = false;
							directionArrow.SetActive (false);
							BoardDeflection.SetActive (false);
							ghostBall.SetActive (false);
							HitScrollBar.SetActive (false);
							strikerAction = "strikerOnMovement";
							// The shot vector runs from p0, the striker's current board position,
							// to p1 = p0 + (xComp, yComp). For example, p0 = (10, -165) with a
							// component of (2, 30) gives p1 = (12, -135).
							coin [strikerIndex].p0 = new Vector2 (striker.transform.position.x, striker.transform.position.z);
							float xComp, yComp;
							if (strikeBy == "user" || strikeBy == "computer") {
								xComp = tempPowerComp.x;
								yComp = tempPowerComp.y;

							} else {
								xComp = ((striker.transform.position.x - touchWorldPos.x) / 5) * CONTROLLER.MinScaleRatio;
								yComp = ((striker.transform.position.z - touchWorldPos.z) / 5) * CONTROLLER.MinScaleRatio;

							}	
							if (CONTROLLER.isMultiPlayer) {
								// shotNumber is incremented before sending, so the first shot of a
								// session carries 1. The same "3" string, with striker index,
								// position, components and shot number, is also kept in
								// tempShotMsg and rejoinTempShot.
								shotNumber++;
								MainMenuUI.instance.googlePlayScript.sendMsg (
									"3" + "|" + strikerIndex + "|" +
									striker.transform.position.x + "|" +
									striker.transform.position.z + "|" +
									xComp + "|" +
									yComp + "|" + shotNumber, false);
								tempShotMsg = "3" + "|" + strikerIndex + "|" +
									striker.transform.position.x + "|" +
									striker.transform.position.z + "|" +
									xComp + "|" +
									yComp + "|" + shotNumber;
								rejoinTempShot = "3" + "|" + strikerIndex + "|" +
									striker.transform.position.x + "|" +
									striker.transform.position.z + "|" +
									xComp + "|" +
									yComp + "|" + shotNumber;
								directionArrow.SetActive (false);
								BoardDeflection.SetActive (false);
								ghostBall.SetActive (false);

							}
							// UpdateVector computes the striker's motion from p0 and p1, and
							// boardAction "coinMovement" hands control to the movement code.
							coin [strikerIndex].p1 = coin [strikerIndex].p0 + new Vector2 (xComp, yComp);
							UpdateVector (coin [strikerIndex], 0);
							boardAction = "coinMovement";
							action = 2;
							hSliderValue = 2;
							sliderVal.CustomStart (20f);

							Vector3 tHolder = new Vector3 (0, 150, -95);
							if (CONTROLLER.isMultiPlayer) {
								if (CONTROLLER.MY_TEAM == CONTROLLER.USER) {
									tHolder = new Vector3 (0, 150, -95);
								} else {
									tHolder = new Vector3 (0, 150, 110);
								}
							}else{
								tHolder = new Vector3 (0, 150, -95);
							}
							tHolder = new Vector3 (0, 0, 15);
							// The camera holder is tweened linearly to (0, 0, 15) over 1.5
							// seconds, whichever side is playing.
							iTween.MoveTo (CameraHolder, iTween.Hash ("position", tHolder, "time", 1.5f, "easetype", "linear"));
						}
					} else if (strikerAction != "waitForActivatingStriker") {
						strikerAction = "waitForActivatingStriker";
						coinIndexArrayLength = 0;
						GetCoinsIndexToBeScanForStrikerPosition ();
						preferredStrikerPositioningSide = "right";
						strikerTempX = 1;
						strikerOriginX = striker.transform.position.x;
						preferredStrikerPosition = striker.transform.position;
						rightSideLimitReached = false;
						leftSideLimitReached = false;
						PositionTheStriker ();
					}
				}
				// Fires once per release because of the touchUp latch. Unless the striker is
				// moving, it sends the final striker x/z ("5") and angle ("555") so the other
				// device matches the last state. While the striker is moving, the aiming aids are
				// hidden instead.
				if (Input.GetMouseButton (0) == false) {
					if ((CONTROLLER.MY_TEAM == CONTROLLER.USER && strikeBy == "user") || (CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER && strikeBy == "computer")) {
						if (!touchUp) {
							if (strikerAction != "strikerOnMovement") {
								touchUp = true;
								MainMenuUI.instance.googlePlayScript.sendMsg (
									"5" + "|" +
									striker.transform.position.x + "|" +
									striker.transform.position.z, false);
								MainMenuUI.instance.googlePlayScript.sendMsg (
									"555" + "|" + strikerAngle, false);
							}else{
								directionArrow.SetActive (false);
								BoardDeflection.SetActive (false);
								ghostBall.SetActive (false);
							}
						}
					}
				}
			}

		}
	}

	/// <summary>
	/// Lays out the chat buttons from the saved preferences, picks which tab backgrounds show, then
	/// toggles the panel open or closed.
	/// </summary>
	public void showTheChatPanel() {
		if (PlayerPrefs.HasKey ("removecustomchat")) {
			// A stored value of 1 shows button 0 in the standard layout. Any other stored value
			// hides button 0, resets the "chat" preference to 0, and shifts buttons 1 and 2 left
			// by about 109 units to fill the gap. With no stored key, all three buttons are shown.
			int number = PlayerPrefs.GetInt ("removecustomchat");
			if (number == 1) {
				chatButtons [0].SetActive (true);
				chatButtons [0].transform.localPosition = new Vector3 (-431, 32f, 0);
				chatButtons [1].transform.localPosition = new Vector3 (-332f, 30.00383f, 0);
				chatButtons [2].transform.localPosition = new Vector3 (-212.9846f, 37.00383f, 0);
			} else {
				PlayerPrefs.SetInt ("chat", 0);
				chatButtons [0].SetActive (false);
				chatButtons [0].transform.localPosition = new Vector3 (-431, 32f, 0);
				chatButtons [1].transform.localPosition = new Vector3 (-441.3f, 30.00383f, 0);
				chatButtons [2].transform.localPosition = new Vector3 (-321f, 37.00383f, 0);
			}
		} else {
			chatButtons [0].SetActive (true);
			chatButtons [1].SetActive (true);
			chatButtons [2].SetActive (true);
			chatButtons [0].transform.localPosition = new Vector3 (-431, 32f, 0);
			chatButtons [1].transform.localPosition = new Vector3 (-332f, 30.00383f, 0);
			chatButtons [2].transform.localPosition = new Vector3 (-212.9846f, 37.00383f, 0);
		}

		// Only the first call in this object's lifetime forces the emoji tab, because later calls
		// take the counter past 1.
		resetChatValues = resetChatValues + 1;
		if (resetChatValues == 1) {
			emoji = true;
		}
		// The flags are checked in the order chat, text, emoji, so if several are true the emoji
		// layout wins.
		if (chat) {
			chatTextBg.SetActive (true);
			chatEmojiBg.SetActive (true);
			chatIngamechatBg.SetActive (false);
		}
		if (text) {
			chatTextBg.SetActive (false);
			chatEmojiBg.SetActive (true);
			chatIngamechatBg.SetActive (true);
		}
		if (emoji) {
			chatTextBg.SetActive (true);
			chatEmojiBg.SetActive (false);
			chatIngamechatBg.SetActive (true);
		}
		// This flag is set on both opening and closing.
		InGameChat.instance.chatPanelActivated = true;
		if (objChatPanel.activeSelf) {
			objChatPanel.SetActive (false);
			// Closing clears isStrikerClicked only for the user's turn in single player. Opening
			// always sets it, which blocks the ghost aiming path while the panel is up.
			if (strikeBy == "user" && !CONTROLLER.isMultiPlayer) {
				CONTROLLER.isStrikerClicked = false;
			}
		} else {
			CONTROLLER.isStrikerClicked = true;
			objChatPanel.SetActive (true);
			if (isResetChat) {
				setDefaultSelectionAsEmoticons ();
			}
			// The tutorial hint shows for 3 seconds on the first five openings. The first opening
			// stores 0, openings two to five raise the count to 1 through 4, and the sixth stores
			// 5 and hides the hint.
			if (PlayerPrefs.HasKey("chatTutorial")){
				int num = PlayerPrefs.GetInt("chatTutorial");
				num = num +1;
				PlayerPrefs.SetInt("chatTutorial",num);
				if(num < 5){
					chatTutorial.SetActive(true);
					// Invoke finds the method by name string, so renaming HideTheChatTutorial
					// breaks the timed hide without a compile error.
					Invoke("HideTheChatTutorial",3f);
				}else{
					chatTutorial.SetActive(false);
				}
			}else{
				PlayerPrefs.SetInt("chatTutorial",0);
				chatTutorial.SetActive(true);
				Invoke("HideTheChatTutorial",3f);
			}
		}

	}
	public void HideTheChatTutorial(){
		chatTutorial.SetActive(false);
	}
	/// <summary>
	/// Unlike the toggle in showTheChatPanel, this clears isStrikerClicked whenever an open panel
	/// is closed, in any game mode. It also calls MainMenuUI.instance.hideTheChatMsg.
	/// </summary>
	public void hideTheChatPanel() {
		if (objChatPanel.activeSelf) {
			MainMenuUI.instance.hideTheChatMsg ();
			objChatPanel.SetActive (false);
			CONTROLLER.isStrikerClicked = false;
		}
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that has not been stored, so a missing key and a
	/// stored 0 look the same to callers.
	/// </summary>
	int GetPrefVal(string key){
		int valData = PlayerPrefs.GetInt (key);
		return valData;
	}
}
/// <summary>
/// Per-coin data. Movement code reads clip's transform for the world position and uses p0 and p1 as
/// the start and end of a shot vector.
/// </summary>
public class CoinInfo {
	public GameObject clip;
	public string type;
	/// <summary>
	/// m defaults to 1 for every coin that does not set it.
	/// </summary>
	public float m = 1;
	public float r;
	public Vector2 p0;
	public Vector2 p1;
	public float vx;
	public float vy;
	public float len;
	public float dx;
	public float dy;
	public float rx;
	public float ry;
	public float lx;
	public float ly;
	/// <summary>
	/// Status text copied into TempGameobjectList when a shot is fired.
	/// </summary>
	public string coinStatus;
	public float coinOnHoleTime;
	public Vector3 holePosition;
	public Vector2 menuPosition;
	public GameObject lastCoin;
	public int CoinNo;

}
