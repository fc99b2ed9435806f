/*
 * Runs the carrom board's between-shot flow. DrawAll moves each coin's visual to its simulated
 * position, animates pocketed coins sinking and then parks them at their menu spot, and counts
 * coins whose velocity is zero. Once every coin is at rest after a shot, it moves boardAction from
 * "coinMovement" into a waiting state. After timeBetweenTheTurn it runs the turn change,
 * repositions the striker and starts either the user's turn (action 1081) or the computer's
 * (action 1001). TrickShot mode instead scores the shot and schedules TrickShotAftStrike or
 * TrickShotNextLevel, and computer shots go through startAITurn and FakeComputerSetting, which
 * picks a target and, by difficulty, an aim error.
 */
using UnityEngine;
using DG.Tweening;

public partial class GameController : MonoBehaviour {

	/// <summary>
	/// Each call syncs every coin's transform, then acts on boardAction once all coins have zero
	/// velocity; boardAction works as a string state machine where "coinMovement" becomes a waiting
	/// state and "WaitToStopCoinMovement" later hands the turn over.
	/// </summary>
	void DrawAll(){
		// Counts coins with vx and vy both zero; the settle branches below fire only when this
		// equals noOfCoins.
		int coinsCompletedTask = 0;
		//moving coins around
		for(int i = 0; i < noOfCoins; i++) {

			CoinInfo coinInfoClass = coin[i];
			// Outside TrickShot every coin's transform follows p1, whatever its status; in
			// TrickShot only onBoard coins are moved.
			if(CONTROLLER.gameMode != "TrickShot"){
				Vector3 coinPosition;
				// The coin matching cointoSpin is lifted to heightval while all others sit at
				// height 0; p1 holds the board position as (x, y), mapped onto world x and z.
				if (coinInfoClass.CoinNo == cointoSpin) {
					coinPosition = new Vector3 (coinInfoClass.p1.x, heightval, coinInfoClass.p1.y);
				} else {
					coinPosition = new Vector3 (coinInfoClass.p1.x, 0, coinInfoClass.p1.y);
				}
				coinInfoClass.clip.transform.position = coinPosition;
				// p0 takes p1 so the previous and current positions match after drawing.
				coinInfoClass.p0 = coinInfoClass.p1;

			}else if(coinInfoClass.coinStatus=="onBoard"){
				Vector3 coinPosition;
				if (coinInfoClass.CoinNo == cointoSpin) {
					coinPosition = new Vector3 (coinInfoClass.p1.x, heightval, coinInfoClass.p1.y);
				} else {
					coinPosition = new Vector3 (coinInfoClass.p1.x, 0, coinInfoClass.p1.y);
				}
				coinInfoClass.clip.transform.position = coinPosition;
				coinInfoClass.p0 = coinInfoClass.p1;
			}

			// A pocketed coin is stopped so it counts as at rest, jitters near its hole for 0.2
			// seconds after coinOnHoleTime, then leaves the board.
			if (coinInfoClass.coinStatus == "onHole") {
				float coinFallenThroughTheHoleTime = 0.2f;
				coinInfoClass.vx = 0;
				coinInfoClass.vy = 0;
				if (coinInfoClass.coinOnHoleTime + coinFallenThroughTheHoleTime > Time.time) {
					// Random offset of up to 4 units in x and z and 2 units down, scaled by
					// MinScaleRatio; a ratio of 0.5 gives at most 2 units sideways and 1 down.
					coinInfoClass.clip.transform.position = coinInfoClass.holePosition + new Vector3(UnityEngine.Random.Range(-4f,4f),-2,UnityEngine.Random.Range(-4f,4f)) * CONTROLLER.MinScaleRatio;
				}
				else{
					// The striker is excluded and stays "onHole" here; the turn code later sets
					// coin[strikerIndex] back to "onBoard".
					if(coinInfoClass.type != "Striker"){
						coinInfoClass.coinStatus = "onMenu";
						coinInfoClass.p0 = coinInfoClass.menuPosition;
						coinInfoClass.p1 = coinInfoClass.menuPosition;
						coinInfoClass.clip.transform.localScale = coinNormalScale;
						// In TrickShot the pocketed coin is hidden by zero scale instead of being
						// shown on the menu.
						if(CONTROLLER.gameMode == "TrickShot"){
							coinInfoClass.clip.transform.localScale = new Vector2(0, 0);
						}
					}
				}
			}
			if (coinInfoClass.vx == 0 && coinInfoClass.vy == 0) {
				coinsCompletedTask++;
			}
		}

		// All coins at rest after a normal shot: the time scale is restored to 1 and stayStartTime
		// starts the pause measured by the "WaitToStopCoinMovement" branch.
		if (coinsCompletedTask == noOfCoins && boardAction == "coinMovement"&& CONTROLLER.gameMode != "TrickShot") {
			canIsync = false;

			// With PhotonBoltScript.isMultiplayer false, the second user's vectors are posted at
			// once.
			if(CONTROLLER.isMultiPlayer && PhotonBoltScript.isMultiplayer==false){
				PostUpdateVectorForUser2();
			}

			Time.timeScale = 1;
			ShowInstruction (true, "Wait");
			boardAction = "WaitToStopCoinMovement";
			stayStartTime = Time.time;
			// The device whose team made this shot is the sender and posts the final vectors after
			// one second, while the other device checks the received UpdateCoinsVal; both get
			// boardAction names other than "WaitToStopCoinMovement", so the timed turn change
			// below does not run for them, except for the sender without handshake.
			if (CONTROLLER.isMultiPlayer) {


				if (CONTROLLER.isEligibleForHandshake) {
					if((CONTROLLER.MY_TEAM == CONTROLLER.USER && strikeBy == "user") || ( CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER && strikeBy == "computer")){
						Debug.Log ("drawall===");
						boardAction = "WaitToStopCoinMovementSender";
						// Equal ackNumber and shotNumber mean this shot was acknowledged, so the
						// stored message is dropped and any pending resend cancelled; otherwise a
						// resend is scheduled in two seconds.
						if(ackNumber == shotNumber){
							tempShotMsg = string.Empty;
							CancelInvoke("ResendTheHitValue");
						}
						else if(CONTROLLER.isMultiPlayer && PhotonBoltScript.isMultiplayer){
							Invoke ("ResendTheHitValue", 2f);
						}
						if(PhotonBoltScript.isMultiplayer){
							Invoke ("PostUpdateVector", 1);
							Debug.Log ("drawall===7");
						}
						else{
							Invoke ("completeShotForRejoin", 1);
							Invoke ("PostUpdateVectorForRejoin", 1);
						}
						
					}
					else{
						boardAction = "WaitToStopCoinMovementPassed";

						// Coin state already received from the striking side is checked as soon as
						// this side's coins settle.
						if(UpdateCoinsVal!=string.Empty && PhotonBoltScript.isMultiplayer){

							CheckTheCoins(UpdateCoinsVal);
						}
						// Without PhotonBoltScript.isMultiplayer the shot is completed by
						// completeShotForRejoin after one second.
						if(PhotonBoltScript.isMultiplayer == false){
							Invoke ("completeShotForRejoin", 1);
						}
					}
				}
				else
				{
					if((CONTROLLER.MY_TEAM == CONTROLLER.USER && strikeBy == "user") || ( CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER && strikeBy == "computer")){
						boardAction = "WaitToStopCoinMovement";
						if(PhotonBoltScript.isMultiplayer){
							Invoke ("PostUpdateVector", 1);
						}
						else{
							Invoke ("completeShotForRejoin", 1);
							Invoke ("PostUpdateVectorForRejoin", 1);
						}
					}
					else{
						boardAction = "WaitToStopCoinMovementPassed";
						
						if(UpdateCoinsVal!=string.Empty && PhotonBoltScript.isMultiplayer){
							
							CheckTheCoins(UpdateCoinsVal);
						}
						if(PhotonBoltScript.isMultiplayer == false){
							Invoke ("completeShotForRejoin", 1);
						}
					}
				}
				
				


			}
		} 
		//for Trick shot mode
		else if (coinsCompletedTask == noOfCoins && boardAction == "coinMovement" && CONTROLLER.gameMode == "TrickShot") {
			// TrickShot settle: coin vectors are posted, then the outcome picks scoring, the next
			// strike or the next level, each scheduled two seconds later.
			canIsync=false;
			PostUpdateVectorForTrickShot();
			// When isAdditionalCoinMoved is set, the shot is not scored and the next strike
			// follows.
			if(isAdditionalCoinMoved){
				boardAction="noevent";
				Invoke("TrickShotAftStrike",2);
			}
			else if(isHittedInOneShot && isAdditionalCoinMoved == false){
				// Points added per clean shot are 100 divided by the shot's divisor plus 20 per
				// hit, in integer arithmetic, added to the label's current value: divisor 3, 2
				// hits and current 40 give 33 + 40 + 40 = 113.
				if(MainMenuUI.instance.isFrommpassandPlay == true || CONTROLLER.isMultiPlayer==true){
					// Pass-and-play credits the player named by strikeByForPassandPlay, dividing
					// by TrickShotPassPlayUser for "user" and TrickShotPassPlayUser2 for
					// "computer".
					if(MainMenuUI.instance.isFrommpassandPlay == true){
						if(strikeByForPassandPlay == "user"){
							int value=int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text);
							MainMenuUI.instance.UserPointsPassAndplay.text = ((100/TrickShotPassPlayUser)+20*TrickShotScript.NoOfHits+value).ToString();
							MainMenuUI.instance.UserPointsPassAndplaySide.text = MainMenuUI.instance.UserPointsPassAndplay.text;
							MainMenuUI.instance.UserPoints.text = MainMenuUI.instance.UserPointsPassAndplay.text;
							MainMenuUI.instance.MainGameController.TrickShotScript.UserBest.text = MainMenuUI.instance.UserPointsPassAndplay.text;
						}
						else if(strikeByForPassandPlay == "computer"){
							int value=int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text);
							MainMenuUI.instance.AIPointsPassAndPlay.text = ((100/TrickShotPassPlayUser2)+20*TrickShotScript.NoOfHits+value).ToString();
							MainMenuUI.instance.AIPointsPassAndPlaySide.text = MainMenuUI.instance.AIPointsPassAndPlay.text;
							MainMenuUI.instance.AIPoints.text = MainMenuUI.instance.AIPointsPassAndPlaySide.text;
							MainMenuUI.instance.MainGameController.TrickShotScript.Aibest.text = MainMenuUI.instance.AIPoints.text;
						}
					}

					else if(CONTROLLER.isMultiPlayer==false){
						if(strikeBy == "computer"){
							int value=int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text);
							MainMenuUI.instance.UserPointsPassAndplay.text = ((100/TrickShotPassPlayUser)+20*TrickShotScript.NoOfHits+value).ToString();
							MainMenuUI.instance.UserPointsPassAndplaySide.text = MainMenuUI.instance.UserPointsPassAndplay.text;

						}
						else if(strikeBy == "user"){
							int value=int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text);
							MainMenuUI.instance.AIPointsPassAndPlay.text = ((100/TrickShotPassPlayUser2)+20*TrickShotScript.NoOfHits+value).ToString();
							MainMenuUI.instance.AIPointsPassAndPlaySide.text = MainMenuUI.instance.AIPointsPassAndPlay.text;
						}
					}
					else{
						// Online, the User labels show the local player and the AI labels the
						// opponent, so the label is chosen by comparing strikeBy with MY_TEAM, and
						// the parsed total is also stored in TrickShotScript.UserPoints or
						// AiPoints.
						if (strikeBy == "computer") {
							if(CONTROLLER.MY_TEAM == CONTROLLER.USER){
								int value=int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text);
								MainMenuUI.instance.AIPointsPassAndPlay.text = ((100/TrickShotPassPlayUser2)+20*TrickShotScript.NoOfHits+value).ToString();
								MainMenuUI.instance.AIPointsPassAndPlaySide.text = MainMenuUI.instance.AIPointsPassAndPlay.text;
								MainMenuUI.instance.MainGameController.TrickShotScript.AiPoints = int.Parse(MainMenuUI.instance.AIPointsPassAndPlaySide.text);
								MainMenuUI.instance.AIPoints.text = MainMenuUI.instance.AIPointsPassAndPlaySide.text;
								MainMenuUI.instance.MainGameController.TrickShotScript.Aibest.text = MainMenuUI.instance.AIPoints.text;
							}else{
								int value=int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text);
								MainMenuUI.instance.UserPointsPassAndplay.text = ((100/TrickShotPassPlayUser2)+20*TrickShotScript.NoOfHits+value).ToString();
								MainMenuUI.instance.UserPointsPassAndplaySide.text = MainMenuUI.instance.UserPointsPassAndplay.text;
								MainMenuUI.instance.MainGameController.TrickShotScript.UserPoints = int.Parse(MainMenuUI.instance.UserPointsPassAndplaySide.text);
								MainMenuUI.instance.UserPoints.text = MainMenuUI.instance.UserPointsPassAndplay.text;
								MainMenuUI.instance.MainGameController.TrickShotScript.UserBest.text = MainMenuUI.instance.UserPointsPassAndplay.text;
							}
						}
						else if(strikeBy == "user"){
							if(CONTROLLER.MY_TEAM == CONTROLLER.USER){
								int value=int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text);
								MainMenuUI.instance.UserPointsPassAndplay.text = ((100/TrickShotPassPlayUser)+20*TrickShotScript.NoOfHits+value).ToString();
								MainMenuUI.instance.UserPointsPassAndplaySide.text = MainMenuUI.instance.UserPointsPassAndplay.text;
								MainMenuUI.instance.MainGameController.TrickShotScript.UserPoints = int.Parse(MainMenuUI.instance.UserPointsPassAndplaySide.text);
								MainMenuUI.instance.UserPoints.text = MainMenuUI.instance.UserPointsPassAndplay.text;
								MainMenuUI.instance.MainGameController.TrickShotScript.UserBest.text = MainMenuUI.instance.UserPointsPassAndplay.text;
							}else{
								int value=int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text);
								MainMenuUI.instance.AIPointsPassAndPlay.text = ((100/TrickShotPassPlayUser)+20*TrickShotScript.NoOfHits+value).ToString();
								MainMenuUI.instance.AIPointsPassAndPlaySide.text = MainMenuUI.instance.AIPointsPassAndPlay.text;
								MainMenuUI.instance.MainGameController.TrickShotScript.AiPoints = int.Parse(MainMenuUI.instance.AIPointsPassAndPlaySide.text);
								MainMenuUI.instance.AIPoints.text = MainMenuUI.instance.AIPointsPassAndPlaySide.text;
								MainMenuUI.instance.MainGameController.TrickShotScript.Aibest.text = MainMenuUI.instance.AIPoints.text;
							}
						}
					}
					boardAction="noevent";
					Invoke("TrickShotAftStrike",2);
					
					// Stats show when both pocketed-coin labels read "0"; this copy is needed
					// because the return below skips the same check at the end of the branch.
					if(MainMenuUI.instance.isFrommpassandPlay == true || CONTROLLER.isMultiPlayer==true){
						if(MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text == "0" && MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text=="0"){
							MainMenuUI.instance.MainGameController.TrickShotScript.ShowTheStatsForTrickShot();
						}
					}
					return;
				}
				boardAction="noevent";

				// Single player: points are 100 / TrickShotNO plus 20 per hit with no earlier
				// total added, so TrickShotNO 4 and 3 hits give 25 + 60 = 85.
				if(CONTROLLER.isMultiPlayer==false){
					TrickShotScript.Points.text=((100/TrickShotNO)+(20*TrickShotScript.NoOfHits)).ToString();
					// The best score per level is kept under "TSBestScore" plus the level as
					// "level|score"; a higher stored score wins, so saving 85 where "3|90" is
					// stored writes "3|90" again.
					int CorrectLevel = PlayerPrefs.GetInt("Level");
					string storeBestScore=(CorrectLevel).ToString()+"|"+TrickShotScript.Points.text;
					if(PlayerPrefs.HasKey("TSBestScore"+CorrectLevel)){
						string Score = PlayerPrefs.GetString("TSBestScore"+CorrectLevel);
						string[] ScoreArray=Score.Split(new char[] { '|' });
						if(int.Parse(ScoreArray[1]) > int.Parse(TrickShotScript.Points.text)){
							storeBestScore=(CorrectLevel).ToString()+"|"+ScoreArray[1];
						}
					}
					PlayerPrefs.SetString("TSBestScore"+CorrectLevel,storeBestScore);
				}

				// Reached only outside pass-and-play and multiplayer, since that path returned
				// above.
				Invoke("TrickShotNextLevel",2);
				
			}
			else{
				// Neither flag set: the next strike is scheduled without scoring.
				boardAction="noevent";
				Invoke("TrickShotAftStrike",2);
			}
			
			if(MainMenuUI.instance.isFrommpassandPlay == true || CONTROLLER.isMultiPlayer==true){
				if(MainMenuUI.instance.NoOfUserPocketedCoinsPassAndPlay.text == "0" && MainMenuUI.instance.NoOfAIPocketedCoinsPassAndPlay.text=="0"){
					MainMenuUI.instance.MainGameController.TrickShotScript.ShowTheStatsForTrickShot();
				}
			}


		} else if (boardAction == "WaitToStopCoinMovement") {
			canIsync=false;
			if(stayStartTime + timeBetweenTheTurn < Time.time){


				CheckForChangingTheTurn();
				AdditionalUpdateForCoinPosition();

				if(winner == string.Empty){
					nextturn = true;
					ChangeStrikerScanReferences();

					coinIndexArrayLength = 0;
					GetCoinsIndexToBeScanForStrikerPosition();

					// Resets the striker placement search to start on the right from
					// strikerInitPosition with neither side limit reached, before
					// PositionTheStriker uses it.
					preferredStrikerPositioningSide = "right";
					strikerTempX = 1;
					strikerOriginX = strikerInitPosition.x;
					preferredStrikerPosition = strikerInitPosition;
					rightSideLimitReached = false;
					leftSideLimitReached = false;

					PositionTheStriker();

					striker.transform.localScale = strikerNormalScale;
					// Undoes the "onHole" state kept for a pocketed striker.
					coin[strikerIndex].coinStatus = "onBoard";

					// action 1081 marks the user's turn and 1001 the computer's; aiming aids are
					// hidden before the turn starts.
					if(strikeBy == "user" ){
						action = 1081;
						directionArrow.SetActive(false);
						BoardDeflection.SetActive(false);
						ghostBall.SetActive(false);
						HitScrollBar.SetActive(false);
						startUserTurn();
						CONTROLLER.isStrikerDoubleClicked = false;
					}
					else if (MainMenuUI.instance.isFrommpassandPlay == true) {
						strikeBy = "user";
						action = 1081;
						directionArrow.SetActive(false);
						BoardDeflection.SetActive(false);
						ghostBall.SetActive(false);
						HitScrollBar.SetActive(false);
						startUserTurn();
						CONTROLLER.isStrikerDoubleClicked = false;
					}
					else if(strikeBy == "computer" ){

						action = 1001;
						startAITurn();
						// Timer mode skips hiding the aids here.
						if(CONTROLLER.gameMode != "Timer"){
							directionArrow.SetActive(false);
							BoardDeflection.SetActive(false);
							ghostBall.SetActive(false);
							HitScrollBar.SetActive(false);
						}
					}
				} 

			}
		}
		else if (coinsCompletedTask == noOfCoins && action == 2 && canIsync == true) {
			Debug.Log ("MultiKmBug Fix===");
			action = 1;
			rejoinvalueUpdate();
		}
	}

	/// <summary>
	/// proccedNext acts as a one-shot skip: when set, this call only clears it; otherwise the shot
	/// is completed with CompleteShot("1").
	/// </summary>
	void proceedNextMove()
	{
		if (!proccedNext)
			CompleteShot ("1");
		else
			proccedNext = false;

	}
	/// <summary>
	/// Scheduled by DrawAll two seconds after settling when the shot is unacknowledged; sends
	/// tempShotMsg with false as the second argument and then clears it, so a repeated call passes
	/// an empty string.
	/// </summary>
	public void ResendTheHitValue(){
		MainMenuUI.instance.googlePlayScript.sendMsg (tempShotMsg, false);
		tempShotMsg = string.Empty;
	}
	/// <summary>
	/// Rejoin counterpart: resends rejoinTempShot, clears it and sets resendrejoin.
	/// </summary>
	public void ResendTheHitValueRejoin(){
		Debug3.text = "temp ::" + rejoinTempShot;
		MainMenuUI.instance.googlePlayScript.sendMsg (rejoinTempShot, false);
		rejoinTempShot = string.Empty;
		resendrejoin = true;
	}

	/// <summary>
	/// Same turn change as the timed "WaitToStopCoinMovement" branch of DrawAll, but without the
	/// delay, nextturn or the pass-and-play branch, and it always hides the aids on a computer
	/// turn.
	/// </summary>
	public void waitCoinmovementfn()
	{
		CheckForChangingTheTurn();
		AdditionalUpdateForCoinPosition();

		if(winner == string.Empty){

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

			striker.transform.localScale = strikerNormalScale;
			coin[strikerIndex].coinStatus = "onBoard";

			if(strikeBy == "user" ){
				action = 1081;
				directionArrow.SetActive(false);
				BoardDeflection.SetActive(false);
				ghostBall.SetActive(false);
				HitScrollBar.SetActive(false);
				startUserTurn();
				CONTROLLER.isStrikerDoubleClicked = false;
			}
			else if(strikeBy == "computer" ){
				Debug6.text="computerstrike33333";
				action = 1001;
				startAITurn();
				directionArrow.SetActive(false);
				BoardDeflection.SetActive(false);
				ghostBall.SetActive(false);
				HitScrollBar.SetActive(false);
			}
		}

		// UpdateCoinsVal is cleared whether or not a winner exists, so received coin state is not
		// checked again on the next settle.
		UpdateCoinsVal = string.Empty;
	}
	/// <summary>
	/// Cancels pending Invoke calls by method name; a renamed method must be renamed here too or
	/// its scheduled call is no longer cancelled.
	/// </summary>
	public void CancelInvokesMainGame()
	{
		CancelInvoke ("TrickShotNextLevel");
		CancelInvoke ("TrickShotAftStrike");
		CancelInvoke ("FakeComputerSetting");
		CancelInvoke ("InitialstartTutorialmainComp");
		CancelInvoke ("InitialstartTutorialmain");
		CancelInvoke ("TossResultSettings");
	}

	/// <summary>
	/// Closes the pause popup, totals points and clears the per-shot flags before moving to the
	/// next trick shot.
	/// </summary>
	public void TrickShotNextLevel(){

		pausebox.SetActive(false);
		MainMenuUI.instance.closeThePausePopup();
		TrickShotScript.TrickShotPointsCalculation();
		TrickShotScript.NoOfHits=0;
		TrickShotCoinDeflected=false;
		isAdditionalCoinMoved=false;
		first=false;

		// Multiplayer goes straight to the next strike; single player destroys the object named
		// TrickShotNO plus "Parent" before TrickShotNO is zeroed, since the name depends on it,
		// then resets and rebuilds the board and shows the result UI.
		if (CONTROLLER.isMultiPlayer) {
			TrickShotScript.CheckTrickShotNoForMulti();
			TrickShotAftStrike();

		}else{
			TrickShotScript.CheckTrickShotNo();
			GameObject demoSripting=GameObject.Find(TrickShotNO+"Parent");
			isTrackingGhostStrikerAppeared=false;
			Destroy(demoSripting);
			TrickShotNO=0;
			TrickShotPassPlayUser=0;
			TrickShotPassPlayUser2=0;
			TrickShotUserNO=0;
			TrickShotAINO=0;
			noOfItems=0;
			ResetTheGame();
			SetForGame();
			TrickhotUI.ShowTheResultUI(true);
		}
		// With the flag just cleared, the check reduces to strikeBy being "user", which returns
		// the striker to positioning with aids hidden.
		CONTROLLER.isStrikerDoubleClicked = false;
		if(CONTROLLER.isStrikerDoubleClicked == false && strikeBy == "user"){
			strikerAction = "positionTheStriker";
			directionArrow.SetActive(false);
			BoardDeflection.SetActive(false);
			ghostBall.SetActive(false);
			HitScrollBar.SetActive(false);
		}
		
		// Points is reset only after TrickShotPointsCalculation has run.
		TrickShotScript.Points.text="0";
	}

	/// <summary>
	/// While paused or while the rejoin screen shows, this reschedules itself every second;
	/// CancelInvoke first keeps only one pending call.
	/// </summary>
	public void TrickShotAftStrike(){

		if (PhotonBoltScript.isPaused == true || MainMenuUI.instance.obj_RejoinScreen.activeSelf == true) {
			CancelInvoke("TrickShotAftStrike");
			Invoke ("TrickShotAftStrike", 1);
			return;
		}
		isTrackingGhostStrikerAppeared=false;
		TrickShotCoinDeflected=false;
		first=false;

		if (CONTROLLER.isMultiPlayer) {
			TrickShotScript.CheckTrickShotNoForMulti();
		}else{
			TrickShotScript.CheckTrickShotNo();
		}


		AdditionalUpdateForCoinPosition();

		if (winner == string.Empty) {

			// Pass-and-play alternates players on each strike by flipping strikeByForPassandPlay.
			if (strikeByForPassandPlay == "user") {
				strikeByForPassandPlay = "computer";
			} else {
				strikeByForPassandPlay = "user";
			}

			ChangeStrikerScanReferences ();

			coinIndexArrayLength = 0;
			GetCoinsIndexToBeScanForStrikerPosition ();

			preferredStrikerPositioningSide = "right";
			strikerTempX = 1;
			strikerOriginX = strikerInitPosition.x;
			preferredStrikerPosition = strikerInitPosition;
			rightSideLimitReached = false;
			leftSideLimitReached = false;

			PositionTheStriker ();

			striker.transform.localScale = strikerNormalScale;
			coin [strikerIndex].coinStatus = "onBoard";

			// A user strike only sets action to 1; a computer strike starts the AI turn with aids
			// hidden.
			if( strikeBy == "user"){
				action = 1;


			}
			else if(strikeBy == "computer"){
				Debug6.text="computerstrike444444444";
				action = 1001;
				startAITurn();
				directionArrow.SetActive(false);
				BoardDeflection.SetActive(false);
				ghostBall.SetActive(false);
				HitScrollBar.SetActive(false);
			}
		} 
		// SetForGame runs even when a winner exists, and isAdditionalCoinMoved is cleared after
		// it.
		SetForGame();
		isAdditionalCoinMoved = false;

		// Match state is saved as a '|' joined string: "0", strikeBy, boardAction, shotNumber,
		// queen fields, strikerAction, both scores, then the two divisors; on the USER team User
		// points come first, otherwise AI points come first.
		if(CONTROLLER.MY_TEAM == CONTROLLER.USER){	

			if (CONTROLLER.isMultiPlayer && PhotonBoltScript.isMultiplayer==false) {
				MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4 = 0 + "" + '|' + MainMenuUI.instance.MainGameController.strikeBy +"|"+MainMenuUI.instance.MainGameController.boardAction+ "|" + MainMenuUI.instance.MainGameController.shotNumber + "|" + MainMenuUI.instance.MainGameController.queenCoveredBy + "|" + MainMenuUI.instance.MainGameController.queenCoveringShot+"|"+MainMenuUI.instance.MainGameController.queenPocketedInThisTurn+"|"+MainMenuUI.instance.MainGameController.isQueenCoverd+"|"+MainMenuUI.instance.MainGameController.strikerAction+"|"+MainMenuUI.instance.UserPointsPassAndplay.text+"|"+ MainMenuUI.instance.AIPointsPassAndPlay.text+"|"+ MainMenuUI.instance.MainGameController.TrickShotPassPlayUser+"|"+MainMenuUI.instance.MainGameController.TrickShotPassPlayUser2;
				MainMenuUI.instance.SetMatchState (MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4);
			}


		}
		else{

			if (CONTROLLER.isMultiPlayer && PhotonBoltScript.isMultiplayer==false) {
				MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4 = 0 + "" + '|' + MainMenuUI.instance.MainGameController.strikeBy +"|"+MainMenuUI.instance.MainGameController.boardAction+ "|" + MainMenuUI.instance.MainGameController.shotNumber + "|" + MainMenuUI.instance.MainGameController.queenCoveredBy + "|" + MainMenuUI.instance.MainGameController.queenCoveringShot+"|"+MainMenuUI.instance.MainGameController.queenPocketedInThisTurn+"|"+MainMenuUI.instance.MainGameController.isQueenCoverd+"|"+MainMenuUI.instance.MainGameController.strikerAction+"|"+MainMenuUI.instance.AIPointsPassAndPlay.text+"|"+MainMenuUI.instance.UserPointsPassAndplay.text+"|"+ MainMenuUI.instance.MainGameController.TrickShotPassPlayUser+"|"+MainMenuUI.instance.MainGameController.TrickShotPassPlayUser2;
				MainMenuUI.instance.SetMatchState (MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4);
			}

		}
	}
	/// <summary>
	/// Multiplayer only hides aids and sets action 1, with no local AI; against a FakePlayer, Timer
	/// mode decides at once and other modes after a random 2 to 6 seconds, as the int Range
	/// excludes its maximum; otherwise the delay is 4 seconds.
	/// </summary>
	public void startAITurn(){
		if(CONTROLLER.isMultiPlayer==true){
			if( CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer){
				directionArrow.SetActive(false);
				BoardDeflection.SetActive(false);
				ghostBall.SetActive(false);
				HitScrollBar.SetActive(false);
			}
			action = 1;
		}
		else if (CONTROLLER.FakePlayer) {
			if (CONTROLLER.gameMode == "Timer") {
				FakeComputerSetting ();
			} else {
				int wait=UnityEngine.Random.Range(2,7);
				Invoke ("FakeComputerSetting", wait);
			}
		} else {
			Invoke ("FakeComputerSetting", 4);
		}
	}

	/// <summary>
	/// Picks the computer's shot: a target coin, a difficulty-based aim error, then striking
	/// parameters, ending with action 11.
	/// </summary>
	public void FakeComputerSetting(){
		if(CONTROLLER.FakePlayer){
			// The int Range(4, 6) yields 4 or 5.
			randomComputerThinkingTime = UnityEngine.Random.Range(4,6);
		}
		GetComputerCoinsOnBoard ();
		
		isDoLoseShot = false;
		// With computerCoinIndex 2 and the queen not yet covered, the target is chosen without
		// coin-to-coin shots; otherwise isNeedCoinToCoin is set.
		if (computerCoinIndex == 2 && queenCoveredBy == string.Empty) {
			isNeedCoinToCoin = false;
			SelectTheComputerCoinToBePocketed ();
		}
		else if(UnityEngine.Random.Range(0, 10) < 0){
			isNeedCoinToCoin = false;
			checkAnyCoinToCoinHitAvailable();
		}
		else{
			isNeedCoinToCoin = true;
			SelectTheComputerCoinToBePocketed ();
		}
		// gameModeIndex 0 and 1 allow an aim error, with larger offsets and error rate at 0, while
		// 2 and multiplayer never miss; for any other case isDoLoseShot stays false from above.
		if (CONTROLLER.gameModeIndex == 0) {
			isDoLoseShot = true;
			strikercollisionX=4f;
			strikercollisionZ=3.8f;
			percentageOfErrors = 8f;
		} else if (CONTROLLER.gameModeIndex == 1) {
			isDoLoseShot = true;
			strikercollisionX=3f;
			strikercollisionZ=2.8f;
			percentageOfErrors = 6f;
		}else if (CONTROLLER.gameModeIndex == 2) {
			isDoLoseShot = false;
			strikercollisionX=1.2f;
			strikercollisionZ=1f;
			percentageOfErrors = 0f;
		}else if (CONTROLLER.isMultiPlayer) {
			isDoLoseShot = false;
			strikercollisionX=1.2f;
			strikercollisionZ=1f;
			percentageOfErrors = 0f;
		}

		// Random.Range(1, 10) gives 1 to 9, so a rate of 8 misses on 1 to 7 (7 in 9) and a rate of
		// 6 on 1 to 5 (5 in 9); a miss shifts the target point back by the offsets in x and z.
		if (isDoLoseShot && Mathf.Abs(UnityEngine.Random.Range(1, 10)) < percentageOfErrors) {
			strikerCollisionVector3.x-=strikercollisionX;
			strikerCollisionVector3.z-=strikercollisionZ;
		}
		SetComputerStrikingParameters ();
		action = 11;
	}
}
