/*
 * Resolves a moving coin's contact with the board's four edges and its four pockets, and plays a
 * hop-and-spin animation on one chosen coin. HoldVector clamps the coin inside the rectangle
 * between boardLeftBottom and boardRightTop and reflects its velocity. In single-player trick
 * shots it also builds and tracks direction-arrow and ghost-striker objects. HoldVector and
 * CheckHolesVector pick a coin to animate by setting animObj, cointoSpin, animval and
 * isSoundPlayed, and playCoinAnim then advances heightval, spinval and xspinval on each call.
 * MakeVector turns a coin's velocity into its length, unit direction and the two perpendiculars.
 */
using UnityEngine;
using DG.Tweening;
public partial class GameController : MonoBehaviour {
	
		public void playCoinAnim()
		{
			// Set before anything else so the side-wall checks in HoldVector, which require
			// !isCoinSpinning, cannot pick another coin while this one is animating.
			isCoinSpinning=true;
	        	// Both the previous and current positions are pinned to the animated object's
	        	// spot, so the coin's per-step displacement (p0 - p1) reads as zero.
	        	coin[cointoSpin].p0 = new Vector2(animObj.transform.position.x, animObj.transform.position.z);
			coin[cointoSpin].p1 = new Vector2(animObj.transform.position.x, animObj.transform.position.z);
		
			coin[cointoSpin].clip.transform.position = new Vector3(animObj.transform.position.x, heightval, animObj.transform.position.z);
			// Rising phase: while the coin still has x velocity, it is held at height 11 and
			// turned 22 degrees per call. The yaw wraps to 0 instead of keeping the remainder: 352
			// + 22 = 374 becomes 0.
			if (spinanim == true && coin[cointoSpin].vx != 0)
			{
				heightval = 11;
				spinval += 22;
				if (spinval >= 360)
				{
					spinval = 0;
				}
			}
			else if (coin[cointoSpin].vx == 0)
			{
				// Landing phase, which starts once vx is exactly zero. isSoundPlayed makes the
				// sound play only on the first call of this phase.
				if (!isSoundPlayed)
				{
					isSoundPlayed = true;
					SoundController.instance.PlaySound(1);
				}
				// The coin drops 0.3 per call, so falling from 11 to the floor of 1 takes 34 calls
				// (10 / 0.3 ≈ 33.3).
				heightval -= 0.3f;
				xspinval -= 22;
				if (xspinval <= -90)
				{
					xspinval = -90;
				}
				// On reaching height 1 the spin ends: spinanim is cleared and animval is set to 1
				// for whatever reads it next.
				if (heightval <= 1)
				{
					heightval = 1;
					spinanim = false;
					animval = 1;
				}
				spinval += 22;
				if (spinval >= 360)
				{
					spinval = 0;
				}
			}
			
			// The pitch is clamped at -90 and the yaw keeps cycling, so the landed coin ends up
			// tilted flat.
			animObj.transform.eulerAngles = new Vector3(xspinval, spinval, 0);
		}
		/// <summary>
		/// Has an empty body, so every call to it from the wall and pocket checks does nothing.
		/// </summary>
		public void Cinematics()
		{
			
		}

		public void CinematicsOFF()
		{
			
		}

