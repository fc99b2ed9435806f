/*
 * Draws the striker's aiming guides for a carrom board each time it is called, and also handles
 * pausing, on-screen instructions, coin discovery and per-match reset. The guide routine shades
 * the projections by whose shot it is, then searches the on-board coins for the nearest one the
 * striker's path would touch. If one is found it places a ghost ball at the contact point with cue
 * and target reflection lines; if not, it traces the path to the first board wall and places a
 * deflection marker there. It relies on the coin array, strikerIndex and radii that the coin
 * discovery routine fills, and on strikerAngle in degrees from 0 to 360. Pause and resume pass the
 * current action through preAction, and the reset routine marks itself done by setting action to
 * 5000.
 */
using UnityEngine;
using System.Linq;
using System.Security.Cryptography;
using DG.Tweening;

public partial class GameController : MonoBehaviour {

    /// <summary>
    /// pullPower only drives the projection's transparency; the method otherwise reads
    /// strikerAngle, the striker and coin positions, and the board corner objects.
    /// </summary>
    public void UpdateGuideLines(float pullPower, float hitPower)
	{
		ReferObj.transform.position = striker.transform.position;
        // The deflection marker's length is ten times the slider's hit power, and it may be cut to
        // a third at the end of this method.
        BoardDeflection.transform.localScale = new Vector3(SliderValuePrinter.HitpowerValue * 10, 1, 1);
        Vector3 strikerPosition = striker.transform.position;

		// 10000 is a sentinel meaning "no coin in the path"; the branch further down compares
		// against it exactly.
		float minDist = 10000;
		Vector3 hitCoin = new Vector3(0,-1,0);
		float dist;
		float penpendicularDistanceFromCoinToStrikerHead;
		float distanceTobeReduced;

		// Alpha is pullPower over 100, so a pull of 50 gives a half-transparent projection.
		projectionColor.a = pullPower / 100; 
        // In multiplayer the local player's own shot uses projectionColor and the other side's
        // uses opponentTempColor; when MY_TEAM is not USER, the mapping for strikeBy "user" is
        // reversed. Outside multiplayer and fake-player mode only the main projection is tinted.
        if(CONTROLLER.isMultiPlayer)
		{
			if(CONTROLLER.MY_TEAM == CONTROLLER.USER)
			{
				if(strikeBy == "user")
				{
					cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
					cueBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
					targetBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
				}
				else
				{
					cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = opponentTempColor;
					cueBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = opponentTempColor;
					targetBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = opponentTempColor;
				}
			}
			else
			{
				if(strikeBy == "user")
				{
					cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = opponentTempColor;
					cueBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = opponentTempColor;
					targetBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = opponentTempColor;
				}
				else
				{
					cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
					cueBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
					targetBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
				}
			}
		}
        else if(CONTROLLER.FakePlayer)
        {
            if (strikeBy == "user")
            {
                cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
                cueBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
                targetBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
            }
            else
            {
                cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = opponentTempColor;
                cueBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = opponentTempColor;
                targetBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = opponentTempColor;
            }
        }
        else
		{
			cueBallProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
		}
        
		// Setting 0 hides both guides; setting 1 shows them and puts both reflection lines back to
		// projectionColor, replacing any opponent colour set above. Any other value leaves the
		// guides unchanged.
		if(CONTROLLER.newGuideLine == 0)
		{
			guide1.enabled = false;
			guide2.enabled = false;
		}
		else if(CONTROLLER.newGuideLine == 1)
		{
			guide1.enabled = true;
			guide2.enabled = true;
			cueBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
			targetBallReflectionProjectionSkinGO.GetComponent<Renderer>().material.color = projectionColor;
		}

		// Scans every coin except the striker for the nearest point where the striker would touch
		// it along the aim line.
		for (int i = 0; i < noOfCoins; i++) 
		{
			if(i != strikerIndex)
			{
				CoinInfo coinInfo = coin[i];
				
				//get reletive angle (also convert from (-180 to 180) format to (0 to 360) format
				float tempAngle = AngleBetweenTwoVectors(strikerPosition, coinInfo.clip.transform.position) + 180;
				// Shifting by 180 and wrapping folds the result into 0 to 360, e.g. -30 becomes
				// 150 and 170 becomes 350.
				tempAngle = (tempAngle + 360) % 360;
	 
				//create angle between striker vector and the line created between striker and target coin
				float penpendicularDistanceFromTargetCoinToCueBall = Mathf.Abs(strikerAngle - tempAngle);
				// The difference is folded into 0 to 180, so strikerAngle 350 against a coin at 10
				// gives 20, not 340.
				if(penpendicularDistanceFromTargetCoinToCueBall > 180)
				{
					penpendicularDistanceFromTargetCoinToCueBall = 360 - penpendicularDistanceFromTargetCoinToCueBall;
				}
				
				dist = DistanceBetweenTwoVector2s(strikerPosition, coinInfo.clip.transform.position); 
				
				// The sine gives the coin centre's sideways offset from the aim line, and the
				// cosine gives the distance along the line to the point level with it.
				penpendicularDistanceFromCoinToStrikerHead = Mathf.Sin(penpendicularDistanceFromTargetCoinToCueBall * DEG2RAD) * dist;
				distanceTobeReduced = Mathf.Cos(penpendicularDistanceFromTargetCoinToCueBall * DEG2RAD) * dist;
				
								
				// A coin counts only when it lies ahead of the striker (under 90 degrees) and the
				// line passes closer to it than the two radii combined, so the two would touch.
				if(penpendicularDistanceFromTargetCoinToCueBall < 90 && penpendicularDistanceFromCoinToStrikerHead - sumOfCarromMenAndStrikerRadius < 0)
				{
					//reduce distance
					if(coinInfo.coinStatus == "onBoard")
					{
						// h is how far to back off along the line so that the centres are exactly
						// one combined radius apart. For a combined radius of 5, an offset of 3
						// and an along-line distance of 20, h is 4 and contact is at 16.
						float h = Mathf.Sqrt((sumOfCarromMenAndStrikerRadius * sumOfCarromMenAndStrikerRadius) - (penpendicularDistanceFromCoinToStrikerHead * penpendicularDistanceFromCoinToStrikerHead));
						distanceTobeReduced -= h + 0;
						//change the position
						bool collisionWithBoard = false;
						Vector3 tempPos = new Vector3();
						// The aim direction is strikerAngle minus 90, with z subtracted; only x
						// and z are filled in because the test below ignores y.
						tempPos.x = strikerPosition.x + (Mathf.Cos((strikerAngle - 90) * DEG2RAD) * distanceTobeReduced);
						tempPos.z = strikerPosition.z - (Mathf.Sin((strikerAngle - 90) * DEG2RAD) * distanceTobeReduced);
						// A contact point closer than one striker radius to any board edge is
						// treated as blocked by the frame and is not used.
						if (
							tempPos.x >= boardRightTop.transform.position.x - strikerRadius * 1 - 0 ||
							tempPos.x <= boardLeftTop.transform.position.x + strikerRadius * 1 + 0 ||
							tempPos.z >= boardRightTop.transform.position.z - strikerRadius * 1 - 0 || 
							tempPos.z <= boardRightBottom.transform.position.z + strikerRadius * 1 + 0)
						{
							collisionWithBoard = true;
						}
						
						// Keeps the nearest valid contact, so when coins are lined up the ghost
						// ball sits at the first one the striker would hit.
						if(distanceTobeReduced < minDist && !collisionWithBoard)
						{
							minDist = distanceTobeReduced;
							hitCoin = coinInfo.clip.transform.position;
						}
					}
				}
			}
		}

		
		// The cue projection's height is set to -2.75 on every call, whichever branch follows.
		Vector3 tempPosition = cueBallProjection.transform.position;
		tempPosition.y = -2.75f;
		cueBallProjection.transform.position = tempPosition;
		
		
		// A coin was found: the wall marker is hidden and the ghost ball goes to the contact point
		// at y 0.
		if(minDist != 10000)
		{
			BoardDeflection.SetActive(false);
			Vector3 tPos;
			tPos.x = strikerPosition.x + (Mathf.Cos((strikerAngle - 90) * DEG2RAD) * minDist);
			tPos.z = strikerPosition.z - (Mathf.Sin((strikerAngle - 90) * DEG2RAD) * minDist);
			tPos.y = 0;
			
			ghostBall.transform.position = tPos;
			// The cue line's x scale is the contact distance divided by 28.5.
			cueBallProjection.transform.localScale = new Vector3(minDist / 28.5f,1,1);
			
			targetBallReflectionProjection.transform.position = hitCoin;
			
			// The target line is turned 90 degrees from the ghost-to-coin direction.
			targetBallReflectionProjection.transform.eulerAngles  = new Vector3(0, (90 + AngleBetweenTwoVectors(tPos, hitCoin)), 0);
			targetBallReflectionProjection.transform.localScale = new Vector3(3, 1, 1);
			
			// ang is the angle between the aim and the target line, wrapped to 0 to 360. Above 180
			// it is mirrored and scaleDivideFactor switches from 180 to 0, which flips the side
			// the cue reflection points to. For example, ang 300 gives sAng 60, a scale of 3 and a
			// factor of 0.
			float ang = strikerAngle - targetBallReflectionProjection.transform.eulerAngles.y - 90;
			ang = (ang + 360) % 360;   //converting this angle into 0 - 360 format
			float sAng = ang; float scaleDivideFactor = 180;
			if(ang > 180){scaleDivideFactor = 0; sAng = 360 - ang;}
			sAng = 5 * (sAng/100);
			
			// Both reflection lines are moved to the ghost ball at y -1.5; this replaces the
			// target line's position set at the coin, so both lines start from the contact point.
			cueBallReflectionProjection.transform.position = new Vector3(ghostBall.transform.position.x,  -1.5f, ghostBall.transform.position.z);
            targetBallReflectionProjection.transform.position = new Vector3(ghostBall.transform.position.x, -1.5f, ghostBall.transform.position.z);
            cueBallReflectionProjection.transform.eulerAngles = new Vector3(0, (scaleDivideFactor + AngleBetweenTwoVectors(tPos, hitCoin)), 0);
			cueBallReflectionProjection.transform.localScale = new Vector3(sAng, 1, 1);
		}
		else
		{
			// No coin is in the path, so both reflection lines are moved out to (5000, 0, 5000)
			// and only the wall trace below is shown.
			targetBallReflectionProjection.transform.position = new Vector3(5000, 0, 5000);
			cueBallReflectionProjection.transform.position = new Vector3(5000, 0, 5000);


			// Each quadrant first assumes the path reaches a side wall: dFB is the gap to that
			// wall less one striker radius, dAB is the path length and dHS is the sideways travel.
			// If that travel would cross the top or bottom wall, the trace is redone against that
			// wall. At 60 degrees, a cut of 30 and a gap of 10 give dAB 11.55 and dHS 5.77.
			if(strikerAngle >= 000 && strikerAngle <= 090)
			{
				//Hitting right top wall
				float cutAngle = Mathf.Abs(0 + 90 - strikerAngle);
				float dFB = Mathf.Abs(boardRightTop.transform.position.x - strikerPosition.x) - strikerRadius * 1;
				
				float dAB = dFB / Mathf.Cos(cutAngle * DEG2RAD);
				float dHS = Mathf.Sin(cutAngle * DEG2RAD) * dAB;
				// At exactly 0 degrees the first cosine is zero, so dHS is unbounded; this test
				// then passes and the top-wall trace with a cut of 0 is used.
				if(strikerPosition.z + dHS > boardRightTop.transform.position.z - strikerRadius * 1)
				{
					cutAngle = Mathf.Abs(0-strikerAngle);
					dFB = Mathf.Abs(boardRightTop.transform.position.z - strikerPosition.z) - strikerRadius * 1;
					
					dAB = dFB / Mathf.Cos(cutAngle * DEG2RAD);
					dHS = Mathf.Sin(cutAngle * DEG2RAD) * dAB;
					
					ghostBall.transform.position = new Vector3(strikerPosition.x + dHS, 0, strikerPosition.z + dFB);
					cueBallProjection.transform.localScale = new Vector3(dAB / 28.5f, 1, 1);
					BoardDeflection.transform.position = ghostBall.transform.position;
					// The marker sits where the path meets the wall, and its yaw is derived from
					// the cue projection's yaw so that it points along the rebound.
					BoardDeflection.transform.eulerAngles = new Vector3(0, 360 - (cueBallProjection.transform.eulerAngles.y), 0);
				}
				else
				{
					ghostBall.transform.position = new Vector3(strikerPosition.x + dFB, 0, strikerPosition.z + dHS);
					cueBallProjection.transform.localScale = new Vector3(dAB / 28.5f, 1, 1);
					BoardDeflection.transform.position = ghostBall.transform.position;
					BoardDeflection.transform.eulerAngles = new Vector3(0, 0 - 180 - (cueBallProjection.transform.eulerAngles.y), 0);
				}
			}
			else if(strikerAngle >= 090 && strikerAngle <= 180)
			{
				//Hitting right bottom wall
				float cutAngle = Mathf.Abs(0 + 90 - strikerAngle);
				// The right-bottom case mirrors the first one with z decreasing; the fallback is
				// tested against the bottom wall.
				float dFB = Mathf.Abs(boardRightBottom.transform.position.x - strikerPosition.x) - strikerRadius * 1;
				
				float dAB = dFB / Mathf.Cos(cutAngle * DEG2RAD);
				float dHS = Mathf.Sin(cutAngle * DEG2RAD) * dAB;
				if(strikerPosition.z - dHS < boardRightBottom.transform.position.z + strikerRadius * 1)
				{
					cutAngle = Mathf.Abs(0 + 180 - strikerAngle);
					dFB = Mathf.Abs(boardRightBottom.transform.position.z - strikerPosition.z) - strikerRadius * 1;
					
					dAB = dFB / Mathf.Cos(cutAngle * DEG2RAD);
					dHS = Mathf.Sin(cutAngle * DEG2RAD) * dAB;
					
					ghostBall.transform.position = new Vector3(strikerPosition.x + dHS, 0, strikerPosition.z - dFB);
					cueBallProjection.transform.localScale = new Vector3(dAB / 28.5f, 1, 1);
					BoardDeflection.transform.position = ghostBall.transform.position;
					BoardDeflection.transform.eulerAngles = new Vector3(0, -360 - (cueBallProjection.transform.eulerAngles.y), 0);
				}
				else
				{
					ghostBall.transform.position = new Vector3(strikerPosition.x + dFB, 0, strikerPosition.z - dHS);
					cueBallProjection.transform.localScale = new Vector3(dAB / 28.5f, 1, 1);
					BoardDeflection.transform.position = ghostBall.transform.position;
					BoardDeflection.transform.eulerAngles = new Vector3(0, -180  - (cueBallProjection.transform.eulerAngles.y), 0);
				}
			}
			else if(strikerAngle >= 180 && strikerAngle <= 270)
			{
				//Hitting left bottom wall
				float cutAngle = Mathf.Abs(0 + 270 - strikerAngle);
				// The left-bottom case uses negative x and z offsets from the striker.
				float dFB = Mathf.Abs(boardLeftBottom.transform.position.x - strikerPosition.x) - strikerRadius * 1;
				
				float dAB = dFB / Mathf.Cos(cutAngle * DEG2RAD);
				float dHS = Mathf.Sin(cutAngle * DEG2RAD) * dAB;
				if(strikerPosition.z - dHS < boardLeftBottom.transform.position.z + strikerRadius * 1)
				{
					cutAngle = Mathf.Abs(0 + 180 - strikerAngle);
					dFB = Mathf.Abs(boardLeftBottom.transform.position.z - strikerPosition.z) - strikerRadius * 1;
					
					dAB = dFB / Mathf.Cos(cutAngle * DEG2RAD);
					dHS = Mathf.Sin(cutAngle * DEG2RAD) * dAB;
					
					ghostBall.transform.position = new Vector3(strikerPosition.x - dHS, 0, strikerPosition.z - dFB);
					cueBallProjection.transform.localScale = new Vector3(dAB / 28.5f, 1, 1);
					BoardDeflection.transform.position = ghostBall.transform.position;
					BoardDeflection.transform.eulerAngles = new Vector3(0, -360 - (cueBallProjection.transform.eulerAngles.y), 0);
				}
				else
				{
					ghostBall.transform.position = new Vector3(strikerPosition.x - dFB, 0, strikerPosition.z - dHS);
					cueBallProjection.transform.localScale = new Vector3(dAB / 28.5f, 1, 1);
					BoardDeflection.transform.position = ghostBall.transform.position;
					BoardDeflection.transform.eulerAngles = new Vector3(0, 180  - (cueBallProjection.transform.eulerAngles.y), 0);
				}
			}
			else if(strikerAngle >= 270 && strikerAngle <= 360)
			{
				//Hitting left top wall
				float cutAngle = Mathf.Abs(270 - strikerAngle);
				// The left-top case subtracts x and adds z, and falls back to the top wall when
				// the sideways travel overshoots.
				float dFB = Mathf.Abs(boardLeftTop.transform.position.x - strikerPosition.x) - strikerRadius * 1;
				
				float dAB = dFB / Mathf.Cos(cutAngle * DEG2RAD);
				float dHS = Mathf.Sin(cutAngle * DEG2RAD) * dAB;
				if(strikerPosition.z + dHS > boardLeftTop.transform.position.z - strikerRadius * 1)
				{
					cutAngle = Mathf.Abs(0 + 360 - strikerAngle);
					dFB = Mathf.Abs(boardLeftTop.transform.position.z - strikerPosition.z) - strikerRadius * 1;
					
					dAB = dFB / Mathf.Cos(cutAngle * DEG2RAD);
					dHS = Mathf.Sin(cutAngle * DEG2RAD) * dAB;
					
					ghostBall.transform.position = new Vector3(strikerPosition.x - dHS, 0, strikerPosition.z + dFB);
					cueBallProjection.transform.localScale = new Vector3(dAB / 28.5f, 1, 1);
					BoardDeflection.transform.position = ghostBall.transform.position;
					BoardDeflection.transform.eulerAngles = new Vector3(0, 360 - (cueBallProjection.transform.eulerAngles.y), 0);
				}
				else
				{
					ghostBall.transform.position = new Vector3(strikerPosition.x - dFB, 0, strikerPosition.z + dHS);
					cueBallProjection.transform.localScale = new Vector3(dAB / 28.5f, 1, 1);
					BoardDeflection.transform.position = ghostBall.transform.position;
					BoardDeflection.transform.eulerAngles = new Vector3(0, 0 + 180 - (cueBallProjection.transform.eulerAngles.y), 0);
				}
			}
		}
		
		// When a line's reference object lies outside the rectangle spanned by boardLeftBottom and
		// boardRightTop, that line is shortened: the cue and target lines are halved and the wall
		// marker is cut to a third.
		if(cueBallRef.transform.position.x <= boardLeftBottom.transform.position.x || cueBallRef.transform.position.x >= boardRightTop.transform.position.x || cueBallRef.transform.position.z >= boardRightTop.transform.position.z || cueBallRef.transform.position.z <= boardLeftBottom.transform.position.z)
		{
			cueBallReflectionProjection.transform.localScale = new Vector3(cueBallReflectionProjection.transform.localScale.x/2, 1, 1);		
		}
		
		if(targetBallRef.transform.position.x <= boardLeftBottom.transform.position.x || targetBallRef.transform.position.x >= boardRightTop.transform.position.x || targetBallRef.transform.position.z >= boardRightTop.transform.position.z || targetBallRef.transform.position.z <= boardLeftBottom.transform.position.z)
		{
			targetBallReflectionProjection.transform.localScale = new Vector3(targetBallReflectionProjection.transform.localScale.x/2, 1, 1);
		}
		
		if(boardDeflectionRef.transform.position.x <= boardLeftBottom.transform.position.x || boardDeflectionRef.transform.position.x >= boardRightTop.transform.position.x || boardDeflectionRef.transform.position.z >= boardRightTop.transform.position.z || boardDeflectionRef.transform.position.z <= boardLeftBottom.transform.position.z)
		{
			BoardDeflection.transform.localScale = new Vector3(BoardDeflection.transform.localScale.x/3, 1, 1);
		}
	}


