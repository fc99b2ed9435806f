/*
 * Keeps the in-game scoreboard and input state in step every frame, and rebuilds a multiplayer
 * match from room data after a rejoin. Update copies pocketed-coin counts and points into the
 * pass-and-play labels according to game mode, and shows or hides trick-shot chance markers from
 * those label strings. It also detects a long press for the hit bar and clears the striker and
 * touch flags on mouse release. rejoinvalueUpdate stops coin motion, shows a sync toast and, three
 * seconds later, rejoinvalueUpdate1 reads coin positions, points, match state and timer from the
 * room, then sends acknowledgements. The shared action field steers the rejoin: while it is 2,
 * rejoinvalueUpdate1 reschedules itself instead of restoring.
 */
using UnityEngine;
using System.Collections;

public partial class GameController : MonoBehaviour {

	private void Update(){



		// The scoreboard labels are mirrored only while the game screen is showing.
		if(MainMenuUI.instance.obj_GameScreen.activeSelf){
			if(CONTROLLER.gameMode=="Timer"){
				// In single player outside pass-and-play, counts come from this controller's
				// fields. The user points label is then replaced by TimerUserPoints unless
				// FakePlayer is set.
				if(CONTROLLER.isMultiPlayer==false && !MainMenuUI.instance.isFrommpassandPlay){
					MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text = noOfPocketedFreeStyleCoinsByUser.ToString();
					MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text=noOfPocketedFreeStyleCoinsByAI.ToString();
					MainMenuUI.instance.UserPointsPassAndplay.text=MainMenuUI.instance.UserPoints.text;
					MainMenuUI.instance.AIPointsPassAndPlay.text=MainMenuUI.instance.AIPoints.text;
					if (!CONTROLLER.FakePlayer) {
						MainMenuUI.instance.UserPointsPassAndplay.text = MainMenuUI.instance.TimerUserPoints.text;
					}
				}else if(CONTROLLER.isMultiPlayer==false && MainMenuUI.instance.isFrommpassandPlay){
					MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text = noOfPocketedFreeStyleCoinsByUser.ToString();
					MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text=noOfPocketedFreeStyleCoinsByAI.ToString();
					ObjMainMenu.NoOfUserPocketedCoins.text=MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text;
					ObjMainMenu.NoOfAIPocketedCoins.text=MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text;
					MainMenuUI.instance.UserPointsPassAndplay.text=MainMenuUI.instance.UserPoints.text;
					MainMenuUI.instance.AIPointsPassAndPlay.text=MainMenuUI.instance.AIPoints.text;
				}else{
					MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text= ObjMainMenu.NoOfUserPocketedCoins.text;
					MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text= ObjMainMenu.NoOfAIPocketedCoins.text;
					MainMenuUI.instance.UserPointsPassAndplay.text=MainMenuUI.instance.UserPoints.text;
					MainMenuUI.instance.AIPointsPassAndPlay.text=MainMenuUI.instance.AIPoints.text;
				}
			}else if(CONTROLLER.gameMode=="TrickShot"){

			
				// Shows remaining tries rather than used ones. For example, TrickShotPassPlayUser
				// = 1 gives 3 - 1 = 2.
				int UserShotpocket=3-TrickShotPassPlayUser;
				int AIShtPocket=3-TrickShotPassPlayUser2;




				// When the local team is not USER, the two values go into each other's labels.
				if(CONTROLLER.isMultiPlayer){
					if(CONTROLLER.MY_TEAM==CONTROLLER.USER){
						MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text = UserShotpocket.ToString();
						MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text =  AIShtPocket.ToString();
					}else{
						MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text = UserShotpocket.ToString();
						MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text =  AIShtPocket.ToString();
					}
				}else{
					MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text = UserShotpocket.ToString();
					MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text =  AIShtPocket.ToString();
				}
				Debug.Log("fefnefebf=="+MainMenuUI.instance.MainGameController.TrickShotScript.UserBest.text);
				// The count is compared as label text, so only "0" to "3" match. Count "2" hides
				// marker index 2, "1" hides index 1, "0" hides index 0, and "3" shows all three
				// markers and strikers again.
				if(MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text=="0"){
					tryChanceUser[0].SetActive(false);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikeruser1.SetActive(false);
				}else if(MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text=="1"){
					tryChanceUser[1].SetActive(false);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikeruser2.SetActive(false);
				}else if(MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text=="2"){
					Debug.Log("fefnefebwdwdwdwf=="+MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text);
					tryChanceUser[2].SetActive(false);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikeruser3.SetActive(false);
				}else if(MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text=="3"){
					tryChanceUser[0].SetActive(true);
					tryChanceUser[1].SetActive(true);
					tryChanceUser[2].SetActive(true);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikeruser1.SetActive(true);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikeruser2.SetActive(true);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikeruser3.SetActive(true);
				}

				// Same marker logic for the AI side, driven by the AI label.
				if(MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text=="0"){
					tryChanceAi[0].SetActive(false);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikerai1.SetActive(false);
				}else if(MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text=="1"){
					tryChanceAi[1].SetActive(false);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikerai2.SetActive(false);
				}else if(MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text=="2"){
					tryChanceAi[2].SetActive(false);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikerai3.SetActive(false);
				}else if(MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text=="3"){
					tryChanceAi[0].SetActive(true);
					tryChanceAi[1].SetActive(true);
					tryChanceAi[2].SetActive(true);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikerai1.SetActive(true);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikerai2.SetActive(true);
					MainMenuUI.instance.MainGameController.TrickShotScript.Strikerai3.SetActive(true);
				}


			}else{
				// Other modes copy from MainMenuUI's own count and point labels.
				MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text= MainMenuUI.instance.NoOfUserPocketedCoins.text;
				MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text= MainMenuUI.instance.NoOfAIPocketedCoins.text;
				MainMenuUI.instance.UserPointsPassAndplay.text=MainMenuUI.instance.UserPoints.text;
				MainMenuUI.instance.AIPointsPassAndPlay.text=MainMenuUI.instance.AIPoints.text;
			}
		}



		// In multiplayer this is reapplied every frame: all three projection skins are kept active
		// and constantSpeed is held at 12.
		if (CONTROLLER.isMultiPlayer == true) {
			
			instance.cointargetProjectionSkin.SetActive (true);
			instance.coinReflectionProjectionSkin.SetActive (true);
			instance.boardDeflectionProjectionSkin.SetActive (true);
			
			instance.constantSpeed = 12;
		}
		Debug1.text = CONTROLLER.KINGCORNERBOOL.ToString();


		// Everything below is skipped while paused, including the reset on mouse release.
		if(!PhotonBoltScript.isPaused){

			if(CONTROLLER.isMultiPlayer){
			// Coins with status "onMenu" keep their y but are moved to x = -1110, z = -3300.
			for(int i=0;i<noOfCoins;i++){
				CoinInfo c=coin[i];
				if(coin[i].coinStatus=="onMenu"){
					c.clip.transform.position=new Vector3(-1110f,c.clip.transform.position.y,-3300f);
				}
			}
			}


			if (MainMenuUI.instance.obj_LandingPage.activeSelf) {
				// Each frame has a 5 in 1000 chance to switch on every star texture and restart
				// the animation at frame 0.
				if (UnityEngine.Random.Range (0, 1000) < 5) {

					for (byte i = 0; i < MainMenuUI.instance.animStarTextures.Length; i++) {

						MainMenuUI.instance.animStarTextures [i].gameObject.SetActive (true);
						MainMenuUI.instance.frameNo = 0;

					}
				}

				// Only the first active texture drives the counter, because of the break. The
				// counter goes 1, 2, 3, 4, and at 4 it is reset and the frame advances, so the
				// frame moves once every four frames.
				for (byte i = 0; i < MainMenuUI.instance.animStarTextures.Length; i++) {

					if (MainMenuUI.instance.animStarTextures [i].gameObject.activeSelf) {

						animCounter++;

						if (animCounter > 3) {
							animCounter = 0;
							MainMenuUI.instance.increaseTheFrameNo ();
						}

						break;


					}

				}
			}

			// If MultiPlayer Mode is Played 
			if (CONTROLLER.isMultiPlayer == true) {
				
				// In multiplayer COVERQUEENBOOL is cleared when the queen was covered by the side
				// that is not the local team. In single player it is cleared when the computer
				// covered it, except in Timer mode.
				if (CONTROLLER.MY_TEAM == CONTROLLER.USER) {
					
					if (queenCoveredBy == "computer") {
						
						CONTROLLER.COVERQUEENBOOL = false;
					}
					
				} else if (queenCoveredBy == "user") {
					
					CONTROLLER.COVERQUEENBOOL = false;
				}
				
				// If Its is Single Player Game 
			} else if (queenCoveredBy == "computer" && CONTROLLER.gameMode!="Timer") {
				
				CONTROLLER.COVERQUEENBOOL = false;
			}

			// The long press is counted in frames, not time. After more than 50 frames with the
			// pointer within 8 pixels of defYPos vertically, the hit bar is allowed to follow the
			// pointer.
			if (forLongPress) {
				a++;	
				float newHitYPos = Input.mousePosition.y;
				
				float offset = Mathf.Abs (defYPos - newHitYPos);
				
				if (a > 50 && offset < 8f) {
					
					isMovementForHitBarReady = true;
				}
			}

			//Checks whether game is along with movement permit
			if (isMovementForHitBarReady) {

				//For Positioning JIt Hit in game
				float newHitXPos = Input.mousePosition.x - screenWidthBy2;
				// Shifts the pointer by half the screen size so the origin is the screen centre.
				// The result is used as Jitbar's local position.
				float newHitYPos = Input.mousePosition.y - screenHeightBy2;


				target.x = newHitXPos;
				target.y = newHitYPos;
				target.z = 0;

				Jitbar.transform.localPosition = target;
			}


			// On release, every striker, ghost, zoom and long-press flag is cleared, so the next
			// touch starts from a clean state.
			if (Input.GetMouseButtonUp (0)) {

				rayOnce=false;
				// In tutorial mode, a striker release in scene 1 moves to scene 2. In any scene
				// other than 101 it starts tutorial step 10 instead.
				if (stikertutubool) {
					if (CONTROLLER.Tutorial == 1) {
						if (MainMenuUI.instance.TutorialScene == 1) {
							MainMenuUI.instance.TutorialScene = 2;
							MainMenuUI.instance.startTutorial(2);
						} else if (MainMenuUI.instance.TutorialScene != 101) {
							MainMenuUI.instance.startTutorial(10);
						}
					}
					stikertutubool = false;
				}



				angleClick = false;
				isStrikerHit = false;
				strikerClick = false;
				CONTROLLER.isStrikerClicked = false;
				firstTouchPoint = 0;
				firstTouchTempPoint = 0;
				ghost = false;
				firstTouch = false;

				CameraScript.inZooming = false;

				isMovementForHitBarReady = false;
				iSGhostHit = false;

				// Sets the ghost striker back to opaque grey (171, 171, 171).
				GhostStrikerMaterial.color = (Color32)(new Color32 (171, 171, 171, 255));

				a = 0;
				forLongPress = false;
			}
		}

	}
	/// <summary>
	/// Hides the aiming guides: direction arrow, board deflection and ghost ball.
	/// </summary>
	public void offtheGuide()
	{
		directionArrow.SetActive(false);
	

		BoardDeflection.SetActive(false);
		ghostBall.SetActive(false);

	}
	/// <summary>
	/// Called every second during a rejoin, so any PostUpdateVectorForRejoin invoke scheduled in
	/// that window is cancelled before it runs.
	/// </summary>
	void cancelInvokePostupdatevector(){

		CancelInvoke ("PostUpdateVectorForRejoin");

	}