		/// <summary>
		/// Keeps a coin inside the board rectangle. On each axis a position past the edge (less the
		/// radius) is pulled back and the velocity sign is forced to point inward. Using Mathf.Abs
		/// instead of negation keeps a coin that is already moving away from being flipped back
		/// into the edge. The x and y checks are independent, so a corner hit corrects both axes in
		/// one call.
		/// </summary>
		void HoldVector(CoinInfo v)
	{
		// Single-player trick shot, before the striker's first wall contact. An arrow from
		// trickPos points at the striker. Example angle: -30 gives 330 after the wrap, then 60
		// after the 270 offset.
		if (boardAction == "coinMovement" && CONTROLLER.gameMode == "TrickShot"&&v.type=="Striker"&& !TrickShotCoinDeflected &&  !CONTROLLER.isMultiPlayer){
			float angle = AngleBetweenTwoVectors(trickPos, striker.transform.position);						
	        angle = (angle + 360) % 360;
			angle -= 270;
			float dist = DistanceBetweenTwoVector2s(trickPos, striker.transform.position);

			// first gates one-time setup for the shot. It credits the shooter's counter, advances
			// TrickShotNO and destroys the previous shot's group, which is found by its "Parent"
			// name.
			if(!first){
				if(MainMenuUI.instance.isFrommpassandPlay){
				if(strikeByForPassandPlay=="user")TrickShotPassPlayUser++;
				else TrickShotPassPlayUser2++;

				}
				else{
					if(!CONTROLLER.isMultiPlayer){
						if(strikeBy=="user")TrickShotPassPlayUser++;
				else TrickShotPassPlayUser2++;
					}
				}
				TrickShotNO++;
				if(TrickShotNO>0){
				GameObject destr = GameObject.Find((TrickShotNO-1)+"Parent");
				Destroy(destr);
				isTrackingGhostStrikerAppeared=false;
				}
				first =true;
				noOfItems ++;
				var couplingC2 = Resources.Load("Prefabs/DirectionArrow") as GameObject;
				couplingObj2 = (GameObject)Instantiate(couplingC2);
				 // The arrow's "Line" child is renamed at once with the noOfItems prefix, so later
				 // Find("Line") calls return only a newly spawned arrow's child.
				 refPointC2 = GameObject.Find("Line");
				refPointC2.name = noOfItems + "Line";
				couplingObj2.name = noOfItems + "Arrow";	
				// An empty parent named after the shot number holds this shot's arrows and ghost,
				// so the next shot can destroy them in one call.
				Parentobj  = new GameObject();
				Parentobj.name =TrickShotNO + "Parent";	
				couplingObj2.transform.parent = Parentobj .transform;
			}

			// The arrow and line are found again by their prefixed names on every call, then
			// moved, rotated and stretched along x in proportion to the striker's distance.
			if (couplingObj2 != null){
				couplingObj2 =  GameObject.Find(noOfItems + "Arrow");
				refPointC2 = GameObject.Find(noOfItems + "Line");

				couplingObj2.transform.position = trickPos;
				couplingObj2.transform.eulerAngles = new Vector3(0, angle, 0);
				refPointC2.transform.localScale = new Vector3(dist / 27.0f, 1, 1);
			}
		}
		else if (boardAction == "coinMovement" && CONTROLLER.gameMode == "TrickShot"&&v.type=="Striker"&& !TrickShotCoinDeflected&& CONTROLLER.isMultiPlayer&&!first){
			if(MainMenuUI.instance.isFrommpassandPlay){
				if(strikeByForPassandPlay=="user")TrickShotPassPlayUser++;
				else TrickShotPassPlayUser2++;

			}
			else{
				if(!CONTROLLER.isMultiPlayer){
					if(strikeBy=="user")TrickShotPassPlayUser2++;
				else TrickShotPassPlayUser++;		
				}
				else if(CONTROLLER.isMultiPlayer){
					
					if(strikeBy=="user")TrickShotPassPlayUser++;
				else TrickShotPassPlayUser2++;	
				}
						
			}
			if(strikeBy=="user")	TrickShotUserNO++;
			else TrickShotAINO++;
			first =true;
		}
		// Right edge.
		if (v.p1.x > boardRightTop.transform.position.x-v.r) {
			if(!CONTROLLER.isMultiPlayer){
			// Single-player, outside trick shots: a non-striker coin that hits this wall with vx
			// strictly between 10 and 20 is queued for playCoinAnim.
			if(v.vx > 10 && v.vx < 20 && v.type != "Striker" && !isCoinSpinning && CONTROLLER.gameMode != "TrickShot"){
				animObj = v.clip;
				Cinematics();
				animval = 0;
				cointoSpin = v.CoinNo;
				isSoundPlayed = false;
			}
			}
			v.p1.x = boardRightTop.transform.position.x-v.r;
			v.vx = -Mathf.Abs(v.vx);
			CheckAndPlayBoardCollisionSound(v);
			// Runs only on the striker's first wall contact in a single-player trick shot. A
			// second arrow and a ghost striker are spawned at the contact point under Parentobj.
			// Setting TrickShotCoinDeflected ends the tracking branch above, and the spawn cannot
			// repeat.
			if(CONTROLLER.gameMode == "TrickShot"&&v.type=="Striker"&& !TrickShotCoinDeflected&& !CONTROLLER.isMultiPlayer && !isTrackingGhostStrikerAppeared){
				trickPos = new Vector3(v.p1.x, 0, v.p1.y);
				noOfItems ++;
				var coupling = Resources.Load("Prefabs/DirectionArrow") as GameObject;
				couplingObj2 = (GameObject)Instantiate(coupling);
				refPointC2 = GameObject.Find("Line");
				refPointC2.name = noOfItems + "Line"; 
				couplingObj2.name = noOfItems + "Arrow";
				var GhostCoin = Resources.Load("Prefabs/GhostBallForTrick") as GameObject;
				var GhostCoinObj = (GameObject)Instantiate(GhostCoin);
				var Placeholder = GameObject.Find("PlaceForBall");
				Placeholder.name = noOfItems + "PlaceForBall"; 
				GhostCoinObj.transform.position = trickPos;
				couplingObj2.transform.parent = Parentobj .transform;
				GhostCoinObj.transform.parent = Parentobj .transform;

				isTrackingGhostStrikerAppeared = true;
				TrickShotCoinDeflected = true;
			}
			// Every wall contact by the queen or striker in a trick shot adds one to NoOfHits,
			// including contacts after the first.
			if (CONTROLLER.gameMode == "TrickShot") {
				if(v.type=="Queen"||v.type=="Striker")
            TrickShotScript.NoOfHits += 1;																				
        	}
		}
		else if (v.p1.x < boardLeftBottom.transform.position.x+v.r) {
			if (!CONTROLLER.isMultiPlayer) {
					// Mirror of the right-wall trigger, with vx strictly between -20 and -10.
					if (v.vx < -10 && v.vx > -20 && v.type != "Striker" && !isCoinSpinning && CONTROLLER.gameMode != "TrickShot") {
						animObj = v.clip;
						Cinematics();
						animval = 0;
						cointoSpin = v.CoinNo;
						isSoundPlayed = false;
					}
					}
			v.p1.x = boardLeftBottom.transform.position.x+v.r;
			v.vx = Mathf.Abs(v.vx);
			CheckAndPlayBoardCollisionSound(v);
			if(CONTROLLER.gameMode == "TrickShot"&&v.type=="Striker"&& !TrickShotCoinDeflected&& !CONTROLLER.isMultiPlayer && !isTrackingGhostStrikerAppeared ){
				trickPos = new Vector3(v.p1.x, 0, v.p1.y);
				noOfItems ++;
				var coupling = Resources.Load("Prefabs/DirectionArrow") as GameObject;
				couplingObj2 = (GameObject)Instantiate(coupling);
				refPointC2 = GameObject.Find("Line");
				refPointC2.name = noOfItems + "Line"; 
				couplingObj2.name = noOfItems + "Arrow";
				var GhostCoin = Resources.Load("Prefabs/GhostBallForTrick") as GameObject;
				var GhostCoinObj = (GameObject)Instantiate(GhostCoin);
				GhostCoinObj.transform.position = trickPos;
				var Placeholder = GameObject.Find("PlaceForBall");
				Placeholder.name = noOfItems + "PlaceForBall"; 
				couplingObj2.transform.parent = Parentobj .transform;
				GhostCoinObj.transform.parent = Parentobj .transform;

				isTrackingGhostStrikerAppeared = true;
				TrickShotCoinDeflected = true;
			}
			if (CONTROLLER.gameMode == "TrickShot") {
				if(v.type=="Queen"||v.type=="Striker")
            TrickShotScript.NoOfHits += 1;																				
        	}
		}
		// Far z edge. Its spin trigger ignores game mode, multiplayer and isCoinSpinning, and
		// depends on speed. Example: vx = 3 and vy = 32 give a length of about 32.14, which lies
		// in [31.5, 32.5] with vy in (31.5, 33), so the coin is queued to start from height 71.
		if (v.p1.y > boardRightTop.transform.position.z-v.r) {
			
			float len1 = Mathf.Sqrt(v.vx*v.vx + v.vy*v.vy);
			if (len1 >= 31.5f && v.vy > 31.5f && len1 <= 32.5f && v.vy < 33f)
			{
				heightval = 71;
				animObj = v.clip;
				Cinematics();
				cointoSpin = v.CoinNo;
				isSoundPlayed = false;
				animval = 10;
			}
			v.p1.y = boardRightTop.transform.position.z-v.r;
			v.vy = -Mathf.Abs(v.vy);
			CheckAndPlayBoardCollisionSound(v);
			if(CONTROLLER.gameMode == "TrickShot"&&v.type=="Striker"&& !TrickShotCoinDeflected&& !CONTROLLER.isMultiPlayer && !isTrackingGhostStrikerAppeared){
				trickPos = new Vector3(v.p1.x, 0, v.p1.y);
				noOfItems ++;
				var coupling = Resources.Load("Prefabs/DirectionArrow") as GameObject;
				couplingObj2 = (GameObject)Instantiate(coupling);
				refPointC2 = GameObject.Find("Line");
				refPointC2.name = noOfItems + "Line"; 
				couplingObj2.name = noOfItems + "Arrow";	
				var GhostCoin = Resources.Load("Prefabs/GhostBallForTrick") as GameObject;
				var GhostCoinObj = (GameObject)Instantiate(GhostCoin);
				GhostCoinObj.transform.position = trickPos;
				var Placeholder = GameObject.Find("PlaceForBall");
				Placeholder.name = noOfItems + "PlaceForBall"; 
				couplingObj2.transform.parent = Parentobj .transform;
				GhostCoinObj.transform.parent = Parentobj .transform;
					
				isTrackingGhostStrikerAppeared = true;
				TrickShotCoinDeflected = true;
			}
			if (CONTROLLER.gameMode == "TrickShot") {
				if(v.type=="Queen"||v.type=="Striker")
            TrickShotScript.NoOfHits += 1;																				
        	}
		}
		else if (v.p1.y < boardLeftBottom.transform.position.z+v.r) {

			// Near z edge: only the clamp, the reflection, the sound and the trick-shot
			// bookkeeping, with no spin trigger.
			v.p1.y = boardLeftBottom.transform.position.z+v.r;
			v.vy = Mathf.Abs(v.vy);
			CheckAndPlayBoardCollisionSound(v);
			if(CONTROLLER.gameMode == "TrickShot"&&v.type=="Striker"&& !TrickShotCoinDeflected&& !CONTROLLER.isMultiPlayer && !isTrackingGhostStrikerAppeared ){
				trickPos = new Vector3(v.p1.x, 0, v.p1.y);
				noOfItems ++;
				var coupling = Resources.Load("Prefabs/DirectionArrow") as GameObject;
				couplingObj2 = (GameObject)Instantiate(coupling);
				refPointC2 = GameObject.Find("Line");
				refPointC2.name = noOfItems + "Line"; 
				couplingObj2.name = noOfItems + "Arrow";
				var GhostCoin = Resources.Load("Prefabs/GhostBallForTrick") as GameObject;
				var GhostCoinObj = (GameObject)Instantiate(GhostCoin);
				GhostCoinObj.transform.position = trickPos;
				var Placeholder = GameObject.Find("PlaceForBall");
				Placeholder.name = noOfItems + "PlaceForBall"; 
				couplingObj2.transform.parent = Parentobj .transform;
				GhostCoinObj.transform.parent = Parentobj .transform;
				
				isTrackingGhostStrikerAppeared = true;
				TrickShotCoinDeflected = true;
			}
			if (CONTROLLER.gameMode == "TrickShot") {
				if(v.type=="Queen"||v.type=="Striker")
            TrickShotScript.NoOfHits += 1;																				
        	}
		}
    }