    /// <summary>
    /// The action is saved only if it is not already -1, so a second pause call cannot overwrite
    /// preAction with -1. Time scale is zeroed either way.
    /// </summary>
    public void _PauseTheGame()
	{
        if (action != -1)
        {
			firstHit = false;
			preAction = action;
            action = -1;
			CONTROLLER.isInGame = false;
			CONTROLLER.isPaused = true;
			Time.timeScale = 0;
		}
		Time.timeScale = 0;
	}

	/// <summary>
	/// Restores the saved action and unfreezes time; the game-screen buttons are restored only when
	/// the pause panel was opened by a double click.
	/// </summary>
	public void _ResumeTheGame()
	{
        if (MainMenuUI.instance.pauseDoubleClick && MainMenuUI.instance.ispauseopen)
        {
            MainMenuUI.instance.actionsToGameScreenButtons();
        }
        Time.timeScale = 1;
        action = preAction;

        // Resuming also clears winner and marks the game as active again.
        winner = string.Empty;
        CONTROLLER.isInGame = true;
		CONTROLLER.isPaused = false;
    }

    void HideProgrammingRefs()
	{
		programmingReferences.SetActive(false);
	}

    #region[Instructions]
    /// <summary>
    /// Shows an upper-cased message only when show is true, the text is non-empty and no tutorial
    /// text is showing. The message is hidden after 3 seconds.
    /// </summary>
    void ShowInstruction(bool show, string showText)
	{
		if(show && showText != string.Empty && !MainMenuUI.instance.TutTxtHolder.activeSelf)
		{
            ins.SetActive(true);
            InsTxt.text = showText.ToUpper();
            // Invoke looks the method up by its name string, so renaming HideIns stops the message
            // from hiding; each call schedules its own hide.
            Invoke("HideIns", 3);
        }
	}

