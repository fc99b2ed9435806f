/*
 * Serializes the board and turn state of GameController into pipe-delimited strings and moves them
 * out three ways: PlayerPrefs for resuming a saved game, messages to the opponent through
 * googlePlayScript.sendMsg, and room values through MainMenuUI for rejoining. Each coin encoder
 * first snaps the coin's transform to its 2D point p1 (p1.x becomes world x, p1.y becomes world
 * z), so the scene matches what is written. Coin lists put a "|" before each coin, and network
 * strings start with a numeric tag ("4", "38", "18") as field 0. Points messages list the sender's
 * own side first, and SyncPointsInMultiplayer swaps its read indices by MY_TEAM to undo that.
 * After points are sent, syncCheck compares the match state with the local turn owner and shot
 * number.
 */
using UnityEngine;

public partial class GameController : MonoBehaviour 
{
	public void SaveDataForSavedGame()
	{
		// Builds "|x,y,z,status" per coin, then "|" and strikeBy last. With two coins the result
		// is like "|1.5,0,2,onBoard|3,0,-4,onHole|user"; y is always 0 and the status is the full
		// word, unlike the one-letter network codes.
		string data = string.Empty;
		for (int i = 0; i < noOfCoins; i++)
		{
			
			Vector3 pos = new Vector3(coin[i].p1.x, 0, coin[i].p1.y);
			coin[i].clip.transform.position = pos;
			data += "|";
			data += pos.x + "," + pos.y + "," + pos.z + "," + coin[i].coinStatus;	
		}
		
		data = data + "|" +  strikeBy;
      
		// Thirteen turn counters joined by "|" in a fixed order; the same order is built as
		// turnChange in the network encoders below.
		string othervalues = noOfCoinsPocketedInThisTurn+"|"+queenCoveringShot+"|"+strikerPocketedInThisTurn+"|"+queenPocketedInThisTurn+"|"+queenCoveredBy+"|"+blackPocketedInThisTurn+"|"+whitePocketedInThisTurn+"|"+noOfPocketedFreeStyleCoinsByUser+"|"+noOfPocketedFreeStyleCoinsByAI+"|"+FreestyleUserPts+"|"+FreestyleAIPts+"|"+noOfPocketedWhiteCoinsnew+"|"+noOfPocketedBlackCoinsnew;

		// Only FreeStyle and BlackWhite are saved, each under its own keys; in any other mode
		// nothing is written to PlayerPrefs.
		if(CONTROLLER.gameMode=="FreeStyle")
		{
			PlayerPrefs.SetString ("SavedGameDataFreeStyle", data);
			PlayerPrefs.SetString ("turnChangeFreeStyle",othervalues);

		}else if(CONTROLLER.gameMode=="BlackWhite")
		{
			PlayerPrefs.SetString ("SavedGameDataBlackWhite", data);
			PlayerPrefs.SetString ("turnChangeBlackWhite",othervalues);
			// BlackWhite also stores which colour each side plays, as "userCoin|computerCoin".
			string userCoincolour = userCoin+"|"+computerCoin;
			PlayerPrefs.SetString ("userCoinBlackWhite",userCoincolour);
		}

	}

	/// <summary>
	/// Lets other objects cancel a pending Invoke on this controller by method name.
	/// </summary>
	public void cancelTheInvoke(string name)
	{
		CancelInvoke(name);
	}
	
	/// <summary>
	/// Restores the striker, its placement limits and its aim arrow for whoever strikes next after
	/// a rejoin; a strikeBy other than "user" or "computer" changes nothing.
	/// </summary>
	public void strikerPositionafterRejoin()
	{
		
		if (strikeBy == "user")
		{
			
			// The scan rectangle extends two striker radii beyond the left and right boundary
			// objects on both axes.
			strikerScanPointLeftTop.x = userLeftBoundary.transform.position.x - strikerRadius * 2;
			strikerScanPointLeftTop.y = userLeftBoundary.transform.position.z + strikerRadius * 2;
			strikerScanPointRightBottom.x = userRightBoundary.transform.position.x + strikerRadius * 2;
			strikerScanPointRightBottom.y = userRightBoundary.transform.position.z - strikerRadius * 2;
			
			strikerPositionLeftBoundary = userLeftBoundary;
			strikerPositionRightBoundary = userRightBoundary;
			
			strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(163));
			
			striker.transform.position = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(163));
			