	/// <summary>
	/// When action is 2, it is set to 1 and every coin's velocity is zeroed, so the board is at
	/// rest before the room state is applied.
	/// </summary>
	public void rejoinvalueUpdate(){
		if (action == 2) {
			action = 1;
			for (int i = 0; i < noOfCoins; i++) {
				CoinInfo c = coin [i];
				c.vx = 0;
				c.vy = 0;

			}
			
		}
		CancelInvoke ("PostUpdateVectorForRejoin");
		// The repeating cancel keeps running until rejoinvalueUpdate1 cancels it. The match-ended
		// path there returns before reaching that cancel.
		InvokeRepeating ("cancelInvokePostupdatevector", 1, 1);

		MainMenuUI.instance.MainGameController.multiplayerSync.SetActive (true);
		// rejoinvalueUpdate1 calls the same toast again with 0 in place of 70.
		MainMenuUI.instance.googlePlayScript.showTheCustomizeToast ("Please wait...Synching", 70);
		Invoke ("rejoinvalueUpdate1", 3);
	}

	public void rejoinvalueUpdate1(){

		MainMenuUI.instance.MainGameController.multiplayerSync.SetActive (false);
		MainMenuUI.instance.googlePlayScript.showTheCustomizeToast ("Please wait...Synching",0);
		if (MainMenuUI.instance.obj_GameScreen.activeSelf) {
			MainMenuUI.instance.MainGameController.multiplayerSync.SetActive (false);
			MainMenuUI.instance.googlePlayScript.showTheCustomizeToast ("Please wait...Synching",0);
			// Match status 1 means the match is over. The player is told they lost for inactivity
			// and the timer stops. In multiplayer, event 3 is raised if a room exists, the game
			// disconnects when not in Photon Bolt multiplayer, and the disconnect reason is set to
			// "-1". The method then returns without restoring anything.
			if (MainMenuUI.instance.GetMatchStatus() == 1)
			{
				MainMenuUI.instance.googlePlayScript.timerOn = false;
				MainMenuUI.instance.obj_PopUp.ShowThePopup ("The game has ended. You have lost the game due to your inactivity.",0);
				if (CONTROLLER.isMultiPlayer == true) {

					if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF ) {
						if (MainMenuUI.instance.GameClientInstance != null && MainMenuUI.instance.GameClientInstance.CurrentRoom != null) {
							MainMenuUI.instance.GameClientInstance.raiseTheEvent(3);

						}
					}

					if (!PhotonBoltScript.isMultiplayer && MainMenuUI.instance.GameClientInstance != null) {
						MainMenuUI.instance.GameClientInstance.disconnectTheGame (true);
					}

					MainMenuUI.instance.googlePlayScript.disconnectedReason="-1";
					MainMenuUI.instance.googlePlayScript.timerOn =false;

				}
				return;
			}
		}