	/// <summary>
	/// For vx = 3, vy = 4: len is 5, (dx, dy) is (0.6, 0.8), (rx, ry) is (-0.8, 0.6) and (lx, ly)
	/// is (0.8, -0.6). A zero velocity gives zero vectors instead of dividing by zero.
	/// </summary>
	void MakeVector(CoinInfo v)
	{
		v.len = Mathf.Sqrt(v.vx*v.vx + v.vy*v.vy);
		if (v.len > 0) {
			v.dx = v.vx / v.len;
			v.dy = v.vy / v.len;
		} else {
			v.dx = 0;
			v.dy = 0;
		}
		// (rx, ry) is the direction turned a quarter turn one way, and (lx, ly) is its opposite.
		v.rx = -v.dy;
		v.ry = v.dx;
		v.lx = v.dy;
		v.ly = -v.dx;
	}
	/// <summary>
	/// Scheduled through Invoke half a second after a coin crosses a pocket too fast, so pocketing
	/// is allowed again.
	/// </summary>
	public void coinNotPocket(){
		coinSpeedExceeds = false;
	}
					/// <summary>
					/// Pockets a coin if it lies within holeRadius of a pocket and is moving slowly
					/// enough. Only mode index 0 in single player uses the higher speed limit of
					/// 30; every other case uses 12.
					/// </summary>
					void CheckHolesVector(CoinInfo v){
					
					if(CONTROLLER.gameModeIndex==0 && !CONTROLLER.isMultiPlayer){
						instance.constantSpeed  = 30f;
					}
					else if(CONTROLLER.gameModeIndex==1 && !CONTROLLER.isMultiPlayer){
						instance.constantSpeed  = 12f;
					}
					else if(CONTROLLER.gameModeIndex==2 && !CONTROLLER.isMultiPlayer){
						instance.constantSpeed  = 12f;
					}
					else{
						instance.constantSpeed  = 12f;
					}
					
						Vector3 p1 = new Vector3(v.p1.x, 0, v.p1.y);
						Vector3 p0 = new Vector3(v.p0.x, 0, v.p0.y);
						// While the flag is set, every call returns at once and schedules another
						// clear, so no coin can be pocketed during that time.
						if(coinSpeedExceeds){
							Invoke("coinNotPocket",0.5f);
							return;
						}
						// The displacement between the previous and current positions serves as
						// the coin's speed for the limit test.
						float constantSpeed1 = (p0-p1).magnitude;
			// Pockets are tested only beyond boardBoundaryRadius from the origin and only for
			// coins still marked "onBoard". The first pocket in order within holeRadius wins.
			if (DistanceBetweenTwoVector2s(new Vector3(0,0,0), p1) > boardBoundaryRadius) {	
				if(v.coinStatus == "onBoard")
				{
					if (DistanceBetweenTwoVector2s(leftTopHole.transform.position, p1) < holeRadius) {
						// Too fast: the coin skips the pocket, is picked as the coin to animate,
						// and sets coinSpeedExceeds.
						if(constantSpeed1>constantSpeed){
							animObj = v.clip;
							animval = 0;
							cointoSpin = v.CoinNo;
							coinSpeedExceeds=true;
							return;
						}
						OnHole(leftTopHole,v);
						// After OnHole, the pocket's flag is set only when the shot came from the
						// side that matches MY_TEAM.
						if(CONTROLLER.MY_TEAM==CONTROLLER.USER){
							if(strikeBy=="user") lefthole=true;
						}
						else{
							if(strikeBy=="computer") lefthole=true;
						}
					}
					else if (DistanceBetweenTwoVector2s(rightTopHole.transform.position, p1) < holeRadius) {
						if(constantSpeed1 > constantSpeed){
							animObj = v.clip;
                            Cinematics();
							animval = 0;
							cointoSpin = v.CoinNo;
							isSoundPlayed = false;
                            coinSpeedExceeds=true;
                            return;
                        }
						OnHole(rightTopHole,v);
						if(CONTROLLER.MY_TEAM==CONTROLLER.USER){
							if(strikeBy=="user") righthole=true;
						}
						else{
							if(strikeBy=="computer") righthole=true;
						}
						
					}
					else if (DistanceBetweenTwoVector2s(leftBottomHole.transform.position, p1) < holeRadius) {
						if(constantSpeed1 > constantSpeed){
							animObj = v.clip;
                            Cinematics();
							animval = 0;
							cointoSpin = v.CoinNo;
							isSoundPlayed = false;
                            coinSpeedExceeds=true;
                            return;
                        }
						OnHole(leftBottomHole,v);
						if(CONTROLLER.MY_TEAM==CONTROLLER.USER){
							if(strikeBy=="user") bottomhole=true;
						}
						else{
							if(strikeBy=="computer") bottomhole=true;
						}
					}
					else if (DistanceBetweenTwoVector2s(rightBottomHole.transform.position, p1) < holeRadius) {
						if(constantSpeed1 > constantSpeed){
                            animObj = v.clip;
                            Cinematics();
							animval = 0;
							cointoSpin = v.CoinNo;
							isSoundPlayed = false;
                            coinSpeedExceeds=true;
                            return;
                        }
						OnHole(rightBottomHole,v);
						if(CONTROLLER.MY_TEAM==CONTROLLER.USER){
							if(strikeBy=="user") tophole=true;
						}
						else{
							if(strikeBy=="computer") tophole=true;
						}
					}
					
				}
				
			}
		}
	/// <summary>
	/// Plays the scorecard's animation in reverse.
	/// </summary>
	public void AnimEnd()
	{
		MainMenuUI.instance.scorecard.PlayReverse();
	}
	}