			// The int overload of Random.Range excludes its upper bound, giving -2, -1, 0 or 1; 0
			// is then replaced by 2, so the angle is never exactly 0.
			strikerAngle = UnityEngine.Random.Range(-2, 2);
			
			if (strikerAngle == 0)
				strikerAngle = 2;
			
			// Wraps negatives into 0..359, so -2 becomes 358 while 1 and 2 stay as they are.
			strikerAngle = (strikerAngle + 360) % 360;
			
			// The arrow's yaw is the striker angle less 90 degrees.
			directionArrow.transform.eulerAngles = new Vector3(0, strikerAngle - 90, 0);
		}
		else if (strikeBy == "computer")
		{
			
			// Gives 250 to 254; the modulo leaves those values unchanged.
			strikerAngle = UnityEngine.Random.Range(250, 255);
			strikerAngle = (strikerAngle + 360) % 360;
			
			directionArrow.transform.eulerAngles = new Vector3(0, strikerAngle - 90, 0);
			
			// In TrickShot the computer's turn is still placed on the user's side of the board at
			// z = -163, instead of the computer side at +163.
			if(CONTROLLER.gameMode=="TrickShot")
			{
				strikerScanPointLeftTop.x = userLeftBoundary.transform.position.x - strikerRadius * 2;
				strikerScanPointLeftTop.y = userLeftBoundary.transform.position.z + strikerRadius * 2;
				strikerScanPointRightBottom.x = userRightBoundary.transform.position.x + strikerRadius * 2;
				strikerScanPointRightBottom.y = userRightBoundary.transform.position.z - strikerRadius * 2;
				
				strikerPositionLeftBoundary = userLeftBoundary;
				strikerPositionRightBoundary = userRightBoundary;
				
				strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(163));
				
				striker.transform.position = new Vector3(strikerInitPosition.x, 0.01f, -Mathf.Abs(163));
			}else
			{
				strikerScanPointLeftTop.x = computerLeftBoundary.transform.position.x - strikerRadius * 2;
				strikerScanPointLeftTop.y = computerLeftBoundary.transform.position.z + strikerRadius * 2;
				strikerScanPointRightBottom.x = computerRightBoundary.transform.position.x + strikerRadius * 2;
				strikerScanPointRightBottom.y = computerRightBoundary.transform.position.z - strikerRadius * 2;
				
				strikerPositionLeftBoundary = computerLeftBoundary;
				strikerPositionRightBoundary = computerRightBoundary;
				
				strikerInitPosition = new Vector3(strikerInitPosition.x, 0.01f, Mathf.Abs(163));
				
				striker.transform.position = new Vector3(strikerInitPosition.x, 0.01f, Mathf.Abs(163));	
			}

		}
	}

	/// <summary>
	/// The match state must have at least four "|" fields; field 1 is compared with strikeBy and
	/// field 3 with shotNumber, and any difference triggers rejoinvalueUpdate.
	/// </summary>
	void syncCheck()
	{
		string x = ObjMainMenu.GetMatchState ();
		string[] stateString = x.Split ('|');

	
		if(strikeBy != stateString[1].ToString() || shotNumber.ToString() != stateString[3]){
			
			rejoinvalueUpdate();
		}
		
	}

	/// <summary>
	/// Encodes coins like PostUpdateVector but sends them under tag "38", and repositions the
	/// striker locally.
	/// </summary>
	public void PostUpdateVectorForRejoin()
	{
		aPos = string.Empty;
		string status =string.Empty;

		for (int i = 0; i < noOfCoins; i++)
		{
			Debug.Log("kmkmkmkmm-=="+coin[i].clip.gameObject.name);
		
			Vector3 pos = new Vector3(coin[i].p1.x, 0, coin[i].p1.y);
			coin[i].clip.transform.position = pos;
			// Status letters are B, M and H; any other coinStatus leaves the field empty, because
			// status is reset after each coin.
			if (coin[i].coinStatus == "onBoard")
			{
				status = "B";
			}
			else if (coin[i].coinStatus == "onMenu")
			{
				status = "M";
			}
			else if (coin[i].coinStatus == "onHole")
			{
				status = "H";
			}
			aPos += "|";
			// Rounds to two decimals: 1.234 becomes Round(123.4) / 100 = 1.23. The y coordinate is
			// dropped, so each coin is "x,z,status".
			pos.x = (Mathf.Round(pos.x * 100) / 100);
			pos.z = (Mathf.Round(pos.z * 100) / 100);
			aPos += pos.x + "," + pos.z + "," + status;
			status = string.Empty;
		}


		if (CONTROLLER.isMultiPlayer)
		{
            turnChange =  noOfCoinsPocketedInThisTurn+"|"+queenCoveringShot+"|"+strikerPocketedInThisTurn+"|"+queenPocketedInThisTurn+"|"+queenCoveredBy+"|"+blackPocketedInThisTurn+"|"+whitePocketedInThisTurn+"|"+noOfPocketedFreeStyleCoinsByUser+"|"+noOfPocketedFreeStyleCoinsByAI+"|"+FreestyleUserPts+"|"+FreestyleAIPts+"|"+noOfPocketedWhiteCoinsnew+"|"+noOfPocketedBlackCoinsnew;

          

			MainMenuUI.instance.googlePlayScript.sendMsg("38" + aPos, false);

            // The first test holds either way, so the striker is repositioned exactly when
            // PhotonBoltScript.isMultiplayer is false.
            if(CONTROLLER.isFromGameOn ||!CONTROLLER.isFromGameOn)
            {
				if(!PhotonBoltScript.isMultiplayer)
				{
					MainMenuUI.instance.MainGameController.strikerPositionafterRejoin();
				}
               
            }

		}
    }

	/// <summary>
	/// Produces "4|x,z,S|...$" followed by the thirteen turnChange counters, with "$" separating
	/// the coin list from the counters.
	/// </summary>
	public void PostUpdateVector()
	{

		aPos = string.Empty;
		string status =string.Empty;
		for (int i = 0; i < noOfCoins; i++)
		{
			Vector3 pos = new Vector3(coin[i].p1.x, 0, coin[i].p1.y);
			coin[i].clip.transform.position = pos;
			if (coin[i].coinStatus == "onBoard")
			{
				status = "B";
			}
			else if (coin[i].coinStatus == "onMenu")
			{
				status = "M";
			}
			else if (coin[i].coinStatus == "onHole")
			{
				status = "H";
			}
			aPos += "|";
			pos.x = (Mathf.Round(pos.x * 100) / 100);
			pos.z = (Mathf.Round(pos.z * 100) / 100);
			aPos += pos.x + "," + pos.z + "," + status;
			status = string.Empty;
		}

        if (CONTROLLER.isMultiPlayer)
        {
            turnChange = noOfCoinsPocketedInThisTurn+"|"+queenCoveringShot+"|"+strikerPocketedInThisTurn+"|"+queenPocketedInThisTurn+"|"+queenCoveredBy+"|"+blackPocketedInThisTurn+"|"+whitePocketedInThisTurn+"|"+noOfPocketedFreeStyleCoinsByUser+"|"+noOfPocketedFreeStyleCoinsByAI+"|"+FreestyleUserPts+"|"+FreestyleAIPts+"|"+noOfPocketedWhiteCoinsnew+"|"+noOfPocketedBlackCoinsnew;

            // The message is kept in rejoinPostUpdate even when it is not sent, and it is sent
            // only when PhotonBoltScript.isMultiplayer is true.
            rejoinPostUpdate = "4" + aPos + "$" + turnChange;
            if ((CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn)&&PhotonBoltScript.isMultiplayer)
            {
				
                
                MainMenuUI.instance.googlePlayScript.sendMsg("4" + aPos + "$" + turnChange, false);
                rejoinPostUpdate = "4" + aPos + "$" + turnChange;
            }
           
        }
	}
	/// <summary>
	/// Forwards to waitCoinmovementfn.
	/// </summary>
	void PostUpdateVector1()
	{
		waitCoinmovementfn ();
	}

	/// <summary>
	/// Same "4" message as PostUpdateVector, but it goes to the room through SetCoinPositionInRoom
	/// by way of photonGui.rejoinVariable2 instead of being sent directly.
	/// </summary>
	public void PostUpdateVectorForUser2()
	{
		
		aPos = string.Empty;
		string status =string.Empty;
		for (int i = 0; i < noOfCoins; i++)
		{
			Vector3 pos = new Vector3(coin[i].p1.x, 0, coin[i].p1.y);
			coin[i].clip.transform.position = pos;
			if (coin[i].coinStatus == "onBoard")
			{
				status = "B";
			}
			else if (coin[i].coinStatus == "onMenu")
			{
				status = "M";
			}
			else if (coin[i].coinStatus == "onHole")
			{
				status = "H";
			}
			aPos += "|";
			pos.x = (Mathf.Round(pos.x * 100) / 100);
			pos.z = (Mathf.Round(pos.z * 100) / 100);
			aPos += pos.x + "," + pos.z + "," + status;
			status = string.Empty;
		}

        if (CONTROLLER.isMultiPlayer)
        {
            turnChange = noOfCoinsPocketedInThisTurn+"|"+queenCoveringShot+"|"+strikerPocketedInThisTurn+"|"+queenPocketedInThisTurn+"|"+queenCoveredBy+"|"+blackPocketedInThisTurn+"|"+whitePocketedInThisTurn+"|"+noOfPocketedFreeStyleCoinsByUser+"|"+noOfPocketedFreeStyleCoinsByAI+"|"+FreestyleUserPts+"|"+FreestyleAIPts+"|"+noOfPocketedWhiteCoinsnew+"|"+noOfPocketedBlackCoinsnew;
            MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable2 = "4" + aPos + "$" + turnChange;
            MainMenuUI.instance.SetCoinPositionInRoom(MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable2);
        }
	}

	/// <summary>
	/// Finishes the shot with the argument "1".
	/// </summary>
	private void completeShotForRejoin()
	{
		CompleteShot("1");
	}
	 
	/// <summary>
	/// Sends "18|" with the sender's own side first: for the USER team the user counts lead,
	/// otherwise the AI counts lead.
	/// </summary>
	public void SendThePointsToTheOpponent()
	{
		if (CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode == "Timer")
		{
			if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
			{
				MainMenuUI.instance.googlePlayScript.sendMsg("18|" + noOfPocketedFreeStyleCoinsByUser + "|" + noOfPocketedFreeStyleCoinsByAI+"|"+FreestyleUserPts+"|"+FreestyleAIPts,false);

				// The local labels are filled before any reply arrives, so UserPoints always shows
				// this player's own score.
				ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString ();
				ObjMainMenu.AIPoints.text = FreestyleAIPts.ToString ();
			}
			else
			{
				MainMenuUI.instance.googlePlayScript.sendMsg("18|" + noOfPocketedFreeStyleCoinsByAI + "|" + noOfPocketedFreeStyleCoinsByUser+"|"+FreestyleAIPts+"|"+FreestyleUserPts,false);
				// On the COMPUTER side this player's score is held in the AI fields, so the labels
				// are swapped to keep this player's score under UserPoints.
				ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString ();
				ObjMainMenu.UserPoints.text = FreestyleAIPts.ToString ();
			}
		}
		else if (CONTROLLER.gameMode == "BlackWhite"  || CONTROLLER.gameMode == "Tournament")
		{
			if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
			{
				// BlackWhite and Tournament send only the pocketed counts, with white first for
				// the USER team and black first otherwise.
				MainMenuUI.instance.googlePlayScript.sendMsg("18|" + noOfPocketedWhiteCoinsnew + "|" + noOfPocketedBlackCoinsnew,false);
			}
			else
			{
				MainMenuUI.instance.googlePlayScript.sendMsg("18|" + noOfPocketedBlackCoinsnew + "|" + noOfPocketedWhiteCoinsnew,false);
			}
		}

		// Only the non-Photon-Bolt multiplayer path checks the turn state after sending.
		if(CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
		{
			syncCheck ();
		}
    }


	/// <summary>
	/// Writes the same "18|" strings into photonGui.rejoinVariable3 and the room through
	/// SetPointsInRoom.
	/// </summary>
	public void SetThePointsToRoomProps()
	{

		
		
		if (CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode == "Timer")
		{
			if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
			{
				MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable3 = "18|" + noOfPocketedFreeStyleCoinsByUser + "|" + noOfPocketedFreeStyleCoinsByAI+"|"+FreestyleUserPts+"|"+FreestyleAIPts;
				MainMenuUI.instance.SetPointsInRoom(MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable3);

					}
			else if(CONTROLLER.MY_TEAM==CONTROLLER.COMPUTER)
			{
				MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable3 ="18|" + noOfPocketedFreeStyleCoinsByAI + "|" + noOfPocketedFreeStyleCoinsByUser+"|"+FreestyleAIPts+"|"+FreestyleUserPts;
				MainMenuUI.instance.SetPointsInRoom(MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable3);
			}
		}
		else if (CONTROLLER.gameMode == "BlackWhite"  || CONTROLLER.gameMode == "Tournament")
		{
			// Unlike SendThePointsToTheOpponent, this branch always stores white before black,
			// whatever MY_TEAM is.
			MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable3 ="18|" + noOfPocketedWhiteCoinsnew + "|" + noOfPocketedBlackCoinsnew;
			MainMenuUI.instance.SetPointsInRoom(MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable3);
		}
		 
	}


	/// <summary>
	/// Reads a "18|" message from the opponent; x[0] is the tag. FreeStyle and Timer need five
	/// fields and BlackWhite needs three, each numeric, or int.Parse throws.
	/// </summary>
	public void SyncPointsInMultiplayer(string points)
	{
         
      
		string[] x = points.Split('|');
		if (CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode == "Timer")
		{
			if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
			{
			
				// The sender put its own side first, so a USER receiver reads its own values from
				// the second slot of each pair. For example, "18|3|5|30|50" gives user coins 5, AI
				// coins 3, user points 50 and AI points 30.
				noOfPocketedFreeStyleCoinsByUser = int.Parse (x[2]);
				noOfPocketedFreeStyleCoinsByAI = int.Parse (x[1]);
				FreestyleUserPts = int.Parse (x[4]);
				FreestyleAIPts = int.Parse (x[3]);

				ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedFreeStyleCoinsByUser.ToString ();
				ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedFreeStyleCoinsByAI.ToString ();
				ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString ();
				ObjMainMenu.AIPoints.text = FreestyleAIPts.ToString ();

			}
			else
			{
			
				// A non-USER receiver takes the fields in order, and the labels are swapped so its
				// own counts appear under the User labels.
				noOfPocketedFreeStyleCoinsByUser = int.Parse (x[1]);
				noOfPocketedFreeStyleCoinsByAI = int.Parse (x[2]);
				FreestyleUserPts = int.Parse (x[3]);
				FreestyleAIPts = int.Parse (x[4]);

				ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedFreeStyleCoinsByUser.ToString ();
				ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedFreeStyleCoinsByAI.ToString ();
				ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString ();
				ObjMainMenu.UserPoints.text = FreestyleAIPts.ToString ();
			}
		}
		else if (CONTROLLER.gameMode == "BlackWhite"  || CONTROLLER.gameMode == "Tournament")
		{
			if(CONTROLLER.MY_TEAM==CONTROLLER.USER)
			{
			
				// Same swap for colours: a USER receiver reads white from x[2] and black from
				// x[1].
				noOfPocketedWhiteCoinsnew = int.Parse (x[2]);
				noOfPocketedBlackCoinsnew = int.Parse (x[1]);
				ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedWhiteCoinsnew.ToString ();
				ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedBlackCoinsnew.ToString ();
			}
			else
			{
			
				noOfPocketedWhiteCoinsnew = int.Parse (x[1]);
				noOfPocketedBlackCoinsnew = int.Parse (x[2]);
				ObjMainMenu.NoOfUserPocketedCoins.text = noOfPocketedBlackCoinsnew.ToString ();
				ObjMainMenu.NoOfAIPocketedCoins.text = noOfPocketedWhiteCoinsnew.ToString ();
			}
		}


	}
}