		CancelInvoke ("cancelInvokePostupdatevector");

		// When action is still 2, the restore is retried three seconds later with the same cancel
		// loop, and this repeats until action changes.
		if (action != 2) {
			action = 1;

			MainMenuUI.instance.rejoinStarted = false;
			//for escaping the rotationIndicator out of board surface
			if (MainMenuUI.instance.MainGameController.rotationIndicator.transform.position.z < 500) {
				return;
			}





			// Order matters: getCurrentmatchState sets shotNumber, which the "30|" message sent
			// next relies on.
			getCurrentCoinPosition ();
			getCurrentPoints ();
			getCurrentmatchState ();
			getTimerValue ();

			MainMenuUI.instance.googlePlayScript.sendMsg ("30|" + shotNumber, false);

			if (CONTROLLER.isFromGameOn == true || CONTROLLER.isFromGameOn == false )
			{
				// The striker is repositioned only when not running under Photon Bolt multiplayer.
				if(!PhotonBoltScript.isMultiplayer){
					MainMenuUI.instance.MainGameController.strikerPositionafterRejoin ();
				}
			}
		} else {
			CancelInvoke ("PostUpdateVectorForRejoin");
			InvokeRepeating ("cancelInvokePostupdatevector", 1, 1);
			Invoke ("rejoinvalueUpdate1", 3);
		}


	}




	/// <summary>
	/// "-1" means no timer value is stored. Only a timer whose current value is between 1 and 11
	/// (Timer mode) or between 1 and 25 (mptime) is overwritten. The label shows the value mod 60,
	/// truncated: "73.4" gives 13.4, which displays as "13".
	/// </summary>
	private void getTimerValue()
	{

		string timerRemaining = MainMenuUI.instance.GetTImerValue();
		if (timerRemaining == "-1") {
			return;
		}
		if (MainMenuUI.instance.MainGameController.timerScript.timerval >= 1 && MainMenuUI.instance.MainGameController.timerScript.timerval <= 11 && CONTROLLER.gameMode=="Timer")
		{
			MainMenuUI.instance.MainGameController.timerScript.timerval = float.Parse (timerRemaining);
			float minutes = MainMenuUI.instance.MainGameController.timerScript.timerval % 60;
			MainMenuUI.instance.MainGameController.timerScript.TimerTxt.text = "" + ((int)(minutes));
		}
		else if(MainMenuUI.instance.MainGameController.mptime.timerval >= 1 && MainMenuUI.instance.MainGameController.mptime.timerval <= 25)
		{
			MainMenuUI.instance.MainGameController.mptime.timerval = float.Parse (timerRemaining);
			float minutes = MainMenuUI.instance.MainGameController.mptime.timerval % 60;
			MainMenuUI.instance.MainGameController.mptime.TimerTxt.text = "" +  ((int)(minutes));
		}
	}

	/// <summary>
	/// "-1" means no stored positions. Any other string is passed unchanged to CheckCoins.
	/// </summary>
	private void getCurrentCoinPosition()
	{

		string result = MainMenuUI.instance.GetCoinPositionInRoom();
		if(result!="-1")
			MainMenuUI.instance.CheckCoins(result);
	}

	/// <summary>
	/// The string is split on '|', and field 0 is not read here. The length check only rejects a
	/// string with no separator, while the FreeStyle/Timer branch reads up to index 4.
	/// </summary>
	private void getCurrentPoints()
	{
		string result = MainMenuUI.instance.GetPointsInRoom();
			string[] PointsData = result.Split('|');
		if (PointsData.Length < 2)
			return;


		if (CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode=="Timer")
		{
			// The fields are read into swapped variables depending on team, and the labels are
			// swapped back. Example "x|5|3|20|12": the USER team gets user 3, AI 5, userPts 12,
			// aiPts 20. The other team gets user 5, AI 3, userPts 20, aiPts 12, yet both teams end
			// up showing the user label 3, AI label 5, UserPoints 12 and AIPoints 20.
			if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
			{
				noOfPocketedFreeStyleCoinsByUser = int.Parse (PointsData [2]);
				noOfPocketedFreeStyleCoinsByAI = int.Parse (PointsData [1]);
				FreestyleUserPts = int.Parse (PointsData [4]);
				FreestyleAIPts = int.Parse (PointsData [3]);


				ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedFreeStyleCoinsByUser.ToString ();
				ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedFreeStyleCoinsByAI.ToString ();

				ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString ();
				ObjMainMenu.AIPoints.text = FreestyleAIPts.ToString ();
			}else{
				noOfPocketedFreeStyleCoinsByUser = int.Parse (PointsData [1]);
				noOfPocketedFreeStyleCoinsByAI = int.Parse (PointsData [2]);
				FreestyleUserPts = int.Parse (PointsData [3]);
				FreestyleAIPts = int.Parse (PointsData [4]);
				ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedFreeStyleCoinsByUser.ToString ();
				ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedFreeStyleCoinsByAI.ToString ();

				ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString ();
				ObjMainMenu.UserPoints.text = FreestyleAIPts.ToString ();
			}
		}else if(CONTROLLER.gameMode == "BlackWhite" || CONTROLLER.gameMode == "Tournament"){

			// Field 1 is white and field 2 is black for both teams. Only which label shows which
			// colour changes: USER shows white as its own count.
			if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
			{
				noOfPocketedWhiteCoinsnew = int.Parse (PointsData [1]);
				noOfPocketedBlackCoinsnew = int.Parse (PointsData [2]);

				ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedWhiteCoinsnew.ToString ();
				ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedBlackCoinsnew.ToString ();
			} else {
				noOfPocketedWhiteCoinsnew = int.Parse (PointsData [1]);
				noOfPocketedBlackCoinsnew = int.Parse (PointsData [2]);

				ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedBlackCoinsnew.ToString ();
				ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedWhiteCoinsnew.ToString ();
			}
		}

	}



	/// <summary>
	/// Reads a '|'-separated state: 1 striker side, 2 board action, 3 shot/ack number, 4
	/// queenCoveredBy, 5–7 queen flags, 8 striker action, 9–10 points, 11–12 trick-shot counters.
	/// Indices up to 12 are read without a length check.
	/// </summary>
	private void getCurrentmatchState()
	{
		string result = MainMenuUI.instance.GetMatchState();
		string [] d=result.Split('|');
		if(d.Length<1)
			return;
		// Points and trick counters are reset before parsing, so any field not assigned below
		// stays at zero.
		MainMenuUI.instance.AIPointsPassAndPlay.text="0";
		MainMenuUI.instance.UserPointsPassAndplay.text="0";
		MainMenuUI.instance.MainGameController.TrickShotPassPlayUser = 0;
		MainMenuUI.instance.MainGameController.TrickShotPassPlayUser2 = 0;

		// Both timer bars get the same controlling side and have changeStrike cleared, so neither
		// switches turns on its own during the restore.
		MultiplayerTimerBar.changeStrike = false;
		TimerBarScript.changeStrike = false;
		MainMenuUI.instance.MainGameController.strikeBy = d[1];
		MultiplayerTimerBar.controlBy =d[1];
		TimerBarScript.controlBy = d[1];
		MainMenuUI.instance.MainGameController.ackNumber =int.Parse(d[3]);
		MainMenuUI.instance.MainGameController.shotNumber =int.Parse(d[3]);
		
		// The two WaitToStopCoinMovement states are stored inverted, Passed as Sender and Sender
		// as Passed, and the striker reference is switched. "coinMovement" is kept as it is, and
		// any other value leaves boardAction unchanged.
		if (d[2] == "WaitToStopCoinMovementPassed") {
			MainMenuUI.instance.MainGameController.boardAction = "WaitToStopCoinMovementSender";
			MainMenuUI.instance.MainGameController.changestrikerreferenceForRejoin ();
		} else if (d[2] == "WaitToStopCoinMovementSender") {
			MainMenuUI.instance.MainGameController.boardAction = "WaitToStopCoinMovementPassed";
			MainMenuUI.instance.MainGameController.changestrikerreferenceForRejoin ();

		} else if (d[2] == "coinMovement") {
			MainMenuUI.instance.MainGameController.boardAction = "coinMovement";
		}
		// Acknowledges the restored state with "32|" and the ack number just parsed.
		MainMenuUI.instance.googlePlayScript.sendMsg ("32|" + MainMenuUI.instance.MainGameController.ackNumber, false);


		// An action of 0 is moved to 1 before the highlights are set.
		if (MainMenuUI.instance.MainGameController.action == 0) {
			MainMenuUI.instance.MainGameController.action = 1;
		}
Debug.Log("highlighterupdate====");
		if (CONTROLLER.isMultiPlayer) {
			Debug.Log("highlighterupdate====1");
			// The highlight goes to the local player's side when it is their turn.
			// SavePlayersInProps is called only when the strike belongs to the local player:
			// "user" for the USER team, anything else for the other team.
			if (CONTROLLER.MY_TEAM == CONTROLLER.USER) {
				Debug.Log("highlighterupdate====2");
				if (MainMenuUI.instance.MainGameController.strikeBy == "user") {
					Debug.Log("highlighterupdate====3");
					//to update the players stike
					if (CONTROLLER.isMultiPlayer) {
						Debug.Log("highlighterupdate====4");
						// update strikeBy in room properties
						MainMenuUI.instance.GameClientInstance.SavePlayersInProps ();
					}
						Debug.Log("highlighterupdate====5");
					MainMenuUI.instance.MainGameController.userUI.spriteName="roundHighlight";
					MainMenuUI.instance.MainGameController.CompUI.spriteName="blueborder";
					MainMenuUI.instance.MainGameController.TrickuserUI.spriteName="roundHighlight";
					MainMenuUI.instance.MainGameController.TrickCompUI.spriteName="blueborder";
				} else {
					Debug.Log("highlighterupdate====6");
					MainMenuUI.instance.MainGameController.CompUI.spriteName="roundHighlight";
					MainMenuUI.instance.MainGameController.userUI.spriteName="redborder";
					MainMenuUI.instance.MainGameController.TrickuserUI.spriteName="redborder";
					MainMenuUI.instance.MainGameController.TrickCompUI.spriteName="roundHighlight";
				}
			} else {
				Debug.Log("highlighterupdate====7");
				if (MainMenuUI.instance.MainGameController.strikeBy == "user") {
					Debug.Log("highlighterupdate====8");
					//to update the players stike
					MainMenuUI.instance.MainGameController.userUI.spriteName="blueborder";
					MainMenuUI.instance.MainGameController.CompUI.spriteName="roundHighlight";
					MainMenuUI.instance.MainGameController.TrickuserUI.spriteName="blueborder";
					MainMenuUI.instance.MainGameController.TrickCompUI.spriteName="roundHighlight";
				} else {
					Debug.Log("highlighterupdate====9");
					if (CONTROLLER.isMultiPlayer) {
						Debug.Log("highlighterupdate====10");
						// update strikeBy in room properties
						MainMenuUI.instance.GameClientInstance.SavePlayersInProps ();
					}
							Debug.Log("highlighterupdate====11");
					MainMenuUI.instance.MainGameController.CompUI.spriteName="redborder";
					MainMenuUI.instance.MainGameController.userUI.spriteName="roundHighlight";
					MainMenuUI.instance.MainGameController.TrickuserUI.spriteName="roundHighlight";
					MainMenuUI.instance.MainGameController.TrickCompUI.spriteName="redborder";
				}
				Debug.Log("highlighterupdate====12");

			}
		}
		// "pullTheStriker" is restored as "strikerOnMovement", and unknown values leave
		// strikerAction unchanged.
		if (d[8] == "positionTheStriker") {
			MainMenuUI.instance.MainGameController.strikerAction = "positionTheStriker";
		} else if (d[8] == "pullTheStriker") {
			MainMenuUI.instance.MainGameController.strikerAction = "strikerOnMovement";
		} else if (d[8] == "strikerOnMovement") {
			MainMenuUI.instance.MainGameController.strikerAction = "strikerOnMovement";
		}
		MainMenuUI.instance.MainGameController.queenCoveredBy = d[4];
		// Contains is used, so any field with "True" anywhere in it sets the flag.
		if (d[5].Contains("True")) {
			MainMenuUI.instance.MainGameController.queenCoveringShot = true;
		} else {
			MainMenuUI.instance.MainGameController.queenCoveringShot = false;
		}

		if (d[6].Contains("True")) {
			MainMenuUI.instance.MainGameController.queenPocketedInThisTurn = true;
		} else {
			MainMenuUI.instance.MainGameController.queenPocketedInThisTurn = false;
		}

		if (d[7].Contains("True")) {
			MainMenuUI.instance.MainGameController.isQueenCoverd = true;
		} else {
			MainMenuUI.instance.MainGameController.isQueenCoverd = false;
		}


		// After this, action is 1 if it was 0, -1 or 2 before the restore.
		if (MainMenuUI.instance.MainGameController.action == -1 || MainMenuUI.instance.MainGameController.action == 2) {
			MainMenuUI.instance.MainGameController.action = 1;
		}
		// Fields 9 and 10 go to swapped labels depending on team. Fields 11 and 12 are assigned
		// the same way for both teams.
		if (CONTROLLER.MY_TEAM == CONTROLLER.USER) {
			MainMenuUI.instance.UserPointsPassAndplay.text=d[9];


			MainMenuUI.instance.AIPointsPassAndPlay.text=d[10];

			MainMenuUI.instance.MainGameController.TrickShotPassPlayUser = int.Parse(d[11]);
			MainMenuUI.instance.MainGameController.TrickShotPassPlayUser2 = int.Parse(d[12]);
		} else {
			MainMenuUI.instance.AIPointsPassAndPlay.text=d[9];


			MainMenuUI.instance.UserPointsPassAndplay.text=d[10];
			MainMenuUI.instance.MainGameController.TrickShotPassPlayUser = int.Parse(d[11]);
			MainMenuUI.instance.MainGameController.TrickShotPassPlayUser2 = int.Parse(d[12]); // this is used for Ai score board
		}


		first = false;
	}

	#region C O R O U T I N E
	/// <summary>
	/// Waits three seconds and does nothing else. The wait only takes effect when the caller runs
	/// this as a coroutine and yields on it.
	/// </summary>
	public IEnumerator yield()
	{	
		yield return new WaitForSeconds (3f);
	}

	#endregion
}