    void HideIns()
    {
        ins.SetActive(false);
    }

	/// <summary>
	/// Picks a message from one material by shifting its vertical texture offset for each known
	/// key. Nothing moves in TrickShot mode, and hiding moves the object out to z 3000.
	/// </summary>
	void ShowInstructiond(bool show, string showText)
	{
		if(CONTROLLER.isMultiPlayer && CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER)
		{
			// In multiplayer, when the local side is COMPUTER, the panel is tilted to -75 on x.
			instructions.transform.eulerAngles = new Vector3(-75,0,0);
		}
		if(CONTROLLER.gameMode != "TrickShot")
		{
			if(!show)
			{
				instructions.transform.position = new Vector3(0, 54, 3000);
			}
			else if(show)
			{
				instructions.transform.position = new Vector3(0, 54, 84) * CONTROLLER.MinScaleRatio;
				// A key that is not listed, or "MobileTurn" in fake-player mode, keeps the
				// previous offset but is still recorded in lastShownInstruction.
				if(showText=="YourTurn")
				{
					instructions.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0.719f);
				}
				else if(showText=="YouWonTheToss")
				{
					instructions.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0.58f);
				}
                else if (showText == "MobileTurn" && !CONTROLLER.FakePlayer)
                {
					instructions.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0.86f);
				}
				else if(showText=="MobileWonTheToss")
				{
					instructions.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0.44f);
				}
				else if(showText=="CoverTheQueen")
				{
					instructions.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0.28f);
				}
				else if(showText=="Wait")
				{
					// "Wait" does not replace a foul message that is still showing.
					if(lastShownInstruction != "Foul")
					{
						instructions.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0.15f);
					}
				}
				else if(showText=="Foul")
				{
					instructions.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0.02f);
				}
				lastShownInstruction = showText;
			}
		}
	}
	#endregion
	
	#region[CarromBoardCalculation]
	/// <summary>
	/// Collects every descendant named exactly Black, White, Queen or Striker, in
	/// GetComponentsInChildren order, and gives each the next index in coinArray, coin and
	/// savedCoinPosition. Those arrays must be long enough for all of them; if the holder is null,
	/// nothing is filled.
	/// </summary>
	void GetCarromCoins()
	{
		int j = 0;
		if(carromGameHolder != null)
		{
			// The transforms are gathered before any reparenting, so moving coins under
			// coinsHolder inside the loop does not change which ones are visited.
			Transform[] allCarromComps = carromGameHolder.GetComponentsInChildren<Transform>();
			foreach(Transform tff in allCarromComps)
			{								
				if(tff.name == "Black" || tff.name == "White" || tff.name == "Queen" || tff.name == "Striker")
				{
					coinArray[j]=tff.gameObject;
					coin[j] = new CoinInfo();
					coin[j].clip =tff.gameObject;
                    // In FreeStyle, and in Timer with a fake player, black coins are given type
                    // "White", so every ordinary coin counts as the same kind.
                    if (CONTROLLER.gameMode=="FreeStyle" || (CONTROLLER.gameMode=="Timer" && CONTROLLER.FakePlayer)) {
                        if (tff.name.Contains("Queen") || tff.name.Contains("Striker"))
                            coin[j].type = tff.name;
                        else
                            coin[j].type = "White";
                    } else {
                        coin[j].type = tff.name;
                    }
					coin[j].CoinNo = j;
					// CoinType is only appended to here, so calling this again adds a second set
					// of entries.
					CoinType.Add(coin[j].type);
					// p0 and p1 both start at the coin's board-plane position, with z stored as
					// the Vector2's y.
					coin[j].p0 = new Vector2(tff.position.x ,  tff.position.z);
					coin[j].p1 = new Vector2(tff.position.x ,  tff.position.z);
					// The saved start position is scaled by MinScaleRatio, unlike p0 and p1.
					savedCoinPosition[j] = (tff.position * CONTROLLER.MinScaleRatio);
					coin[j].coinStatus = "onBoard";
                    
					if(tff.name == "Queen")
					{
						queenIndex = j;
					}
					// Records the striker's index, which the guide loop skips, and gives it
					// strikerRadius; every other coin gets carromMenRadius and is reparented under
					// coinsHolder.
					if(tff.name == "Striker")
					{
						coin[j].r = strikerRadius;
						strikerIndex = j;
					}
					else
					{
						coin[j].r = carromMenRadius;
						tff.parent = coinsHolder.transform;
					}
					UpdateVector(coin[j], 0);
					j++;
				}
			}
		}
	}
	#endregion

	public void InitialstartTutorialmain()
	{
		// The opening tutorial runs only in offline, non-challenge play outside the Trickshot,
		// Timer and Tournament modes.
		if(!CONTROLLER.isCAF && !CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && CONTROLLER.gameMode != "Trickshot" &&CONTROLLER.gameMode != "Timer" && CONTROLLER.gameMode != "Tournament")
		{
			MainMenuUI.instance.TutScene.SetActive(true);
			MainMenuUI.instance.InitialstartTutorial();
		}
	}
	public void InitialstartTutorialmainComp()
	{
		// Has the same conditions without the isCAF check, and forFirstStrikeUser limits it to one
		// run.
		if(!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && CONTROLLER.gameMode != "Trickshot" &&CONTROLLER.gameMode != "Timer" && CONTROLLER.gameMode != "Tournament" && !forFirstStrikeUser)
		{
			MainMenuUI.instance.TutScene.SetActive(true);
			MainMenuUI.instance.TutorialScene = 1;
			MainMenuUI.instance.startTutorial(1);
			forFirstStrikeUser = true;
		}
	}

	/// <summary>
	/// action 5000 marks the match as already set up: the reset block ends by setting it, so a
	/// second call skips the reset and only hides the chat panel.
	/// </summary>
	public void Init()
	{
		if(action != 5000)
		{
            CONTROLLER.pageStatus = "INGAME";
			
            winner = string.Empty;
			winnerScore = 0;
			strikerAction = "waitForActivatingStriker";
			
			noOfPocketedWhiteCoins = 0;      
			noOfPocketedBlackCoins = 0;
            noOfPocketedWhiteCoinsnew = 0;
            noOfPocketedBlackCoinsnew = 0;
            FreestyleUserPts = 0;
			FreestyleAIPts = 0;

            noOfPocketedFreeStyleCoinsByUser = 0;
            noOfPocketedFreeStyleCoinsByAI = 0;
            
			CONTROLLER.noOfPocketedMyCoins = 0;  
			CONTROLLER.noOfPocketedOppCoins = 0;
			CONTROLLER.redCoinPocket = "2";
			queenCoveredBy = string.Empty;
			
			queenCoveringShot = false;
			computerNoOfShot = 0;

			tossWonBy = "user";

			forwardRotation = true;
			computerRotationVal=0;
			
			// The striker scan references are switched before the striker is moved back to its
			// start position.
			ChangeStrikerScanReferences();
			
			striker.transform.position = strikerInitPosition;
			
			adIntervalStartTime = Time.time;

			// The stat strings are cleared only when the result screen is not showing, so values
			// still displayed there are kept.
			if(!MainMenuUI.instance.obj_Result.activeSelf)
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
			
			// The shot handshake fields are reset only in multiplayer.
			if(CONTROLLER.isMultiPlayer)
			{
				firsthitPower = false;
				ackFirstShot = false;
				tempNoCoin = -1;
			}
			
			lefthole=false;
			righthole=false;
			bottomhole=false;
			tophole=false;
            action = 5000;
			shotNumber = 0;
			ackNumber = 0;
		}
		hideTheChatPanel();
		isResetChat = true;
	}
}
