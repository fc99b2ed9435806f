/*
 * Plans and stages the computer player's carrom shot. It picks a coin and pocket, a striker x on
 * the computer's baseline, an aim point and a pull length, then turns these into an aim angle and
 * a delayed strike. SelectTheComputerCoinToBePocketed tries direct shots and back shots on the
 * computer's own coins. When that fails and isNeedCoinToCoin is set, it clears the flag and hands
 * over to checkAnyCoinToCoinHitAvailable, which looks for a coin that can knock a computer coin
 * into a pocket and calls back if it finds none. Both write shared fields
 * (preferredStrikerPosition, strikerCollisionVector3, computerSelectedSpotToCoin,
 * computerPullLength) that SetComputerStrikingParameters reads.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using Facebook.Unity;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using Firebase.Messaging;

public partial class GameController : MonoBehaviour
{
	/// <summary>
	/// Searches for a combination shot: a coin i whose path to its pocket is blocked by exactly one
	/// computer coin j, so that striking i drives j into that pocket. On success it places the
	/// striker and sets the aim point and pull length. On failure it falls back to
	/// SelectTheComputerCoinToBePocketed, which only calls back here while isNeedCoinToCoin is set.
	/// </summary>
	void checkAnyCoinToCoinHitAvailable ()
	{
		noofCoinToCoins = 0;

		// The pair arrays are allocated once with room for 21 pairs. Each coin i records at most
		// one pair, because the first blocker found ends the j loop whether or not it matched.
		if (coinToCointFromIndex == null) {
			coinToCointFromIndex = new byte[21];
			coinToCointToIndex = new byte[coinToCointFromIndex.Length];
		}
		bool atLeastOneHit = false;
		int hitingCoinIndex = -1;
		for (byte i = 0; i < noOfCoins; i++) {
			bool breakLoop = false;
			if (i != strikerIndex) {
				if (coin [i].coinStatus == "onBoard") {
					CoinInfo searchingCoin = coin [i];
	
					// getTheItsHole also overwrites computerSelectedSpotToCoin as a side effect,
					// so that field reflects whichever coin was looked up last.
					GameObject getTheItsHoleSearch = getTheItsHole (searchingCoin.clip.transform.position);
					for (byte j = 0; j < noOfCoins; j++) {
						CoinInfo betweenCoin = coin [j];
						if (betweenCoin.coinStatus == "onBoard") {
							if (j != strikerIndex && j != i) {
								// Coin j counts as a blocker when any sampled point on i's route
								// to the pocket comes within two coin radii of j's centre.
								breakLoop = CanCoinCollideOnItsPath (searchingCoin.clip.transform.position, getTheItsHoleSearch.transform.position, betweenCoin.clip.transform.position, carromMenRadius + carromMenRadius);
								if (breakLoop) {
									bool anyOtherCoinCollideBetweenHitingCoin = false;
									// Only indexes above j need checking. Any earlier coin on the
									// route would already have ended the j loop, so a pair is kept
									// only when j is the sole coin in the way.
									for (int k = (j + 1); k < noOfCoins; k++) {
										CoinInfo oneMoreCoinBeforeHitCoin = coin [k];
										if (oneMoreCoinBeforeHitCoin.coinStatus == "onBoard") {
											if (k != i && k != j && k != strikerIndex) {
												bool anyOtherCoin = CanCoinCollideOnItsPath (searchingCoin.clip.transform.position, getTheItsHoleSearch.transform.position, oneMoreCoinBeforeHitCoin.clip.transform.position, carromMenRadius + carromMenRadius);
												if (anyOtherCoin) {
													anyOtherCoinCollideBetweenHitingCoin = true;
													break;
												}
											}
										}
									}
									if (!anyOtherCoinCollideBetweenHitingCoin) {
										// The blocker must be one of the computer's own coins,
										// matched by CoinNo against the first computerCoinIndex
										// entries of computerCoinArray.
										for (byte o = 0; o < computerCoinIndex; o++) {
											if (computerCoinArray [o].CoinNo == coin [j].CoinNo) {
												coinToCointFromIndex [noofCoinToCoins] = i;
												coinToCointToIndex [noofCoinToCoins] = j;
												noofCoinToCoins++;
												break;
											}
										}
									}
									// Stops at the first blocker whether or not a pair was
									// recorded, so i is never paired with a second coin.
									break;
								}
							}
						}
					}
				}
			}
		}
		// Second pass: tries each recorded pair in order and stops at the first one for which a
		// striker position is found.
		bool isStrikingCoinFound = false;
		for (byte i = 0; i < noofCoinToCoins; i++) {
			// This is the pocket coin i was heading for. Coin j must now reach it on a clear path,
			// with only j itself and the striker ignored.
			GameObject theItsHole = getTheItsHole (coin [coinToCointFromIndex [i]].clip.transform.position);
			bool breakLoop = false;
			for (byte j = 0; j < noOfCoins; j++) {
				CoinInfo betweenCoin = coin [j];
				if (betweenCoin.coinStatus == "onBoard") {
					if (coin [coinToCointToIndex [i]].clip != betweenCoin.clip) {
						if (j != strikerIndex) {
							if (CanCoinCollideOnItsPath (coin [coinToCointToIndex [i]].clip.transform.position, theItsHole.transform.position, betweenCoin.clip.transform.position, carromMenRadius + carromMenRadius)) {
								breakLoop = true;
								break;
							}
						}
					}
				}
			}
			if (!breakLoop) {
				float AngleToHOLE = AngleBetweenTwoVectors (theItsHole.transform.position, coin [coinToCointToIndex [i]].clip.transform.position);
				AngleToHOLE = (AngleToHOLE + 360) % 360;
				float DistanceHoleToCoin = DistanceBetweenTwoVector2s (theItsHole.transform.position, coin [coinToCointToIndex [i]].clip.transform.position);

				// Point on the pocket-to-coin line, extended past the target coin by carromMenRadius
				// + carromMenRadius. It is where the striking coin's centre must be at contact.
				Vector3 strikerCollisionVector3ToBeUsed = findApoint (theItsHole.transform.position, AngleToHOLE, DistanceHoleToCoin + (carromMenRadius + carromMenRadius));

				// Coin i's own route to the contact point must also be clear, ignoring i, j and
				// the striker. Any hit here rejects the pair.
				for (byte j = 0; j < noOfCoins; j++) {
					CoinInfo betweenCoin = coin [j];
					if (betweenCoin.clip != coin [coinToCointToIndex [i]].clip) {
						if (betweenCoin.coinStatus == "onBoard") {
							if (coin [coinToCointFromIndex [i]].clip != betweenCoin.clip) {
								if (j != strikerIndex) {
									if (CanCoinCollideOnItsPath (coin [coinToCointFromIndex [i]].clip.transform.position, strikerCollisionVector3ToBeUsed, betweenCoin.clip.transform.position, carromMenRadius + carromMenRadius)) {
										breakLoop = true;
										break;
									}
								}
							}
						}
					}
				}

				if (!breakLoop) {
					// Same construction one step further back. Extending the line from the contact
					// point through coin i by striker radius plus coin radius gives where the
					// striker's centre must be when it touches i, and this becomes the aim point.
					float AngleStrikerToHOLE = AngleBetweenTwoVectors (strikerCollisionVector3ToBeUsed, coin [coinToCointFromIndex [i]].clip.transform.position);
					AngleStrikerToHOLE = (AngleStrikerToHOLE + 360) % 360;
					float DistanceStrikerToCoin = DistanceBetweenTwoVector2s (strikerCollisionVector3ToBeUsed, coin [coinToCointFromIndex [i]].clip.transform.position);

					strikerCollisionVector3 = findApoint (strikerCollisionVector3ToBeUsed, AngleStrikerToHOLE, DistanceStrikerToCoin + (strikerRadius + carromMenRadius));
					hitingCoinIndex = coinToCointFromIndex [i];
					atLeastOneHit = true;
					if (atLeastOneHit) {
						CoinInfo optimumCoin = coin [hitingCoinIndex];
						// Recomputing the pocket for coin i resets computerSelectedSpotToCoin to
						// i's spot. The branches below use that spot to choose the scan direction.
						theItsHole = getTheItsHole (optimumCoin.clip.transform.position);

						preferredStrikerPosition.x = strikerCollisionVector3.x;
						isStrikingCoinFound = false;

						// Spots 1 and 3 scan rightward toward the coin until CanPositionTheStriker
						// accepts a position. When the coin lies at or beyond the right boundary,
						// they scan leftward instead. Spot 3 starts from the left boundary rather
						// than the aim x.
						if (computerSelectedSpotToCoin == 1 || computerSelectedSpotToCoin == 3) {
							if (computerSelectedSpotToCoin == 3) {
								preferredStrikerPosition.x = computerLeftBoundary.transform.position.x;
							}

							CheckForBaseLineLimits ();

							if (optimumCoin.clip.transform.position.x < computerRightBoundary.transform.position.x) {
								while (!(isStrikingCoinFound = CanPositionTheStriker (preferredStrikerPosition, optimumCoin)) && preferredStrikerPosition.x < optimumCoin.clip.transform.position.x) {
									if (preferredStrikerPosition.x >= computerLeftBoundary.transform.position.x) {
										// A position inside the two-striker-radius margin next to
										// the left boundary is moved to the margin's edge. The
										// continue then retests it without adding
										// computerScanStep.
										if (preferredStrikerPosition.x < (computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius))) {
											preferredStrikerPosition.x = (computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius));
											continue;
										}
									}
									preferredStrikerPosition.x += computerScanStep;
								}
							} else {
								// Coin at or right of the right boundary: the scan moves left
								// while x stays above 0, snapping out of the right-hand margin the
								// same way.
								while (!(isStrikingCoinFound = CanPositionTheStriker (preferredStrikerPosition, optimumCoin)) && preferredStrikerPosition.x > 0f) {
									if (preferredStrikerPosition.x <= computerRightBoundary.transform.position.x) {
										if (preferredStrikerPosition.x > Mathf.Round (computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius))) {
											preferredStrikerPosition.x = Mathf.Round (computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius));
											continue;
										}
									}
									preferredStrikerPosition.x -= computerScanStep;
								}
							}
						} else if (computerSelectedSpotToCoin == 2 || computerSelectedSpotToCoin == 4) {
							if (computerSelectedSpotToCoin == 4) {
								preferredStrikerPosition.x = computerRightBoundary.transform.position.x;
							}
							CheckForBaseLineLimits ();

							if (optimumCoin.clip.transform.position.x > computerLeftBoundary.transform.position.x) {
								while (!(isStrikingCoinFound = CanPositionTheStriker (preferredStrikerPosition, optimumCoin)) && preferredStrikerPosition.x > optimumCoin.clip.transform.position.x) {
									if (preferredStrikerPosition.x <= computerRightBoundary.transform.position.x) {
										if (preferredStrikerPosition.x > Mathf.Round (computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius))) {
											preferredStrikerPosition.x = Mathf.Round (computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius));
											continue;
										}
									}
									preferredStrikerPosition.x -= computerScanStep;
								}
							} else {
								while (!(isStrikingCoinFound = CanPositionTheStriker (preferredStrikerPosition, optimumCoin)) && preferredStrikerPosition.x < 0f) {
									if (preferredStrikerPosition.x >= computerLeftBoundary.transform.position.x) {
										if (preferredStrikerPosition.x < Mathf.Round (computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius))) {
											preferredStrikerPosition.x = Mathf.Round (computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius));
											continue;
										}
									}
									preferredStrikerPosition.x += computerScanStep;
								}
							}
						}

						// The first workable pair fixes the striker and ends the search; otherwise
						// the next pair is tried.
						if (isStrikingCoinFound) {
							striker.transform.position = preferredStrikerPosition;
							break;
						} else {
							atLeastOneHit = false;
						}
					}
				}
			}
		}

		if (!isStrikingCoinFound) {
			SelectTheComputerCoinToBePocketed ();
		} else {
			// Integer Random.Range excludes its upper bound, so the pull length here is 160 to
			// 209.
			computerPullLength = 150 + Random.Range (10, 50);
		}
		
	}

	/// <summary>
	/// Chooses the pocket from the coin's side of x = 0 and whether its z lies at least
	/// striker-plus-coin radius below or above the computer baseline's z. It sets
	/// computerSelectedSpotToCoin to 1–4 to match. A coin inside that band matches none of the
	/// tests, so leftTopHole is returned and computerSelectedSpotToCoin keeps its previous value.
	/// </summary>
	GameObject getTheItsHole (Vector3 position)
	{
		GameObject getTheItsHole = leftTopHole;

		if (position.x >= 0) {
			if (position.z <= (computerRightBoundary.transform.position.z - (strikerRadius + carromMenRadius))) {
				getTheItsHole = rightBottomHole;
				computerSelectedSpotToCoin = 1;
			}
		}
		if (position.x < 0) {
			if (position.z <= (computerRightBoundary.transform.position.z - (strikerRadius + carromMenRadius))) {
				getTheItsHole = leftBottomHole;
				computerSelectedSpotToCoin = 2;
			}
		}
		if (position.x >= 0) {
			if (position.z >= (computerRightBoundary.transform.position.z + (strikerRadius + carromMenRadius))) {
				getTheItsHole = rightTopHole;
				computerSelectedSpotToCoin = 3;
			}
		}
		if (position.x < 0) {
			if (position.z >= (computerRightBoundary.transform.position.z + (strikerRadius + carromMenRadius))) {
				getTheItsHole = leftTopHole;
				computerSelectedSpotToCoin = 4;
			}
		}
		return getTheItsHole;
	}

	public void startUserTurn ()
	{
		// In multiplayer and fake-player games, the aiming aids shown during the computer's turn
		// are hidden before the user plays. Action 1 is set in every case.
		if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
			directionArrow.SetActive (false);
			BoardDeflection.SetActive (false);
			ghostBall.SetActive (false);
			HitScrollBar.SetActive (false);
		}
		action = 1;
	}

	/// <summary>
	/// Copies each non-striker coin's simulated position p1 onto its transform, mapping p1.y to
	/// world z at height 0. In TrickShot mode only coins still on the board are moved.
	/// </summary>
	void AdditionalUpdateForCoinPosition ()
	{
		for (int i = 0; i < noOfCoins; i++) {
			CoinInfo info = coin [i];
			if (info.type != "Striker") {
				if (CONTROLLER.gameMode != "TrickShot") {
					Vector3 theHitCoinCurrentPos = new Vector3 (info.p1.x, 0f, info.p1.y);
					info.clip.transform.position = theHitCoinCurrentPos;
				} else {
					if (info.coinStatus == "onBoard") {
						Vector3 theHitCoinCurrentPos = new Vector3 (info.p1.x, 0f, info.p1.y);
						info.clip.transform.position = theHitCoinCurrentPos;
					}
				}
			}
		}
	}

	/// <summary>
	/// Tests whether a coin at betweenVector touches the segment from startingVector to
	/// destinationVector by sampling points along it. Sampling starts at the destination and steps
	/// back by half of sumOfRadius, ending exactly at the start. Any sample closer than sumOfRadius
	/// to betweenVector returns true. With length 100 and sumOfRadius 20, points at 100, 90, … 0
	/// are tested, 11 in all.
	/// </summary>
	bool CanCoinCollideOnItsPath (Vector3 startingVector, Vector3 destinationVector, Vector3 betweenVector, float sumOfRadius)
	{
		bool anyObstacleCoinOnTheWay = false;
		float thePocketingAngle = AngleBetweenTwoVectors (startingVector, destinationVector);
		thePocketingAngle = (thePocketingAngle + 360) % 360;
		float distance = DistanceBetweenTwoVector2s (startingVector, destinationVector);

		while (true) {
			if (DistanceBetweenTwoVector2s (findApoint (startingVector, thePocketingAngle, distance), betweenVector) < sumOfRadius) {
				anyObstacleCoinOnTheWay = true;
				break;
			}
			// Distance is clamped to 0 below, so the start point is always the last sample and the
			// loop ends. A zero-length segment tests only that one point.
			if (distance == 0f) {
				break;
			}
			distance -= sumOfRadius / 2f;
			if (distance < 0f) {
				distance = 0f;
			}
		}
		return anyObstacleCoinOnTheWay;

	}

	/// <summary>
	/// True when any on-board coin other than the striker lies on the given path. No other coin is
	/// excluded, so a coin sitting at either end point counts too.
	/// </summary>
	bool IsObstacleCoinOnTheWayForBackShot (Vector3 strikingComputerCoinPos, Vector3 destinationPos, float sumOfRadius)
	{
		bool anyObstacleCoinOnTheWay = false;
		for (int i = 0; i < noOfCoins; i++) {
			CoinInfo betweenCoin = coin [i];
			if (betweenCoin.coinStatus == "onBoard") {
				if (i != strikerIndex) {
					anyObstacleCoinOnTheWay = CanCoinCollideOnItsPath (strikingComputerCoinPos, destinationPos, betweenCoin.clip.transform.position, sumOfRadius);
				}
			}
			// The result is overwritten for each tested coin, so the loop must stop at the first
			// hit for a true result to survive.
			if (anyObstacleCoinOnTheWay) {
				break;
			}
		}
		return anyObstacleCoinOnTheWay;
	}

	/// <summary>
	/// Same test as the back-shot version, except that the selected computer coin itself is not
	/// treated as an obstacle.
	/// </summary>
	bool IsObstacleCoinOnTheWay (CoinInfo selectedComputerCoin, Vector3 strikingComputerCoinPos, Vector3 destinationPos, float sumOfRadius)
	{
		bool anyObstacleCoinOnTheWay = false;
		for (int i = 0; i < noOfCoins; i++) {
			CoinInfo betweenCoin = coin [i];
			if (betweenCoin.coinStatus == "onBoard") {
				if (selectedComputerCoin.clip != betweenCoin.clip) {
					if (i != strikerIndex) {
                        anyObstacleCoinOnTheWay = CanCoinCollideOnItsPath (strikingComputerCoinPos, destinationPos, betweenCoin.clip.transform.position, sumOfRadius);
					}
				}
			}
			if (anyObstacleCoinOnTheWay) {
				break;
			}
		}
		return anyObstacleCoinOnTheWay;
	}

	/// <summary>
	/// Looks for a computer coin with a clear path to a pocket and a baseline striker x from which
	/// to hit it. It fills selectedComputerCoinPosition, preferredStrikerPosition,
	/// strikerCollisionVector3 and computerPullLength. Coins near the baseline get back shots
	/// (spots 5 and 6). If nothing works, it either hands over once to the combination-shot search
	/// or falls back to aiming straight at a coin.
	/// </summary>
	void SelectTheComputerCoinToBePocketed ()
	{
		bool isSelectComputerCoin = false;
		bool canPositionTheStriker = false;

		for (byte i = 0; i < computerCoinIndex; i++) {
			bool breakLoop = false;
			CoinInfo computerCoin = computerCoinArray [i];

			// With two computer entries left and queenCoveredBy empty, only the Queen is tried.
			if (computerCoinIndex == 2 && queenCoveredBy == string.Empty) {
				if (computerCoin.type != "Queen") {
					continue;
				}
			}
			GameObject getTheItsHole = leftTopHole;
			computerSelectedSpotToCoin = 6;
			// Default pull for a coin matching no region below. Each region overrides it, and 30
			// is added afterwards.
			if (CONTROLLER.gameModeIndex == 2) {
				computerPullLength = 50 + Random.Range (25, 30);
			} else {
				computerPullLength = 50 + Random.Range (25, 50);
			}

			// Spots 1–4 use the same band around the computer baseline as getTheItsHole. Coins
			// inside the band fall to spot 5 (x ≥ 0) or spot 6 and aim at the top pockets with a
			// longer pull. For example, spot 1 outside gameModeIndex 2 gives 70 plus 15–39, then
			// 30 more, for 115 to 154.
			if (computerCoin.clip.transform.position.x >= 0 && computerCoin.clip.transform.position.z <= (computerRightBoundary.transform.position.z - (strikerRadius + carromMenRadius))) {
				getTheItsHole = rightBottomHole;
				if (CONTROLLER.gameModeIndex == 2) {
					computerPullLength = 60 + Random.Range (15, 30);
				} else {
					computerPullLength = 70 + Random.Range (15, 40);
				}
				computerSelectedSpotToCoin = 1;
			} else if (computerCoin.clip.transform.position.x < 0 && computerCoin.clip.transform.position.z <= (computerRightBoundary.transform.position.z - (strikerRadius + carromMenRadius))) {
				getTheItsHole = leftBottomHole;
				if (CONTROLLER.gameModeIndex == 2) {
					computerPullLength = 60 + Random.Range (15, 30);
				} else {
					computerPullLength = 70 + Random.Range (15, 40);
				}
				computerSelectedSpotToCoin = 2;
			} else if (computerCoin.clip.transform.position.x >= 0 && computerCoin.clip.transform.position.z >= (computerRightBoundary.transform.position.z + (strikerRadius + carromMenRadius))) {
				getTheItsHole = rightTopHole;
				if (CONTROLLER.gameModeIndex == 2) {
					computerPullLength = 50 + Random.Range (15, 30);
				} else {
					computerPullLength = 50 + Random.Range (15, 40);
				}
				computerSelectedSpotToCoin = 3;
			} else if (computerCoin.clip.transform.position.x < 0 && computerCoin.clip.transform.position.z >= (computerRightBoundary.transform.position.z + (strikerRadius + carromMenRadius))) {
				getTheItsHole = leftTopHole;
				if (CONTROLLER.gameModeIndex == 2) {
					computerPullLength = 50 + Random.Range (15, 30);
				} else {
					computerPullLength = 50 + Random.Range (15, 40);
				}
				computerSelectedSpotToCoin = 4;
			} else if (computerCoin.clip.transform.position.x >= 0) {
				getTheItsHole = rightTopHole;
				if (CONTROLLER.gameModeIndex == 2) {
					computerPullLength = 80 + Random.Range (15, 30);
				} else {
					computerPullLength = 140 + Random.Range (0, 30);
				}
				computerSelectedSpotToCoin = 5;
			} else if (computerCoin.clip.transform.position.x < 0) {
				getTheItsHole = leftTopHole;
				if (CONTROLLER.gameModeIndex == 2) {
					computerPullLength = 80 + Random.Range (15, 30);
				} else {
					computerPullLength = 140 + Random.Range (0, 30);
				}
				computerSelectedSpotToCoin = 6;
			}

			computerPullLength = computerPullLength + 30;

			// The coin's path to its pocket must be clear of every other on-board coin. breakLoop
			// is overwritten for each coin, so the break is what keeps the first hit.
			for (byte j = 0; j < noOfCoins; j++) {
				CoinInfo betweenCoin = coin [j];
				if (betweenCoin.coinStatus == "onBoard") {
					if (computerCoin.clip != betweenCoin.clip) {
						if (j != strikerIndex) {
							breakLoop = CanCoinCollideOnItsPath (computerCoin.clip.transform.position, getTheItsHole.transform.position, betweenCoin.clip.transform.position, carromMenRadius + carromMenRadius);
						}
					}
				}
				if (breakLoop) {
					break;
				}
			}
			if (!breakLoop) {
				isSelectComputerCoin = true;
				selectedComputerCoinPosition = computerCoin.clip.transform.position;
				selectedHoleToPocketComputerCoinPosition = getTheItsHole.transform.position;
				float DistanceHoleToComputerCoin = DistanceBetweenTwoVector2s (selectedHoleToPocketComputerCoinPosition, selectedComputerCoinPosition);
				float sumOfRadius = carromMenRadius + strikerRadius;
				// Aim point: on the pocket-to-coin line, one coin-plus-striker radius past the
				// coin, where the striker's centre must be at contact.
				strikerCollisionVector3 = findApoint (getTheItsHole.transform.position, AngleBetweenTwoVectors (getTheItsHole.transform.position, selectedComputerCoinPosition), DistanceHoleToComputerCoin + sumOfRadius);


				if (computerSelectedSpotToCoin == 1 || computerSelectedSpotToCoin == 3) {
					Vector3 realSelectedCoinPos = computerCoin.clip.transform.position;

					float AngleComputerHoleToSelectedCoin = AngleBetweenTwoVectors (getTheItsHole.transform.position, realSelectedCoinPos);
					AngleComputerHoleToSelectedCoin = (AngleComputerHoleToSelectedCoin + 360f) % 360f;
					Vector3 computerCoinProjectedRight = new Vector3 (realSelectedCoinPos.x, 0f, computerRightBoundary.transform.position.z);

					// Starting x estimate. deflectionAngle is the gap between the coin-to-baseline
					// direction and the pocket-to-coin direction. t2 works out to sin·cos·dz,
					// where dz is the coin's z distance to the baseline. With a 45° deflection and
					// dz = 100, t1 ≈ 70.7 and t2 = 50, so spot 1 starts 50 units left of the coin.
					float angle = AngleBetweenTwoVectors (realSelectedCoinPos, computerCoinProjectedRight);
					angle = (angle + 360f) % 360f;
					float deflectionAngle = Mathf.Abs (angle - AngleComputerHoleToSelectedCoin);
					float t1 = Mathf.Cos (deflectionAngle * DEG2RAD) * Mathf.Abs (computerCoinProjectedRight.z - realSelectedCoinPos.z);
					float t2 = Mathf.Sin (deflectionAngle * DEG2RAD) * t1;

					if (computerSelectedSpotToCoin == 3) {
						preferredStrikerPosition.x = computerLeftBoundary.transform.position.x;
					} else {
						preferredStrikerPosition.x = realSelectedCoinPos.x - t2;
					}

					CheckForBaseLineLimits ();

					// Same stepping rules as the combination search: toward the coin when it lies
					// left of the right boundary, otherwise leftward while x is above 0.
					if (realSelectedCoinPos.x < computerRightBoundary.transform.position.x) {
						while (!(canPositionTheStriker = CanPositionTheStriker (preferredStrikerPosition, computerCoin)) && preferredStrikerPosition.x < realSelectedCoinPos.x) {
							if (preferredStrikerPosition.x >= computerLeftBoundary.transform.position.x) {
								if (preferredStrikerPosition.x < (computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius))) {
									preferredStrikerPosition.x = (computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius));
									continue;
								}
							}
							preferredStrikerPosition.x += computerScanStep;
						}
					} else {
						while (!(canPositionTheStriker = CanPositionTheStriker (preferredStrikerPosition, computerCoin)) && preferredStrikerPosition.x > 0f) {
							if (preferredStrikerPosition.x <= computerRightBoundary.transform.position.x) {
								if (preferredStrikerPosition.x > Mathf.Round (computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius))) {
									preferredStrikerPosition.x = Mathf.Round (computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius));
									continue;
								}
							}
							preferredStrikerPosition.x -= computerScanStep;
						}
					}
				} else if (computerSelectedSpotToCoin == 2 || computerSelectedSpotToCoin == 4) {
					// Mirror of spots 1 and 3. It is measured against the left boundary's z, and
					// the estimate is placed to the coin's right.
					Vector3 realSelectedCoinPos = computerCoin.clip.transform.position;

					float AngleComputerHoleToSelectedCoin = AngleBetweenTwoVectors (getTheItsHole.transform.position, realSelectedCoinPos);
					AngleComputerHoleToSelectedCoin = (AngleComputerHoleToSelectedCoin + 360f) % 360f;
					Vector3 computerCoinProjectedLeft = new Vector3 (realSelectedCoinPos.x, 0f, computerLeftBoundary.transform.position.z);

					float angle = AngleBetweenTwoVectors (realSelectedCoinPos, computerCoinProjectedLeft);
					angle = (angle + 360f) % 360f;
					float deflectionAngle = Mathf.Abs (angle - AngleComputerHoleToSelectedCoin);
					float t1 = Mathf.Cos (deflectionAngle * DEG2RAD) * Mathf.Abs (computerCoinProjectedLeft.z - realSelectedCoinPos.z);
					float t2 = Mathf.Sin (deflectionAngle * DEG2RAD) * t1;

					if (computerSelectedSpotToCoin == 4) {
						preferredStrikerPosition.x = computerRightBoundary.transform.position.x;
					} else {
						preferredStrikerPosition.x = realSelectedCoinPos.x + t2;
					}

					CheckForBaseLineLimits ();

					if (realSelectedCoinPos.x > computerLeftBoundary.transform.position.x) {
						while (!(canPositionTheStriker = CanPositionTheStriker (preferredStrikerPosition, computerCoin)) && preferredStrikerPosition.x > realSelectedCoinPos.x) {
							if (preferredStrikerPosition.x <= computerRightBoundary.transform.position.x) {
								if (preferredStrikerPosition.x > Mathf.Round (computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius))) {
									preferredStrikerPosition.x = Mathf.Round (computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius));
									continue;
								}
							}
							preferredStrikerPosition.x -= computerScanStep;
						}
					} else {
						while (!(canPositionTheStriker = CanPositionTheStriker (preferredStrikerPosition, computerCoin)) && preferredStrikerPosition.x < 0f) {
							if (preferredStrikerPosition.x >= computerLeftBoundary.transform.position.x) {
								if (preferredStrikerPosition.x < Mathf.Round (computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius))) {
									preferredStrikerPosition.x = Mathf.Round (computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius));
									continue;
								}
							}
							preferredStrikerPosition.x += computerScanStep;
						}
					}
				} else if (computerSelectedSpotToCoin == 5) {
					// Back shot for a coin inside the baseline band with x ≥ 0. The striker starts
					// left of the coin by the contact distance plus 10, then moves left until
					// CanPositionTheStrikerForBackShot accepts or the left boundary is reached.
					// Inside the margin, the position snaps onto the boundary itself rather than
					// the margin's edge.
					preferredStrikerPosition.x = selectedComputerCoinPosition.x - (carromMenRadius + strikerRadius) - 10f;

					CheckForBaseLineLimits ();

					while (!(canPositionTheStriker = CanPositionTheStrikerForBackShot (preferredStrikerPosition)) && preferredStrikerPosition.x > computerLeftBoundary.transform.position.x) {

						if (preferredStrikerPosition.x >= computerLeftBoundary.transform.position.x) {
							if (preferredStrikerPosition.x < (computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius))) {
								preferredStrikerPosition.x = computerLeftBoundary.transform.position.x;
								continue;
							}
						}
						preferredStrikerPosition.x -= computerScanStep;
					}
					// Checks the stretch between the striker and the point with the same x on the
					// user's left boundary z. Any on-board coin there ends the search for every
					// remaining coin, not just this one.
					Vector3 projectedUserLeftBoundaryPosition = new Vector3 (preferredStrikerPosition.x, 0f, userLeftBoundary.transform.position.z);
					if (IsObstacleCoinOnTheWayForBackShot (projectedUserLeftBoundaryPosition, preferredStrikerPosition, carromMenRadius + strikerRadius)) {
						isSelectComputerCoin = false;
						break;
					} else {
						// Aims at the board edge (boardRightBottom's z less one striker radius),
						// halfway in x between the striker and the coin, as a rebound shot.
						strikerCollisionVector3.x = preferredStrikerPosition.x + (selectedComputerCoinPosition.x - preferredStrikerPosition.x) / 2;
						strikerCollisionVector3.z = boardRightBottom.transform.position.z - strikerRadius;
						isSelectComputerCoin = true;
					}
				} else if (computerSelectedSpotToCoin == 6) {
					// Mirror of spot 5 for coins with x < 0: starts to the coin's right and scans
					// rightward up to the right boundary.
					preferredStrikerPosition.x = selectedComputerCoinPosition.x + (carromMenRadius + strikerRadius) + 10;

					CheckForBaseLineLimits ();

					while (!(canPositionTheStriker = CanPositionTheStrikerForBackShot (preferredStrikerPosition)) && preferredStrikerPosition.x < computerRightBoundary.transform.position.x) {

						if (preferredStrikerPosition.x <= computerRightBoundary.transform.position.x) {
							if (preferredStrikerPosition.x > (computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius))) {
								preferredStrikerPosition.x = computerRightBoundary.transform.position.x;
								continue;
							}
						}
						preferredStrikerPosition.x += computerScanStep;
					}
					Vector3 projectedUserRightBoundaryPosition = new Vector3 (preferredStrikerPosition.x, 0f, userRightBoundary.transform.position.z);
					if (IsObstacleCoinOnTheWayForBackShot (projectedUserRightBoundaryPosition, preferredStrikerPosition, carromMenRadius + strikerRadius)) {
						isSelectComputerCoin = false;
						break;
					} else {
						strikerCollisionVector3.x = selectedComputerCoinPosition.x + (preferredStrikerPosition.x - selectedComputerCoinPosition.x) / 2;
						strikerCollisionVector3.z = boardRightBottom.transform.position.z - strikerRadius;
						isSelectComputerCoin = true;
					}
				}
				// Only a found striker position ends the loop. A clear path alone is recorded but
				// may be replaced by a later coin.
				if (canPositionTheStriker) {
					break;
				}
			}
		}

		// Moves the marker to the last coin recorded. If none was recorded, the field keeps its
		// earlier value.
		SelectedCoin.transform.position = selectedComputerCoinPosition;

		// isNeedCoinToCoin is cleared before calling the combination search, which calls this
		// method again on failure. The second pass therefore cannot hand over a second time.
		if (isNeedCoinToCoin) {
			if (!canPositionTheStriker || !isSelectComputerCoin) {
				striker.transform.position = preferredStrikerPosition;
				AvoidIgnorancesOfEdgeCollision ();
				isNeedCoinToCoin = false;
				checkAnyCoinToCoinHitAvailable ();
				return;
			}
		}

		// Fallback target index is entry 1 when two entries remain, entry 0 is not the Queen and
		// the Queen is uncovered. This matches the Queen-only rule at the top of the loop.
		int index = 0;
		if (computerCoinIndex == 2) {
			if (computerCoinArray [0].type != "Queen") {
				if (queenCoveredBy == string.Empty) {
					index = 1;
				}
			}
		}

		// No coin with a clear path: aim straight at the chosen entry with a pull of 160 to 189.
		if (!isSelectComputerCoin) {
			strikerCollisionVector3 = computerCoinArray [index].clip.transform.position;
			computerPullLength = 150 + Random.Range (10, 30);
		} 

		// No baseline position was accepted. The side-search state is reset so PositionTheStriker
		// can choose a position starting from strikerInitPosition, then the shot aims straight at
		// the chosen entry.
		if (!canPositionTheStriker) {
			preferredStrikerPositioningSide = "right";
			strikerTempX = 1;
			strikerOriginX = strikerInitPosition.x;
			preferredStrikerPosition = strikerInitPosition;
			rightSideLimitReached = false;
			leftSideLimitReached = false;
			PositionTheStriker ();
            
			strikerCollisionVector3 = computerCoinArray [index].clip.transform.position;
			computerPullLength = 150 + Random.Range (10, 30);
		} 
		striker.transform.position = preferredStrikerPosition;
		AvoidIgnorancesOfEdgeCollision ();

	}
		
	/// <summary>
	/// Nudges the aim point 3 units away from the coin when its x offset (or, failing that, its z
	/// offset) from the coin is within 3 of the contact distance. With a contact distance of 30 and
	/// an x offset of 28, the gap is 2, so x moves 3 further away, giving an offset of 31. Only one
	/// axis changes per call.
	/// </summary>
	void AvoidIgnorancesOfEdgeCollision ()
	{
		float xDistance = Mathf.Abs(selectedComputerCoinPosition.x - strikerCollisionVector3.x);
		float zDistance = Mathf.Abs(selectedComputerCoinPosition.z - strikerCollisionVector3.z);
        float stRadius = carromMenRadius + strikerRadius;
		if (Mathf.Abs(stRadius - xDistance) < 3d) {
			if (selectedComputerCoinPosition.x < strikerCollisionVector3.x) {
				strikerCollisionVector3.x -= 3f;
			} else {
				strikerCollisionVector3.x += 3f;
			}
		} else if (Mathf.Abs(stRadius - zDistance) < 3d) {
			if (selectedComputerCoinPosition.z < strikerCollisionVector3.z) {
				strikerCollisionVector3.z -= 3f;
			} else {
				strikerCollisionVector3.z += 3f;
			}
		}

	}

	/// <summary>
	/// Clamps preferredStrikerPosition.x to the computer baseline and keeps it out of a
	/// two-striker-radius margin inside each end. With a left boundary at -100 and strikerRadius
	/// 10, -150 becomes -100 and -90 becomes -80. A value exactly on a boundary is left there.
	/// </summary>
	void CheckForBaseLineLimits ()
	{
		if (preferredStrikerPosition.x < computerLeftBoundary.transform.position.x) {
			preferredStrikerPosition.x = computerLeftBoundary.transform.position.x;
		} else if (preferredStrikerPosition.x > computerRightBoundary.transform.position.x) {
			preferredStrikerPosition.x = computerRightBoundary.transform.position.x;
		} else {
			if (preferredStrikerPosition.x > computerLeftBoundary.transform.position.x) {
				if (preferredStrikerPosition.x < (computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius))) {
					preferredStrikerPosition.x = computerLeftBoundary.transform.position.x + (strikerRadius + strikerRadius);
					return;
				}
			}
			if (preferredStrikerPosition.x < computerRightBoundary.transform.position.x) {
				if (preferredStrikerPosition.x > (computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius))) {
					preferredStrikerPosition.x = computerRightBoundary.transform.position.x - (strikerRadius + strikerRadius);
					return;
				}
			}
		
		}
	}

	/// <summary>
	/// Converts the planned shot into aiming state: the aim angle, the arrow and guide lines, and
	/// touchWorldPos, the simulated drag point.
	/// </summary>
	void SetComputerStrikingParameters ()
	{
		
		computerNoOfShot++;
		computerThinkingStartTime = Time.time;
		if (CONTROLLER.guideLineOn) {
			directionArrow.SetActive (true);
			BoardDeflection.SetActive (true);
			ghostBall.SetActive (true);
		}

		directionArrow.transform.position = striker.transform.position;
		Vector3 strikerCollisionVector3ToBeUsedFurther = new Vector3 (strikerCollisionVector3.x, 0f, strikerCollisionVector3.z);
		// On the computer's first shot after winning the toss, the aim point is replaced by the
		// origin.
		if (tossWonBy == "computer" && computerNoOfShot == 1) {
			strikerCollisionVector3ToBeUsedFurther = new Vector3 (0f, 0f, 0f);
		}
			
		// Offsets run from the target to the striker, so touchWorldPos lands computerPullLength
		// behind the striker, on the side away from the target. It uses the full pull length,
		// before the cap of 100 below.
		float xDistance = striker.transform.position.x - strikerCollisionVector3ToBeUsedFurther.x;
		float zDistance = striker.transform.position.z - strikerCollisionVector3ToBeUsedFurther.z;
		float d = DistanceBetweenTwoVector2s (striker.transform.position, strikerCollisionVector3ToBeUsedFurther);
		float cosValue = xDistance / d;
		float sinValue = zDistance / d;

		touchWorldPos = striker.transform.position;
		touchWorldPos += new Vector3(cosValue * computerPullLength, 0f, sinValue * computerPullLength);

		// The target-to-striker angle, turned by 180° and folded into 0–360, gives the shooting
		// direction. The arrow's y rotation is this value minus 90.
		strikerAngle = AngleBetweenTwoVectors (striker.transform.position, strikerCollisionVector3ToBeUsedFurther);
		strikerAngle = (strikerAngle + 180f) % 360f;
		strikerAngle = (strikerAngle + 360f) % 360f;

		// With a 1 in 4 chance (Range(0,4) gives 0 to 3), fake players first show an angle 10 to
		// 49 degrees off and correct it later in SettingFakePlayerAngle. Action 989 marks that
		// state, and while it is set neither branch runs.
		if (CONTROLLER.FakePlayer && Random.Range (0, 4) == 3 && action != 989) {
			fakeMoveCount = 0;
			action = 989;
			tempstrikerAngle = strikerAngle;
			strikerAngle = strikerAngle - Random.Range (10, 50);
			directionArrow.transform.eulerAngles = new Vector3 (0f, strikerAngle - 90, 0f);
			Invoke ("SettingFakePlayerAngle", Random.Range (1, 4));
		} else if (action != 989) {
			directionArrow.transform.eulerAngles = new Vector3 (0f, strikerAngle - 90, 0f);
			action = 11;
		}

		// The cap is applied after touchWorldPos is set, so only the guide lines and later readers
		// of computerPullLength see at most 100.
		if (computerPullLength > 100) {
			computerPullLength = 100;
		}

		UpdateGuideLines (computerPullLength, 0f);
	}
		
	/// <summary>
	/// In 8 of 10 calls (Range(0,10) above 1), the true angle is restored and
	/// setActionforFakePlayer runs after 2 seconds, since integer Range(2,3) only returns 2.
	/// Otherwise the arrow wobbles to 15–29 degrees past the true angle and this method runs again
	/// in 1 to 3 seconds. After more than 10 wobbles the true angle is restored regardless.
	/// </summary>
	public void SettingFakePlayerAngle ()
	{
		if (Random.Range (0, 10) > 1) {
			fakeMoveCount = 0;
			strikerAngle = tempstrikerAngle;
			directionArrow.transform.eulerAngles = new Vector3 (0f, strikerAngle - 90, 0f);
			UpdateGuideLines (computerPullLength, 0f);
			Invoke ("setActionforFakePlayer", Random.Range (2, 3));
		} else {
			action = 989;
			strikerAngle = tempstrikerAngle + Random.Range (15, 30);
			directionArrow.transform.eulerAngles = new Vector3 (0f, strikerAngle - 90, 0f);
			if (fakeMoveCount > 10) {
				fakeMoveCount = 0;
				strikerAngle = tempstrikerAngle;
				directionArrow.transform.eulerAngles = new Vector3 (0f, strikerAngle - 90, 0f);
				UpdateGuideLines (computerPullLength, 0f);
				Invoke ("setActionforFakePlayer", Random.Range (2, 3));
			} else {
				UpdateGuideLines (computerPullLength, 0f);
				Invoke ("SettingFakePlayerAngle", Random.Range (1, 4));
				fakeMoveCount++;
			}
		}
	}

	/// <summary>
	/// Ends the fake aiming by setting action 11, the value the normal path sets immediately.
	/// </summary>
	public void setActionforFakePlayer ()
	{
		action = 11;
	}

	/// <summary>
	/// Decides when the computer's shot starts. It waits 1 second after computerThinkingStartTime
	/// in mode 2, 2.5 seconds in other modes, and randomComputerThinkingTime for fake players. Then
	/// it sets strikerAction to pullTheStriker and action to 1.
	/// </summary>
	void WaitAndStrikeComputerTurn ()
	{
		var ComputerRandomThinkingTime = 0f;

		if (CONTROLLER.gameModeIndex == 2) {
			ComputerRandomThinkingTime = 1f;
		} else {
			ComputerRandomThinkingTime = 2.5f;
		}
		MultiplayerTimerBar.controlBy = strikeBy;
		// When the ad interval has run out, the ad timer restarts and this call does nothing else,
		// so the strike waits for a later call.
		if ((adIntervalStartTime + adDisplayInterval) < Time.time) {
			adIntervalStartTime = Time.time;
		} else if (((computerThinkingStartTime + ComputerRandomThinkingTime) < Time.time) && !CONTROLLER.FakePlayer) {

			ShowInstruction (false, string.Empty);
			strikerAction = "pullTheStriker";
			action = 1;
		} else if (((computerThinkingStartTime + randomComputerThinkingTime) < Time.time) && CONTROLLER.FakePlayer) {
			ShowInstruction (false, string.Empty);
			strikerAction = "pullTheStriker";
			action = 1;
		}
	}
}
