/*
 * Resolves the result of a finished shot on the board. It first syncs strikeBy with the
 * pass-and-play turn owner and checks whether any coin left its starting spot, which counts as
 * breaking the centre. It then walks one chain of cases on how many coins went in this turn, their
 * colours, whether the striker fell, and the queen's state, paying penalty coins, moving the queen
 * between trays and setting changeOfTurn. After that chain it recounts multiplayer tallies, checks
 * for a winner by game mode, flips the turn and shows the next prompt. All of it reads and writes
 * GameController fields plus the shared CONTROLLER and MainMenuUI.instance state, so the per-turn
 * pocketing flags and counts must be filled in before the call.
 */
using UnityEngine;

public partial class GameController : MonoBehaviour {

	/// <summary>
	/// Reads the per-turn results the shot left behind. It ends with strikeBy or
	/// strikeByForPassandPlay, winner, changeOfTurn and the queen fields set for the next strike.
	/// Most cases that keep the turn just leave changeOfTurn at the false it is given near the top.
	/// </summary>
	void CheckForChangingTheTurn()
	{

			// In pass-and-play the turn owner lives in strikeByForPassandPlay, and the end of this
			// method flips only that field. Copying it into strikeBy here makes every rule below,
			// all of which test strikeBy, judge the right side. A value other than user or
			// computer leaves strikeBy as it was.
			if (MainMenuUI.instance.isFrommpassandPlay)
			{
				if (strikeByForPassandPlay == "user")
				{
					strikeBy = "user";
				}
				else if (strikeByForPassandPlay == "computer")
				{
					strikeBy = "computer";
				}
			}
			AnimForRevert();
			// Both flags are cleared before any rule runs. With changeOfTurn starting false, a
			// shot that matches no case below keeps the turn with the same side.
			coinSpeedExceeds=false;
			changeOfTurn=false;
			// Detects a centre break by comparing each of the 19 coins' current x position,
			// floored to an int, with the floored value saved in allCoinPosition. A change in any
			// coin sets centreCoinTouch. For example, a coin saved as 1 that now sits at x 2.3
			// floors to 2 and counts as a touch, while one that drifted from 1.2 to 1.9 still
			// floors to 1 and does not.
			if(allCoinPosition[0]!=Mathf.FloorToInt(c1.transform.position.x) ||   allCoinPosition[1]!=Mathf.FloorToInt(c2.transform.position.x) || 	   allCoinPosition[2]!=Mathf.FloorToInt(c3.transform.position.x) ||
			allCoinPosition[3]!=Mathf.FloorToInt(c4.transform.position.x) ||   allCoinPosition[4]!=Mathf.FloorToInt(c5.transform.position.x) || 	   allCoinPosition[5]!=Mathf.FloorToInt(c6.transform.position.x)	||
			allCoinPosition[6]!=Mathf.FloorToInt(c7.transform.position.x) ||   allCoinPosition[7]!=Mathf.FloorToInt(c8.transform.position.x) || 	   allCoinPosition[8]!=Mathf.FloorToInt(c9.transform.position.x)	||
			allCoinPosition[9]!=Mathf.FloorToInt(c10.transform.position.x) ||  allCoinPosition[10]!=Mathf.FloorToInt(c11.transform.position.x) || 	  allCoinPosition[11]!=Mathf.FloorToInt(c12.transform.position.x)	||
			allCoinPosition[12]!=Mathf.FloorToInt(c13.transform.position.x) || allCoinPosition[13]!=Mathf.FloorToInt(c14.transform.position.x) ||     allCoinPosition[14]!=Mathf.FloorToInt(c15.transform.position.x)	 ||
			allCoinPosition[15]!=Mathf.FloorToInt(c16.transform.position.x) || allCoinPosition[16]!=Mathf.FloorToInt(c17.transform.position.x) ||     allCoinPosition[17]!=Mathf.FloorToInt(c18.transform.position.x)	||
			allCoinPosition[18]!=Mathf.FloorToInt(c19.transform.position.x))
			{
				centreCoinTouch=true;
			}
			// The reset rotation is this controller's own Euler angles with x forced to -90. When
			// the test below trips, c1 to c19 all receive this same rotation, so every coin ends
			// the turn in one shared pose.
			Vector3 Rot=transform.rotation.eulerAngles;
			Rot.x=-90;
			if(c1.transform.rotation.x!=-90 || c2.transform.rotation.x!=-90 || c3.transform.rotation.x!=-90 ||
			c4.transform.rotation.x!=-90 || c5.transform.rotation.x!=-90 || c6.transform.rotation.x!=-90 ||
			c7.transform.rotation.x!=-90 || c8.transform.rotation.x!=-90 || c9.transform.rotation.x!=-90 ||
			c10.transform.rotation.x!=-90 || c11.transform.rotation.x!=-90 || c12.transform.rotation.x!=-90 ||
			c13.transform.rotation.x!=-90 || c14.transform.rotation.x!=-90 || c15.transform.rotation.x!=-90 ||
			c16.transform.rotation.x!=-90 || c17.transform.rotation.x!=-90 || c18.transform.rotation.x!=-90 ||
			c19.transform.rotation.x!=-90)
			{
				c1.transform.rotation=Quaternion.Euler(Rot);
				c2.transform.rotation=Quaternion.Euler(Rot);
				c3.transform.rotation=Quaternion.Euler(Rot);
				c4.transform.rotation=Quaternion.Euler(Rot);
				c5.transform.rotation=Quaternion.Euler(Rot);
				c6.transform.rotation=Quaternion.Euler(Rot);
				c7.transform.rotation=Quaternion.Euler(Rot);
				c8.transform.rotation=Quaternion.Euler(Rot);
				c9.transform.rotation=Quaternion.Euler(Rot);
				c10.transform.rotation=Quaternion.Euler(Rot);
				c11.transform.rotation=Quaternion.Euler(Rot);
				c12.transform.rotation=Quaternion.Euler(Rot);
				c13.transform.rotation=Quaternion.Euler(Rot);
				c14.transform.rotation=Quaternion.Euler(Rot);
				c15.transform.rotation=Quaternion.Euler(Rot);
				c16.transform.rotation=Quaternion.Euler(Rot);
				c17.transform.rotation=Quaternion.Euler(Rot);
				c18.transform.rotation=Quaternion.Euler(Rot);
				c19.transform.rotation=Quaternion.Euler(Rot);
			}

			// A touch sets centreBreakCheckBreak, which this method never clears. While it stays
			// true, both warning branches below are skipped. centreCoinTouch itself is reset so
			// the next shot starts fresh.
			if(centreCoinTouch)
			{
				centreCoinTouch=false;
				centreBreakCheckBreak=true;
			}
			else if(!centreCoinTouch && !centreBreakCheckBreak && strikeBy=="user"&& userCoin=="white" && CONTROLLER.gameMode!="Timer")
			{
				// Only the side playing white is warned, and never in Timer mode. Each shot that
				// leaves the centre untouched adds one to centreBreakCounter, and the toast shows
				// the running count, so the second miss reads Warning-2.
				centreBreakCounter++;
				if(CONTROLLER.isMultiPlayer)
				{
					// In multiplayer the miss is also reported through googlePlayScript with a
					// fixed message string and false as the second argument.
					MainMenuUI.instance.googlePlayScript.sendMsg("26|1", false);
				}
				MainMenuUI.instance.objNative.Call("showTheToastInShort", "Failed to break the center Warning-"+centreBreakCounter);
			}
			else if(!centreCoinTouch && !centreBreakCheckBreak && strikeBy=="computer"&& computerCoin=="white" && CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
			{
				// The same warning is given to the computer when it holds white. This branch also
				// excludes FreeStyle, which the user branch above allows.
				centreBreakCounter++;
				if(CONTROLLER.isMultiPlayer)
				{
					MainMenuUI.instance.googlePlayScript.sendMsg("26|1", false);
				}
				MainMenuUI.instance.objNative.Call("showTheToastInShort", "Failed to break the center Warning-"+centreBreakCounter);
			}
			// Three or more missed breaks become a penalty once the white side has something to
			// pay. In FreeStyle that needs at least one coin pocketed by the user. This branch
			// heads the main chain, so when it fires, none of the pocketing cases below run for
			// this shot.
			if(centreBreakCounter >= 3 && CONTROLLER.gameMode=="FreeStyle" && noOfPocketedFreeStyleCoinsByUser>=1 && CONTROLLER.gameMode!="Timer")
			{
				// The coin is charged to whichever side plays white, not to the striker. For
				// example, the user striking with black while the computer holds white makes
				// tempUser computer.
				string tempUser;
				if(userCoin=="white") tempUser="user"; else tempUser="computer";
				// Only three misses are used up, so a counter of 4 drops to 1, and the next
				// penalty needs two more untouched shots.
				centreBreakCounter-=3;
				newToast=true;
				PayTheWhiteCoinAsPenalty(tempUser);
				MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Breaking The Center");
				changeOfTurn=true;
			}
			else if(centreBreakCounter>=3 && whitePocketedInThisTurn && CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
			{
				// Outside FreeStyle and Timer the trigger is a white pocketed in this very turn
				// rather than any earlier coin. The turn then passes after the white is paid.
				string tempUser;
				if(userCoin=="white") tempUser="user"; else tempUser="computer";
				centreBreakCounter-=3;
				newToast=true;
				PayTheWhiteCoinAsPenalty(tempUser);
				MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Breaking The Center");
				changeOfTurn=true;
			}
			else if(noOfCoinsPocketedInThisTurn==0) //no coins pocketed in this turn
			{
				// No coin at all went in, so the turn normally passes. Pass-and-play Timer games
				// keep the turn with the same side.
				if(MainMenuUI.instance.isFrommpassandPlay && CONTROLLER.gameMode=="Timer")
				{
					changeOfTurn=false;
				}
				else
				{
					changeOfTurn=true;
				}
				//if this is the queen covering shot, then place queen back on the board in this option as well... as per the rules given here- http://playing-carrom.com/carrom_rules.html (point 13 last line)

				if(queenCoveringShot)
				{
					queenCoveringShot=false;
					PlaceTheQueenBackOnTheBoard();
				}
			}
			else if(((strikerPocketedInThisTurn || (isQueenCoverd && CONTROLLER.gameMode=="Timer")) && noOfCoinsPocketedInThisTurn==1) || (strikerPocketedInThisTurn && noOfCoinsPocketedInThisTurn>=1 && (CONTROLLER.gameMode=="FreeStyle" || CONTROLLER.gameMode=="Timer"))) //striker pocketed alone, or along with other coins in FreeStyle and Timer - in which case penalty for striker which is queen cover plus penalty for one coin; with other coins in the other modes the per-coin branch below charges
			{
				// This is the striker foul branch. It is reached when the striker fell with
				// exactly one counted coin, or in Timer with isQueenCoverd set and one coin, or in
				// FreeStyle and Timer whenever the striker fell with any coins. In those two modes
				// this branch therefore takes every striker foul before the multi-coin branch
				// further down.
				greedyAdRefresh++;
				// greedyAdRefresh counts these fouls and refreshes ads on every third one. It goes
				// 1, 2, then 3, which resets it to 0 and triggers RefreshAds.
				if(greedyAdRefresh==3)
				{
					greedyAdRefresh=0;
					MainMenuUI.instance.RefreshAds();
				}
				changeOfTurn=true;

				//if this is the queen covering shot, then place queen back on the board in this option as well... as per the rules given here- http://playing-carrom.com/carrom_rules.html (point 13 last line)

				if(queenCoveringShot)
				{
					queenCoveringShot=false;
					PlaceTheQueenBackOnTheBoard();

				}

				// A queen pocketed together with the striker is returned to the board as well,
				// separately from the covering-shot case just above.
				if(queenPocketedInThisTurn)
				{
					queenCoveringShot=false;
					PlaceTheQueenBackOnTheBoard();
				}
				// FreeStyle charges a white only when the striker's side has already pocketed at
				// least one FreeStyle coin. A side with nothing to give pays nothing, which is
				// what the empty else blocks stand for.
				if(CONTROLLER.gameMode=="FreeStyle" || CONTROLLER.gameMode=="Timer")
				{
					if(CONTROLLER.gameMode=="FreeStyle")
					{
						if(strikeBy=="user")
						{
							if(noOfPocketedFreeStyleCoinsByUser>=1)
							{
								PayTheWhiteCoinAsPenalty("user");
							}
							else
							{}
						}
						else
						{
							if(noOfPocketedFreeStyleCoinsByAI>=1)
							{
								PayTheWhiteCoinAsPenalty("computer");
							}
							else
							{}
						}
					}
					else if(CONTROLLER.gameMode=="Timer")
					{
						// In Timer the foul costs time rather than a coin. isQueenCoverd is
						// cleared, val drops by 0.3 and timerval by 3. The label shows the
						// absolute value, so a timerval of -20 becomes -23 and reads 23.
						isQueenCoverd=false;
						timerScript.val=timerScript.val-0.3f;
						timerScript.timerval=timerScript.timerval-3;
						timerScript.TimerTxt.text=Mathf.Abs(timerScript.timerval).ToString();
						// A covering shot still pending is abandoned here too, and the queen goes
						// back on the board.
						if(queenCoveringShot)
						{
							queenCoveringShot=false;
							PlaceTheQueenBackOnTheBoard();
						}
					}
				}
				else if(CONTROLLER.isMultiPlayer)
				{
					// In multiplayer, when the local team is USER, the user side always pays white
					// and the computer side black. Otherwise each side pays in the colour its
					// userCoin or computerCoin names.
					if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
					{
						if(strikeBy=="user")
						{
								PayTheWhiteCoinAsPenalty("user");
						}
						else
						{
								PayTheBlackCoinAsPenalty("computer");
						}
					}
					else
					{
						if(strikeBy=="user")
						{
							if(userCoin=="white")
							{
									PayTheWhiteCoinAsPenalty("user");
							}
							else
							{
									PayTheBlackCoinAsPenalty("user");
							}
						}
						else
						{
							if(computerCoin=="white")
							{
									PayTheWhiteCoinAsPenalty("computer");
							}
							else
							{
									PayTheBlackCoinAsPenalty("computer");
							}
						}
					}
				}
				else
				{
					// Single-device play charges the striker one coin of its own colour. A colour
					// other than white or black pays nothing.
					if(strikeBy=="user")
					{
						//if coin is white
						if(userCoin=="white")
						{
							PayTheWhiteCoinAsPenalty("user");
						}
						//else if its not white i.e is black
						else if(userCoin=="black")
						{
							PayTheBlackCoinAsPenalty("user");
						}
					}
					else if(strikeBy=="computer")
					{
						//if coin is white
						if(computerCoin=="white")
						{
							PayTheWhiteCoinAsPenalty("computer");
						}
						//else if its not white i.e is black
						else if(computerCoin=="black")
						{
							PayTheBlackCoinAsPenalty("computer");
						}
					}
				}
			}
			else if(!strikerPocketedInThisTurn && noOfCoinsPocketedInThisTurn>=1) //striker not pocketed and atleast 1 coin pocketed
			{
				// The striker stayed up and at least one coin went in. Each of the four
				// side-and-colour blocks follows one plan: bump the CONTROLLER counters, pass the
				// turn if only the other colour fell, and otherwise settle the queen. Pocketing
				// one's own colour with no queen case pending sets nothing, so changeOfTurn stays
				// false and the same side strikes again.
				if(strikeBy=="user")
				{
					if(userCoin=="white")
					{
						// The CONTROLLER counters move by one per shot, however many coins fell,
						// and are skipped when the queen went in. With MY_TEAM as USER, a shot
						// with white counts as own and any other as opponent. With MY_TEAM as
						// COMPUTER, only a shot without white is counted, in
						// noOfPocketedMyCoinsByoppenent.
						if(CONTROLLER.MY_TEAM==CONTROLLER.USER && !queenPocketedInThisTurn)
						{
							if(whitePocketedInThisTurn)
							{
								CONTROLLER.noOfPocketedMyCoins++;
							}
							else
							{
								CONTROLLER.noOfPocketedOppCoins++;
							}
						}
						else if(CONTROLLER.MY_TEAM==CONTROLLER.COMPUTER && !queenPocketedInThisTurn)
						{
							if(whitePocketedInThisTurn)
							{}
							else
							{
							CONTROLLER.noOfPocketedMyCoinsByoppenent++;
							}
						}
						else
						{}
						Debug.Log("GAMEONCHECKING+++++++=="+CONTROLLER.noOfPocketedMyCoins+"|"+CONTROLLER.noOfPocketedOppCoins);

						//WITHOUT QUEEN POCKETING
						if(!whitePocketedInThisTurn && !queenPocketedInThisTurn && !queenCoveringShot) //it means black was pocketed, so changing turn
						{
							// Only the other colour went in, so the turn passes. Pass-and-play
							// Timer games are the exception and keep the turn with the same side.
							if(MainMenuUI.instance.isFrommpassandPlay)
							{
								if(CONTROLLER.gameMode=="Timer")
								{
									changeOfTurn=false;
								}
								else
								{
									changeOfTurn = true;
								}
							}
							else
								changeOfTurn = true;

						}
						else //if white or queen or queen covering shot is pocketed
						{
							//if white pocketed or queen is covering shot
							if(queenPocketedInThisTurn || queenCoveringShot)
							{
								//if white is pocketed in this turn
								if(whitePocketedInThisTurn)
								{
									// White went in while the queen is pending. Outside FreeStyle
									// and Timer, a noOfPocketedWhiteCoinsnew of 0 sends the queen
									// back with a penalty toast and passes the turn. FreeStyle and
									// Timer apply the same test to
									// noOfPocketedFreeStyleCoinsByUser. Otherwise the user is
									// recorded as having covered the queen, and the covering shot
									// ends.
									if(noOfPocketedWhiteCoinsnew==0 && CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");
									}
									else if((CONTROLLER.gameMode=="FreeStyle" || CONTROLLER.gameMode=="Timer") && noOfPocketedFreeStyleCoinsByUser==0)
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===12");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");
									}
									else
									{
										queenCoveredBy="user";
										queenCoveringShot=false;
									}
								}
								//if white is not pocketed and black is pocketed in this turn , in which case queen covering should be shifted to other coin
								else if(!whitePocketedInThisTurn && blackPocketedInThisTurn)
								{
									// Only the other colour fell on the covering shot. In Timer
									// mode the user is credited with the queen and the covering
									// shot ends, with no turn change.
									if(CONTROLLER.gameMode=="Timer")
									{
										if(CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer || MainMenuUI.instance.isFrommpassandPlay || (!CONTROLLER.isMultiPlayer))
										{
											queenCoveredBy="user";
											queenCoveringShot=false;
										}
										else
										{

										changeOfTurn=true;
										queenCoveredBy = "computer";
										noOfPocketedWhiteCoins--;
										if(strikeBy=="computer")
										noOfPocketedWhiteCoinsAI--;
										else
										noOfPocketedWhiteCoinsUser--;
										coin[queenIndex].menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedBlackCoins), blackCoinsMenuPositionGO.transform.position.z);
										coin[queenIndex].p0 = coin[queenIndex].menuPosition;
										coin[queenIndex].p1 = coin[queenIndex].menuPosition;
										coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
										pocketedBlackCoinsArray[noOfPocketedBlackCoins] = coin[queenIndex];
										noOfPocketedBlackCoins++;
										queenCoveringShot=false;
										}

									}
									else
									{

									// Outside Timer the cover goes to the opponent and the turn
									// passes. noOfPocketedWhiteCoins and the striker's white count
									// each drop by one. The queen is placed in the next black tray
									// slot: x is the black tray x plus menuPositionGap times
									// noOfPocketedBlackCoins, read before the increment. So with 3
									// blacks shown and a gap of 0.5, the queen sits 1.5 along and
									// fills array index 3.
									changeOfTurn=true;
									//switch queen cover
									queenCoveredBy="computer";
									noOfPocketedWhiteCoins--;
									if(strikeBy=="computer")
									noOfPocketedWhiteCoinsAI--;
									else
									noOfPocketedWhiteCoinsUser--;
									coin[queenIndex].menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedBlackCoins), blackCoinsMenuPositionGO.transform.position.z);
									coin[queenIndex].p0 = coin[queenIndex].menuPosition;
									coin[queenIndex].p1 = coin[queenIndex].menuPosition;
									coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
									pocketedBlackCoinsArray[noOfPocketedBlackCoins] = coin[queenIndex];
									noOfPocketedBlackCoins++;
									queenCoveringShot=false;
									}
								}
								//if Queen is pocketed
								else if(queenPocketedInThisTurn)
								{
									// The queen itself went in. With no white in
									// noOfPocketedWhiteCoinsnew outside FreeStyle and Timer, or no
									// user FreeStyle coin in those modes, it is put back with a
									// penalty toast and the turn passes. Otherwise
									// queenCoveringShot is set, and since changeOfTurn stays
									// false, the same side takes the covering shot next.
									if(noOfPocketedWhiteCoinsnew==0 && CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===13");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");

									}
									else if((CONTROLLER.gameMode=="FreeStyle" || CONTROLLER.gameMode=="Timer") && noOfPocketedFreeStyleCoinsByUser==0)
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===14");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");
									}
									else
									{
										queenCoveringShot=true;
									}
								}
							}
						}
					}
					else if(userCoin=="black")
					{
						// This mirrors the user's white block with the colours swapped. With
						// MY_TEAM as COMPUTER, a shot counts toward noOfPocketedMyCoinsByoppenent
						// only when white fell, the opposite test from the white block.
						if(CONTROLLER.MY_TEAM==CONTROLLER.USER && !queenPocketedInThisTurn)
						{
							if(blackPocketedInThisTurn)
							{
								CONTROLLER.noOfPocketedMyCoins++;
							}
							else
							{
								CONTROLLER.noOfPocketedOppCoins++;
							}
						}
						else if(CONTROLLER.MY_TEAM==CONTROLLER.COMPUTER && !queenPocketedInThisTurn)
						{
							if(whitePocketedInThisTurn)
							CONTROLLER.noOfPocketedMyCoinsByoppenent++;
						}
						else
						{}

						//WITHOUT QUEEN POCKETING
						if(!blackPocketedInThisTurn && !queenPocketedInThisTurn && !queenCoveringShot) //it means white was pocketed, so changing turn
						{
							if(MainMenuUI.instance.isFrommpassandPlay)
							{
								if(CONTROLLER.gameMode=="Timer")
								{
									changeOfTurn=false;
								}
								else
								{
									changeOfTurn = true;
								}
							}
							else
								changeOfTurn = true;
						}
						else //if black or queen or queen covering shot is pocketed
						{
							//if black pocketed or queen is covering shot
							if(queenPocketedInThisTurn || queenCoveringShot)
							{
								//if black is pocketed in this turn
								if(blackPocketedInThisTurn)
								{
									// These are the same queen checks as for white but against
									// noOfPocketedBlackCoinsnew. The FreeStyle and Timer case
									// still reads the user's FreeStyle count.
									if(noOfPocketedBlackCoinsnew==0 && CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===15");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");

									}
									else if((CONTROLLER.gameMode=="FreeStyle" || CONTROLLER.gameMode=="Timer") && noOfPocketedFreeStyleCoinsByUser==0)
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===16");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");
									}
									else
									{
										queenCoveredBy="user";
										queenCoveringShot=false;
									}
								}
								//if black is not pocketed and white is pocketed in this turn , in which case queen covering should be shifted to other coin
								else if(!blackPocketedInThisTurn && whitePocketedInThisTurn)
								{
									// This mirrors the white case. In Timer the user keeps the
									// queen with no turn change. Elsewhere the queen leaves the
									// black tally and takes the next white tray slot, at the white
									// tray x plus the gap times noOfPocketedWhiteCoins, and the
									// cover goes to the computer.
									if(CONTROLLER.gameMode=="Timer")
									{
										if(CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer || MainMenuUI.instance.isFrommpassandPlay || (!CONTROLLER.isMultiPlayer))
										{
											queenCoveredBy="user";
											queenCoveringShot=false;
										}
										else
										{
										changeOfTurn=true;
										queenCoveredBy = "computer";
										noOfPocketedBlackCoins--;
										if(strikeBy=="computer")
										noOfPocketedBlackCoinsAI--;
										else
										noOfPocketedBlackCoinsUser--;
										coin[queenIndex].menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedWhiteCoins), whiteCoinsMenuPositionGO.transform.position.z);
										coin[queenIndex].p0 = coin[queenIndex].menuPosition;
										coin[queenIndex].p1 = coin[queenIndex].menuPosition;
										coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
										pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = coin[queenIndex];
										noOfPocketedWhiteCoins++;
										queenCoveringShot=false;
										}

									}
									else
									{
									changeOfTurn=true;
									queenCoveredBy="computer";
									noOfPocketedBlackCoins--;
									if(strikeBy=="computer")
									noOfPocketedBlackCoinsAI--;
									else
									noOfPocketedBlackCoinsUser--;
									coin[queenIndex].menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedWhiteCoins), whiteCoinsMenuPositionGO.transform.position.z);
									coin[queenIndex].p0 = coin[queenIndex].menuPosition;
									coin[queenIndex].p1 = coin[queenIndex].menuPosition;
									coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
									pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = coin[queenIndex];
									noOfPocketedWhiteCoins++;
									queenCoveringShot=false;
									}
								}
								//if Queen is pocketed
								else if(queenPocketedInThisTurn)
								{
									if(noOfPocketedBlackCoinsnew==0 && CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===17");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");

									}
									else if((CONTROLLER.gameMode=="FreeStyle" || CONTROLLER.gameMode=="Timer") && noOfPocketedFreeStyleCoinsByUser==0)
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===18");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");
									}
									else
									{
										// The queen stays pocketed pending a cover, so the user's
										// next shot must be its own colour.
										queenCoveringShot=true;
									}
								}
							}
						}
					}
				}
				else if(strikeBy=="computer")
				{
					// The computer striking with white follows the same plan with the sides
					// swapped. The CONTROLLER counters treat MY_TEAM as COMPUTER as the owner, and
					// the FreeStyle and Timer checks read noOfPocketedFreeStyleCoinsByAI.
					if(computerCoin=="white")
					{
						if(CONTROLLER.MY_TEAM==CONTROLLER.COMPUTER && !queenPocketedInThisTurn)
						{
							if(whitePocketedInThisTurn)
							{
								CONTROLLER.noOfPocketedMyCoins++;
							}
							else
							{
								CONTROLLER.noOfPocketedOppCoins++;
							}
						}
						else if(CONTROLLER.MY_TEAM==CONTROLLER.USER && !queenPocketedInThisTurn)
						{
							if(whitePocketedInThisTurn)
							{}
							else
							{
							CONTROLLER.noOfPocketedMyCoinsByoppenent++;
							}
						}
						else
						{}
						//WITHOUT QUEEN POCKETING
						if(!whitePocketedInThisTurn && !queenPocketedInThisTurn && !queenCoveringShot) //it means black was pocketed, so changing turn
						{
							if(MainMenuUI.instance.isFrommpassandPlay)
							{
								if(CONTROLLER.gameMode=="Timer")
								{
									changeOfTurn=false;
								}
								else
								{
									changeOfTurn = true;
								}
							}
							else
								changeOfTurn = true;
						}
						else //if white or queen or queen covering shot is pocketed
						{
							//if white pocketed or queen is covering shot
							if(queenPocketedInThisTurn || queenCoveringShot)
							{
								//if white is pocketed in this turn
								if(whitePocketedInThisTurn)
								{
									if(noOfPocketedWhiteCoinsnew==0 && CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");

									}
									else if((CONTROLLER.gameMode=="FreeStyle" || CONTROLLER.gameMode=="Timer") && noOfPocketedFreeStyleCoinsByAI==0)
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===19");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");
									}
									else
									{
										queenCoveredBy="computer";
										queenCoveringShot=false;
									}
								}
								//if white is not pocketed and black is pocketed in this turn , in which case queen covering should be shifted to other coin
								else if(!whitePocketedInThisTurn && blackPocketedInThisTurn)
								{
									// In Timer this test has no single-player term. Multiplayer,
									// FakePlayer and pass-and-play let the computer keep the
									// queen. Plain single-device Timer hands the cover to the
									// user, passes the turn, and moves the queen into the next
									// black tray slot.
									if(CONTROLLER.gameMode=="Timer")
									{
										if(CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer || MainMenuUI.instance.isFrommpassandPlay)
										{
											queenCoveredBy="computer";
											queenCoveringShot=false;
										}
										else
										{

										changeOfTurn=true;
										queenCoveredBy = "user";
										noOfPocketedWhiteCoins--;
										if(strikeBy=="computer")
										noOfPocketedWhiteCoinsAI--;
										else
										noOfPocketedWhiteCoinsUser--;
										coin[queenIndex].menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedBlackCoins), blackCoinsMenuPositionGO.transform.position.z);
										coin[queenIndex].p0 = coin[queenIndex].menuPosition;
										coin[queenIndex].p1 = coin[queenIndex].menuPosition;
										coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
										pocketedBlackCoinsArray[noOfPocketedBlackCoins] = coin[queenIndex];
										noOfPocketedBlackCoins++;
										queenCoveringShot=false;
										}

									}

									else
									{

									changeOfTurn=true;
									//switch queen cover
									queenCoveredBy="user";
									noOfPocketedWhiteCoins--;
									if(strikeBy=="computer")
									noOfPocketedWhiteCoinsAI--;
									else
									noOfPocketedWhiteCoinsUser--;
									coin[queenIndex].menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedBlackCoins), blackCoinsMenuPositionGO.transform.position.z);
									coin[queenIndex].p0 = coin[queenIndex].menuPosition;
									coin[queenIndex].p1 = coin[queenIndex].menuPosition;
									coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
									pocketedBlackCoinsArray[noOfPocketedBlackCoins] = coin[queenIndex];
									noOfPocketedBlackCoins++;
									queenCoveringShot=false;
									}
								}
								//if Queen is pocketed
								else if(queenPocketedInThisTurn)
								{
									if(noOfPocketedWhiteCoinsnew==0 && CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===20");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");

									}
									else if((CONTROLLER.gameMode=="FreeStyle" || CONTROLLER.gameMode=="Timer") && noOfPocketedFreeStyleCoinsByAI==0)
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===21");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");
									}
									else
									{
										// The computer keeps the turn to attempt the cover, since
										// changeOfTurn is left false.
										queenCoveringShot=true;
									}
								}
							}
						}
					}
					else if(computerCoin=="black")
					{
						// This is the computer's black block, the colour mirror of the one above.
						// Covers that shift to the user move the queen from the black tally into
						// the white tray.
						if(CONTROLLER.MY_TEAM==CONTROLLER.COMPUTER && !queenPocketedInThisTurn)
						{
							if(blackPocketedInThisTurn)
							{
								CONTROLLER.noOfPocketedMyCoins++;
							}
							else
							{
								CONTROLLER.noOfPocketedOppCoins++;
							}
						}
						else if(CONTROLLER.MY_TEAM==CONTROLLER.USER && !queenPocketedInThisTurn)
						{
							if(whitePocketedInThisTurn)
							CONTROLLER.noOfPocketedMyCoinsByoppenent++;
						}
						else
						{}
						//WITHOUT QUEEN POCKETING
						if(!blackPocketedInThisTurn && !queenPocketedInThisTurn && !queenCoveringShot) //it means white was pocketed, so changing turn
						{
							if(MainMenuUI.instance.isFrommpassandPlay)
							{
								if(CONTROLLER.gameMode=="Timer")
								{
									changeOfTurn=false;
								}
								else
								{
									changeOfTurn = true;
								}
							}
							else
								changeOfTurn = true;
						}
						else //if black or queen or queen covering shot is pocketed
						{
							//if black pocketed or queen is covering shot
							if(queenPocketedInThisTurn || queenCoveringShot)
							{
								//if black is pocketed in this turn
								if(blackPocketedInThisTurn)
								{
									if(noOfPocketedBlackCoinsnew==0 && CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===21");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");

									}
									else if((CONTROLLER.gameMode=="FreeStyle" || CONTROLLER.gameMode=="Timer") && noOfPocketedFreeStyleCoinsByAI==0)
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===22");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");
									}
									else
									{
										queenCoveredBy="computer";
										queenCoveringShot=false;
									}
								}
								//if black is not pocketed and white is pocketed in this turn , in which case queen covering should be shifted to other coin
								else if(!blackPocketedInThisTurn && whitePocketedInThisTurn)
								{
									if(CONTROLLER.gameMode=="Timer")
									{
										// The Timer test matches the computer-white block. In
										// single-device Timer the queen moves to the white tray at
										// the white tray x plus the gap times
										// noOfPocketedWhiteCoins, and the user gets the cover.
										if(CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer || MainMenuUI.instance.isFrommpassandPlay)
										{
											queenCoveredBy="computer";
											queenCoveringShot=false;
										}
										else
										{

										changeOfTurn=true;
										queenCoveredBy = "user";
										noOfPocketedBlackCoins--;
										if(strikeBy=="computer")
										noOfPocketedBlackCoinsAI--;
										else
										noOfPocketedBlackCoinsUser--;
										coin[queenIndex].menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedWhiteCoins), whiteCoinsMenuPositionGO.transform.position.z);
										coin[queenIndex].p0 = coin[queenIndex].menuPosition;
										coin[queenIndex].p1 = coin[queenIndex].menuPosition;
										coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
										pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = coin[queenIndex];
										noOfPocketedWhiteCoins++;
										queenCoveringShot=false;
										}

									}
									else
									{

									changeOfTurn=true;
									queenCoveredBy="user";
									noOfPocketedBlackCoins--;
									if(strikeBy=="computer")
									noOfPocketedBlackCoinsAI--;
									else
									noOfPocketedBlackCoinsUser--;
									coin[queenIndex].menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedWhiteCoins), whiteCoinsMenuPositionGO.transform.position.z);
									coin[queenIndex].p0 = coin[queenIndex].menuPosition;
									coin[queenIndex].p1 = coin[queenIndex].menuPosition;
									coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
									pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = coin[queenIndex];
									noOfPocketedWhiteCoins++;
									queenCoveringShot=false;
									}
								}
								//if Queen is pocketed
								else if(queenPocketedInThisTurn)
								{
									if(noOfPocketedBlackCoinsnew==0 && CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===23");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Pocketing  Coin Before Queen");

									}
									else if((CONTROLLER.gameMode=="FreeStyle" || CONTROLLER.gameMode=="Timer") && noOfPocketedFreeStyleCoinsByAI==0)
									{
										changeOfTurn=true;
										newToast=true;
										PlaceTheQueenBackOnTheBoard();
										Debug.Log("queenCoveringShotfalse===24");
										MainMenuUI.instance.objNative.Call("showTheToastInShort", "PENALTY FOR NOT POCKETING  COIN BEFORE QUEEN");
									}
									else
									{
										// The queen waits for the computer's covering shot on its
										// retained turn.
										queenCoveringShot=true;
									}
								}
							}
						}
					}
				}
			}
			else if(strikerPocketedInThisTurn && noOfCoinsPocketedInThisTurn>1)//penalty for striker if more than 1 coin & striker is being pocketed
			{
				// The striker went in with two or more coins. FreeStyle and Timer never reach this
				// point, because the striker branch above catches them. In multiplayer the tray
				// counts are replaced by the new counts while CheckLastCarrommanFoulCases runs,
				// then restored straight after, so the tray indexes used for placing coins are
				// back in place.
				int temp1=0;
				int temp2=0;
				if(CONTROLLER.isMultiPlayer)
				{
					temp1=noOfPocketedWhiteCoins;
					temp2=noOfPocketedBlackCoins;
					noOfPocketedWhiteCoins=noOfPocketedWhiteCoinsnew;
					noOfPocketedBlackCoins=noOfPocketedBlackCoinsnew;
				}
				CheckLastCarrommanFoulCases();
				if(CONTROLLER.isMultiPlayer)
				{
					noOfPocketedWhiteCoins=temp1;
					noOfPocketedBlackCoins=temp2;
				}
				// Penalties are charged only when that check has not already decided a winner.
				if(winner==string.Empty)
				{
									if(strikeBy=="user")
									{
										//if coin is white
										if(userCoin=="white")
										{
											//if white is pocketed or queen is pocketed
											if(whitePocketedInThisTurn || queenPocketedInThisTurn)
											{
												//if queen is pocketed or queen is covering shot, then place queen back on the board in this option as well... as per the rules given here- http://playing-carrom.com/carrom_rules.html (point 13 last line)

												if(queenPocketedInThisTurn || queenCoveringShot)
												{
													//place queen back
													PlaceTheQueenBackOnTheBoard();
												}
												//deducting a white in this case only
												for (int i = 1; i <= noOfWhitePocketedInThisTurn+1; i++)
												{
													// One coin is paid per own coin pocketed, plus one
													// for the striker. For example, two whites down with
													// the striker cost three whites, paid one call at a
													// time.
													if(CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
													{
														PayTheWhiteCoinAsPenalty("user");
													}
												}
											}
											//if in case black pocketed in this turn along with striker
											else if(blackPocketedInThisTurn)
											{
												// Only the other colour fell with the striker, so
												// the turn passes. A pending cover moves to the
												// computer, with the queen shifted into the next
												// black tray slot, and the user still pays one white
												// for the striker.
												changeOfTurn=true;
												if(queenCoveringShot)
												{
													queenCoveringShot=false;
													queenCoveredBy="computer";
													noOfPocketedWhiteCoins--;
													if(strikeBy=="computer")
													noOfPocketedWhiteCoinsAI--;
													else
													noOfPocketedWhiteCoinsUser--;
													coin[queenIndex].menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedBlackCoins), blackCoinsMenuPositionGO.transform.position.z);
													coin[queenIndex].p0 = coin[queenIndex].menuPosition;
													coin[queenIndex].p1 = coin[queenIndex].menuPosition;
													coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
													pocketedBlackCoinsArray[noOfPocketedBlackCoins] = coin[queenIndex];
													noOfPocketedBlackCoins++;

												}
												if(CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
												{
													PayTheWhiteCoinAsPenalty("user");
												}
											}
										}
										else if(userCoin=="black")
										{
											//if black is pocketed or queen is pocketed
											if(blackPocketedInThisTurn || queenPocketedInThisTurn)
											{
												//if queen is pocketed or queen is covering shot, then place queen back on the board in this option as well... as per the rules given here- http://playing-carrom.com/carrom_rules.html (point 13 last line)

												if(queenPocketedInThisTurn || queenCoveringShot)
												{
													//place queen back
													PlaceTheQueenBackOnTheBoard();
												}
												//deducting a black in this case only
												for (int i = 1; i <= noOfBlackPocketedInThisTurn+1; i++)
												{
													if(CONTROLLER.gameMode!="FreeStyle"  && CONTROLLER.gameMode!="Timer")
													{
														PayTheBlackCoinAsPenalty("user");
													}
												}
											}
											//if in case white pocketed in this turn along with striker
											else if(whitePocketedInThisTurn)
											{
												// This is the black mirror. A pending cover goes to
												// the computer, with the queen moved from the black
												// tally into the next white tray slot, and the user
												// pays one black.
												changeOfTurn=true;
												if(queenCoveringShot)
												{
													queenCoveringShot=false;
													queenCoveredBy="computer";
													noOfPocketedBlackCoins--;
													if(strikeBy=="computer")
													noOfPocketedBlackCoinsAI--;
													else
													noOfPocketedBlackCoinsUser--;
													coin[queenIndex].menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedWhiteCoins), whiteCoinsMenuPositionGO.transform.position.z);
													coin[queenIndex].p0 = coin[queenIndex].menuPosition;
													coin[queenIndex].p1 = coin[queenIndex].menuPosition;
													coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
													pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = coin[queenIndex];
													noOfPocketedWhiteCoins++;

												}
												if(CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
												{
													PayTheBlackCoinAsPenalty("user");
												}
											}
										}
									}
									else if(strikeBy=="computer")
									{
										//if coin is white
										if(computerCoin=="white")
										{
											//if white is pocketed or queen is pocketed
											if(whitePocketedInThisTurn || queenPocketedInThisTurn)
											{
												//if queen is pocketed or queen is covering shot, then place queen back on the board in this option as well... as per the rules given here- http://playing-carrom.com/carrom_rules.html (point 13 last line)

												if(queenPocketedInThisTurn || queenCoveringShot)
												{
													//place queen back
													PlaceTheQueenBackOnTheBoard();
													Debug.Log("queenCoveringShotfalse===27");
												}
												//deducting a white in this case only
												for (int i = 1; i <= noOfWhitePocketedInThisTurn+1; i++)
												{
													if(CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
													{
														PayTheWhiteCoinAsPenalty("computer");
													}
												}
											}
											//if in case black pocketed in this turn along with striker
											else if(blackPocketedInThisTurn)
											{
												// This is the computer's version. A pending cover
												// passes to the user, with the queen moved into the
												// black tray, and the computer pays one white.
												changeOfTurn=true;
												if(queenCoveringShot)
												{
													queenCoveringShot=false;
													queenCoveredBy="user";
													noOfPocketedWhiteCoins--;
													if(strikeBy=="computer")
													noOfPocketedWhiteCoinsAI--;
													else
													noOfPocketedWhiteCoinsUser--;
													coin[queenIndex].menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedBlackCoins), blackCoinsMenuPositionGO.transform.position.z);
													coin[queenIndex].p0 = coin[queenIndex].menuPosition;
													coin[queenIndex].p1 = coin[queenIndex].menuPosition;
													coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
													pocketedBlackCoinsArray[noOfPocketedBlackCoins] = coin[queenIndex];
													noOfPocketedBlackCoins++;

												}
												if(CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
												{
													PayTheWhiteCoinAsPenalty("computer");
												}
											}
										}
										else if(computerCoin=="black")
										{
											//if black is pocketed or queen is pocketed
											if(blackPocketedInThisTurn || queenPocketedInThisTurn)
											{
												//if queen is pocketed or queen is covering shot, then place queen back on the board in this option as well... as per the rules given here- http://playing-carrom.com/carrom_rules.html (point 13 last line)

												if(queenPocketedInThisTurn || queenCoveringShot)
												{
													//place queen back
													PlaceTheQueenBackOnTheBoard();
													Debug.Log("queenCoveringShotfalse===28");
												}
												//deducting a black in this case only
												for (int i = 1; i <= noOfBlackPocketedInThisTurn+1; i++)
												{
													if(CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
													{
														PayTheBlackCoinAsPenalty("computer");
													}
												}
											}
											//if in case white pocketed in this turn along with striker
											else if(whitePocketedInThisTurn)
											{
												// The computer on black with only white pocketed
												// passes the turn and the cover to the user, with
												// the queen placed in the white tray, and pays one
												// black.
												changeOfTurn=true;
												if(queenCoveringShot)
												{
													queenCoveringShot=false;
													queenCoveredBy="user";
													noOfPocketedBlackCoins--;
													if(strikeBy=="computer")
													noOfPocketedBlackCoinsAI--;
													else
													noOfPocketedBlackCoinsUser--;
													coin[queenIndex].menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x +(menuPositionGap*noOfPocketedWhiteCoins), whiteCoinsMenuPositionGO.transform.position.z);
													coin[queenIndex].p0 = coin[queenIndex].menuPosition;
													coin[queenIndex].p1 = coin[queenIndex].menuPosition;
													coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
													pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = coin[queenIndex];
													noOfPocketedWhiteCoins++;

												}
												if(CONTROLLER.gameMode!="FreeStyle" && CONTROLLER.gameMode!="Timer")
												{
													PayTheBlackCoinAsPenalty("computer");
												}
											}
										}
									}
				}
			}
			if(CONTROLLER.isMultiPlayer && CONTROLLER.gameMode=="BlackWhite")
			{

				// In multiplayer BlackWhite games the local side's pocketed total is recounted
				// from the coin array. Each coin of that side's type with coinStatus onMenu adds
				// one, and the running count is written back whenever it differs. After the last
				// coin, the new count therefore equals the full tally. With noOfCoins at 0 the
				// value stays as it was.
				int tempCounter=0;
				for(int i=0;i<noOfCoins;i++)
				{

						if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
						{

							if(coin[i].coinStatus == "onMenu" && coin[i].type == "White")
							{
								tempCounter ++;
							}
							if(tempCounter==noOfPocketedWhiteCoinsnew)
								continue;
							else
							{
								noOfPocketedWhiteCoinsnew=tempCounter;
							}
						}
						else if(CONTROLLER.MY_TEAM==CONTROLLER.COMPUTER)
						{

							if(coin[i].coinStatus == "onMenu" && coin[i].type == "Black")
							{
								tempCounter ++;
							}
							if(tempCounter==noOfPocketedBlackCoinsnew)
								continue;
							else
							{
								noOfPocketedBlackCoinsnew=tempCounter;
							}
						}
				}
			}
			if(winner==string.Empty)
			{
				// Winner checks run only while no winner is set. FreeStyle, and Timer with
				// FakePlayer or multiplayer, end when the two FreeStyle counters add up to 18.
				if(CONTROLLER.gameMode=="FreeStyle" || (CONTROLLER.gameMode=="Timer" && CONTROLLER.FakePlayer) || (CONTROLLER.gameMode=="Timer" && CONTROLLER.isMultiPlayer))
				{
					//if all coins are pocketed that is uw has 9 coins and comp has 9 coins
					if(queenCoveredBy!=string.Empty)
					{
						// With the queen already covered, the result is left to
						// CheckForPossibleWinnerForFreeStyle after a one second Invoke delay.
						if(noOfPocketedFreeStyleCoinsByUser+noOfPocketedFreeStyleCoinsByAI==18)
						{
							Invoke("CheckForPossibleWinnerForFreeStyle",1f);
						}
					}
					else if(CONTROLLER.gameMode=="Timer" && CONTROLLER.FakePlayer)
					{
						// In Timer with FakePlayer and the queen uncovered, the side that did not
						// strike wins, scored with its own FreeStyle points. For example, the user
						// clearing the last coin hands the win to the computer with
						// FreestyleAIPts.
						if(noOfPocketedFreeStyleCoinsByUser+noOfPocketedFreeStyleCoinsByAI==18)
						{
							if(strikeBy=="user")
							{
								winner="computer";
								winnerScore=FreestyleAIPts;
							}
							else
							{
								winner="user";
								winnerScore=FreestyleUserPts;
							}
						}
					}
					else
					{
						if(noOfPocketedFreeStyleCoinsByUser+noOfPocketedFreeStyleCoinsByAI==18)
						{
							if(strikeBy=="user")
							{
								// Otherwise the striker pays a coin from its own FreeStyle pile.
								// The white count and array are swapped for that side's FreeStyle
								// count and array around the PayTheWhiteCoinAsPenalty call, then
								// both are restored. Keeping the restore right after the call
								// leaves the white tray state as it was.
								int temp=noOfPocketedWhiteCoins;
								var tempArray=pocketedWhiteCoinsArray;
								noOfPocketedWhiteCoins=noOfPocketedFreeStyleCoinsByUser;
								pocketedWhiteCoinsArray=pocketedUserCoinArray;
								PayTheWhiteCoinAsPenalty("user");
								noOfPocketedWhiteCoins=temp;
								pocketedWhiteCoinsArray=tempArray;
							}
							else
							{
								int temp=noOfPocketedWhiteCoins;
								var tempArray=pocketedWhiteCoinsArray;
								noOfPocketedWhiteCoins=noOfPocketedFreeStyleCoinsByAI;
								pocketedWhiteCoinsArray=pocketedAICoinArray;
								PayTheWhiteCoinAsPenalty("computer");
								noOfPocketedWhiteCoins=temp;
								pocketedWhiteCoinsArray=tempArray;
							}
							//as normally turn change happens at start of the "PayTheWhiteCoinAsPenalty()" method
							if(strikeBy == "user")strikeBy = "computer";
							else if(strikeBy == "computer")strikeBy = "user";
						}
					}
				}
				else if(CONTROLLER.gameMode=="Timer")
				{
					//NOW CHECK FOR WHO IS WINNER AND ALL CONDITIONS
					if(FreestyleUserPts>=30 && !CONTROLLER.isMultiPlayer)
					{
						//Customize Result Screen Score
						winner = "user";
						// In single-device Timer, 30 FreeStyle points for the user ends the game
						// at once. It sets the winner and score, tags the game type as FreeStyle,
						// and swaps the game screen for the result screen before calling
						// ShowTheResultScreen.
						winnerScore=FreestyleUserPts;
						MainMenuUI.instance.SelectedGameType="FreeStyle";
						MainMenuUI.instance.obj_Result.SetActive(true);
						MainMenuUI.instance.obj_GameScreen.SetActive(false);
						Resultui.ShowTheResultScreen();
					}
					else if(noOfPocketedWhiteCoinsnew==9 && noOfPocketedBlackCoinsnew==9 && queenCoveredBy==string.Empty)
					{
						// With all 9 whites and 9 blacks counted and the queen uncovered, the user
						// pays one coin: black if black fell this turn, white otherwise.
						winnerScore=FreestyleUserPts;
						if(!blackPocketedInThisTurn)
						{
							PayTheWhiteCoinAsPenalty("user");
						}
						else
						{
							PayTheBlackCoinAsPenalty("user");
						}
					}
				}
				else if(CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
				{
					// Other modes hand the winner check to CheckForPossibleWinnerMulti for
					// multiplayer or FakePlayer games, and to CheckForPossibleWinner otherwise.
					CheckForPossibleWinnerMulti();
				}
				else
				{
					CheckForPossibleWinner();
				}
			}

			if(winner!=string.Empty)
			{
					// A winner stops play. The instruction is hidden and action is set to -1, and
					// no turn flip happens.
					ShowInstruction(false, "");
					action = -1;
			}
			else if(changeOfTurn && (!MainMenuUI.instance.isFrommpassandPlay))
			{
				// Outside pass-and-play the turn passes by flipping strikeBy and raising
				// opponentGettingChance. A strikeBy other than user or computer is left alone.
				if(strikeBy == "user")
				{
					strikeBy = "computer";
					opponentGettingChance = true;
				}
				else if(strikeBy == "computer")
				{
					strikeBy = "user";
					opponentGettingChance = true;
				}
			}
			else if(changeOfTurn && MainMenuUI.instance.isFrommpassandPlay)
			{
				// In pass-and-play only strikeByForPassandPlay flips. strikeBy catches up when
				// this method copies it over at its start.
				if(strikeByForPassandPlay == "user")
				{
					strikeByForPassandPlay = "computer";
				}
				else if(strikeByForPassandPlay == "computer")
				{
					strikeByForPassandPlay = "user";
				}
			}
			if(winner==string.Empty)
			{
			if(!MainMenuUI.instance.isFrommpassandPlay)
			{

							// This builds the next-turn prompt. On the user's turn, Cover The
							// Queen takes priority when a covering shot is pending, and Timer mode
							// shows no other prompt. In multiplayer the wording depends on
							// MY_TEAM, so the local player reads Your Turn and sees the opponent's
							// name on the other side's turns.
							MainMenuUI.instance.TutTxtHolder.SetActive(false);

							if(strikeBy=="user")
							{

									if(queenCoveringShot)
									{
										ShowInstruction(true, "Cover The Queen");

									}
									else if(CONTROLLER.gameMode!="Timer")
									{

											if(CONTROLLER.isMultiPlayer)
											{
												if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
												ShowInstruction(true, "Your Turn");
												else
												ShowInstruction(true, CONTROLLER.OpponentName + " Turn");
											}
											else
											ShowInstruction(true, "Your Turn");
									}

							}
							else if(strikeBy=="computer")
							{
								// On the computer's turn the prompt shows the opponent's name for
								// FakePlayer games and Mobile Turn in plain single-device play.
								// This branch has no Cover The Queen case.
								if(CONTROLLER.gameMode!="Timer")
								{
										if(CONTROLLER.isMultiPlayer)
										{
											if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
											ShowInstruction(true, CONTROLLER.OpponentName + " Turn");
											else
											ShowInstruction(true, "Your Turn");
										}
										else if(CONTROLLER.FakePlayer)
											ShowInstruction(true, CONTROLLER.OpponentName + " Turn");
										else
										ShowInstruction(true, "Mobile Turn");
								}
							}
				}
				else if(MainMenuUI.instance.isFrommpassandPlay)
				{

							// Pass-and-play prompts follow strikeByForPassandPlay and use the
							// entered player names. Timer mode still gets a prompt here.
							MainMenuUI.instance.TutTxtHolder.SetActive(false);

							if(strikeByForPassandPlay=="user")
							{

									if(queenCoveringShot)
									{
										ShowInstruction(true, "Cover The Queen");

									}
									else if(CONTROLLER.isMultiPlayer)
									{
											if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
											ShowInstruction(true, "Your Turn");
											else
											ShowInstruction(true, CONTROLLER.OpponentName + " Turn");
									}
									else
									{
									ShowInstruction(true, MainMenuUI.instance.passAndPlayPlayer1Name.text+" Turn");
									}
									// With passAndPlayMode 1, player one's instruction is set
									// upright at offset 242. Player two's is turned 180 degrees
									// about z at offset -242. In other modes player two's stays
									// upright at 242, and player one's placement is left as it
									// was.
									if(CONTROLLER.passAndPlayMode==1 && MainMenuUI.instance.isFrommpassandPlay)
									{
										ins.transform.eulerAngles = new Vector3(0,0,0);
										ins.transform.GetComponent<UIAnchor>().pixelOffset=new Vector2(0, 242);
									}
							}
							else if(strikeByForPassandPlay=="computer")
							{

									if(CONTROLLER.isMultiPlayer)
									{
										if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
										ShowInstruction(true, CONTROLLER.OpponentName + " Turn");
										else
										ShowInstruction(true, "Your Turn");
									}
									else if(CONTROLLER.FakePlayer)
										ShowInstruction(true, CONTROLLER.OpponentName + " Turn");
									else
									{
										ShowInstruction(true, MainMenuUI.instance.passAndPlayPlayer2Name.text+" Turn");
									}
									if(CONTROLLER.passAndPlayMode==1 && MainMenuUI.instance.isFrommpassandPlay)
									{
										ins.transform.eulerAngles = new Vector3(0,0,180);
										ins.transform.GetComponent<UIAnchor>().pixelOffset=new Vector2(0, -242);
									}
									else
									{
										ins.transform.eulerAngles = new Vector3(0,0,0);
										ins.transform.GetComponent<UIAnchor>().pixelOffset=new Vector2(0, 242);
									}
							}
				}
			}
			if(CONTROLLER.isFromGameOn)
			{
				// For isFromGameOn games, redCoinPocket records the queen owner relative to the
				// local team. It is 1 when queenCoveredBy matches MY_TEAM's side and 0 for the
				// other side, and it is unchanged while the queen is uncovered.
				Debug.Log("Gameontttttt======"+queenCoveredBy);
				if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
				{
					if(queenCoveredBy=="user")
					{
						CONTROLLER.redCoinPocket="1";
					}
					else if(queenCoveredBy=="computer")
					{
						CONTROLLER.redCoinPocket="0";
					}
				}
				else
				{
					if(queenCoveredBy=="computer")
					{
						CONTROLLER.redCoinPocket="1";
					}
					else if(queenCoveredBy=="user")
					{
						CONTROLLER.redCoinPocket="0";
					}
				}
			}



	}
}
