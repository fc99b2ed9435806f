/*
 * Handles the chat tab switch, the end-of-board winner and penalty decisions, and putting a due
 * coin back near the board centre. The winner checks read the pocket counters together with
 * queenCoveredBy and strikeBy. They then either set winner and winnerScore, or pay coins back as
 * penalties, setting newToast before each payment and setting changeOfTurn afterwards. In
 * Tournament mode the result is appended to pipe-separated PlayerPrefs strings. To place a due
 * coin, InitAndGetAllCoinsInTheCircle must run first to reset the search state and collect coins
 * within 70 units of the origin; PlaceTheDueInTheCircle then tries spots spiralling outward from
 * the centre until one is free.
 */
using UnityEngine;

public partial class GameController : MonoBehaviour {

	/// <summary>
	/// The tab number comes from the tag of the object UICamera reports as selected. Tab 0 shows
	/// the text panel, and any other number shows the emoticon panel.
	/// </summary>
	public void ShowTheChatList(){
		InGameChat.instance.hideChatPanel ();
		// Int32.Parse throws if the selected object's tag is not a plain integer, so every tab
		// button needs a numeric tag.
		int tab = System.Int32.Parse (UICamera.selectedObject.tag);
		if (tab == 0) {
			chat = false;
			text = true;
			emoji = false;
			chatEmoticonsPanel.SetActive (false);	//used for chat
			chatTextPanel.SetActive (true);		//used for chat
				// Each background is set opposite to its panel: with the text panel open,
				// chatTextBg is hidden and chatEmojiBg is shown.
				chatTextBg.SetActive (false);
				chatEmojiBg.SetActive (true);
			chatIngamechatBg.SetActive (true);
			chatTextScrollview.ResetPosition();	//used for chat
		} else {
			// Reached for tab 1, tab 2 and any other non-zero tag.
			chat = false;
			text = false;
			emoji = true;
			chatTextPanel.SetActive (false);			//used for chat
			chatEmoticonsPanel.SetActive (true);		//used for chat
				chatTextBg.SetActive (true);
				chatEmojiBg.SetActive (false);
			chatIngamechatBg.SetActive (true);
			chatEmoticonsScrollview.ResetPosition();	//used for chat
		}
		// Only tab 2 shows chatToggle, and tab 2 has already taken the emoticon branch above.
		if (tab == 2) {
			chatToggle.SetActive (true);
		}
		else{
			chatToggle.SetActive (false);
		}
	}
	/// <summary>
	/// Shows the emoticon panel and sets both tab toggles to match, so the UI opens on emoticons
	/// whatever tab was used last.
	/// </summary>
	public void setDefaultSelectionAsEmoticons(){					//method used for chat
		chatTextPanel.SetActive (false);
		textTabToggle.Set (false);
		chatEmoticonsPanel.SetActive (true);
		emoticonTabToggle.Set (true);
		chatEmoticonsScrollview.ResetPosition();	//used for chat
		isResetChat = false;
	}

	//This method is used to fix the queen covering bug in multiplayer mode
	void QueenHideBugFix()
	{	
		// Acts only once c10 has a z position beyond 10000. The coin is put back into the circle
		// when neither red coin indicator is active, except in one case: the queen is uncovered
		// and queenCoveringShot is set.
		if (c10.transform.position.z > 10000)
		{
			if (queenCoveredBy == string.Empty)
			{
				if (!queenCoveringShot)
				{
					if (!ObjMainMenu.UserRedCoin.activeSelf && !ObjMainMenu.AIRedCoin.activeSelf)
					{
						// InitAndGetAllCoinsInTheCircle must come first: it zeroes the spiral
						// search state and fills coinsInTheCircleArray, and PlaceTheDueInTheCircle
						// reads both.
						var queenCoin = coin[queenIndex];
						InitAndGetAllCoinsInTheCircle();
						PlaceTheDueInTheCircle(queenCoin);
					}
				}
			}
			else
			if (!ObjMainMenu.UserRedCoin.activeSelf && !ObjMainMenu.AIRedCoin.activeSelf)
			{
				var queenCoin = coin[queenIndex];
				InitAndGetAllCoinsInTheCircle();
				PlaceTheDueInTheCircle(queenCoin);
			}
		}
	}

	/// <summary>
	/// Decides the board result in multiplayer from the "new" pocket counters, where 9 is the count
	/// for a finished colour. It either sets winner and winnerScore or applies the penalty for
	/// finishing a colour without covering the queen. The white and black roles swap with
	/// CONTROLLER.MY_TEAM. A finished colour goes to the user's side when MY_TEAM is USER and to
	/// the computer's side when MY_TEAM is COMPUTER.
	/// </summary>
	void CheckForPossibleWinnerMulti(){

		Resultui.ResultReason.text = string.Empty;

		// Cleared on every check so the result screen can show a new result after this decision.
		MainMenuUI.instance.MainGameController.ResultScreenScript.ShowreultOnce=false;

			if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
		{
			// Completion is tested against a literal 9 here, but the penalty branches below
			// compare against maxColoredCoins.
			if (noOfPocketedWhiteCoinsnew == 9)
			{
				if (queenCoveredBy != string.Empty)
				{
					//if queen is covered
					winner = "user";
					// The score is 9 minus the opponent's pocketed coins, plus 3 for the listed
					// queen combinations. Example: black 5 pocketed, queen covered by user, strike
					// by user gives 9 - 5 + 3 = 7.
					winnerScore = 9 - noOfPocketedBlackCoinsnew;
					if (queenCoveredBy == "user" && strikeBy == "user")
					{
						winnerScore = winnerScore + 3;
					}
					else if (queenCoveredBy == "computer" && strikeBy == "computer")
					{
						// This combination, and any combination not listed, keeps the base score.
						winnerScore = winnerScore;
					}
					else if (queenCoveredBy == "user" && strikeBy == "computer")
					{
						winnerScore = winnerScore + 3;
					}
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedWhiteCoinsnew == maxColoredCoins && strikeBy == "user")
				{
					// This branch, and the next one, can be reached only when maxColoredCoins
					// equals 9, because the white count is already 9. The striker whose colour is
					// finished pays two white coins back, and the computer also pays a black coin
					// if black is finished too.
					for (var i = 0; i < 2; i++)
					{
						newToast = true;
						PayTheWhiteCoinAsPenalty("user");
					}
					if (noOfPocketedBlackCoinsnew == maxColoredCoins)
						PayTheBlackCoinAsPenalty("computer");

					// The penalty ends the striker's turn, and no winner is set, so play
					// continues.
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");

				}
				else if (queenCoveredBy == string.Empty && noOfPocketedWhiteCoinsnew == maxColoredCoins && strikeBy == "computer")
				{
					// When the computer made the stroke, one black and one white coin are paid
					// back; newToast is raised again before each payment.
					newToast = true;
					PayTheBlackCoinAsPenalty("computer");
					newToast = true;
					PayTheWhiteCoinAsPenalty("user");
					if (noOfPocketedBlackCoinsnew == maxColoredCoins)
						PayTheBlackCoinAsPenalty("computer");
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
				else
				{
					//queen not covered so computer has won the game
					winner = "computer";
					// The queen was not covered and no penalty case matched, so the score is a
					// flat 4 whatever the coin counts are.
					winnerScore = 4;
				}
			}
			else if (noOfPocketedBlackCoinsnew == 9)
			{
				if (queenCoveredBy != string.Empty)
				{
					winner = "computer";
					// Same scoring as the white case with the colours swapped, so the +3 goes to
					// the combinations favouring the computer.
					winnerScore = 9 - noOfPocketedWhiteCoinsnew;
					if (queenCoveredBy == "user" && strikeBy == "user")
					{
						winnerScore = winnerScore;
					}
					else if (queenCoveredBy == "computer" && strikeBy == "computer")
					{
						winnerScore = winnerScore + 3;
					}
					else if (queenCoveredBy == "computer" && strikeBy == "user")
					{
						winnerScore = winnerScore + 3;
					}
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedBlackCoinsnew == maxColoredCoins && strikeBy == "user")
				{
					newToast = true;
					PayTheBlackCoinAsPenalty("computer");
					newToast = true;
					PayTheWhiteCoinAsPenalty("user");
					if (noOfPocketedWhiteCoinsnew == maxColoredCoins)
						PayTheWhiteCoinAsPenalty("user");
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedBlackCoinsnew == maxColoredCoins && strikeBy== "computer")
				{
					// The computer finished black without covering the queen on its own stroke, so
					// it pays two black coins back.
					for (var i = 0; i < 2; i++)
					{
						newToast = true;
						PayTheBlackCoinAsPenalty("computer");
					}
					if (noOfPocketedWhiteCoinsnew == maxColoredCoins)
						PayTheWhiteCoinAsPenalty("user");
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
				else
				{
					//queen not covered so user has won the game
					winner = "user";
					winnerScore = 4;
				}
			}
		}
		else if (CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER)
		{
			// Mirror of the USER branch: finishing white here makes the computer's side the
			// winner.
			if (noOfPocketedWhiteCoinsnew == 9)
			{
				if (queenCoveredBy != string.Empty)
				{
					//if queen is covered
					winner = "computer";
					winnerScore = 9 - noOfPocketedBlackCoinsnew;
					if (queenCoveredBy == "user" && strikeBy == "user")
					{
						winnerScore = winnerScore + 3;
					}
					else if (queenCoveredBy == "computer" && strikeBy == "computer")
					{
						winnerScore = winnerScore;
					}
					else if (queenCoveredBy == "user" && strikeBy == "computer")
					{
						winnerScore = winnerScore + 3;
					}
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedWhiteCoinsnew == maxColoredCoins && strikeBy == "computer")
				{
					// When the computer finishes white uncovered, it pays one black and one white
					// coin back, plus another black if black is also finished.
					newToast = true;
					PayTheBlackCoinAsPenalty("computer");
					newToast = true;
					PayTheWhiteCoinAsPenalty("user");
					if (noOfPocketedBlackCoinsnew == maxColoredCoins)
						PayTheBlackCoinAsPenalty("computer");
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedWhiteCoinsnew == maxColoredCoins && strikeBy == "user")
				{
					for (var i = 0; i < 2; i++)
					{
						newToast = true;
						PayTheWhiteCoinAsPenalty("user");
					}
					if (noOfPocketedBlackCoinsnew == maxColoredCoins)
						PayTheBlackCoinAsPenalty("computer");
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
				else
				{
					//queen not covered so user has won the game
					winner = "user";
					winnerScore = 4;
				}
			}
			else if (noOfPocketedBlackCoinsnew == 9)
			{
				if (queenCoveredBy != string.Empty)
				{
					winner = "user";
					winnerScore = 9 - noOfPocketedWhiteCoinsnew;
					if (queenCoveredBy == "user" && strikeBy == "user")
					{
						winnerScore = winnerScore;
					}
					else if (queenCoveredBy == "computer" && strikeBy == "computer")
					{
						winnerScore = winnerScore + 3;
					}
					else if (queenCoveredBy == "computer" && strikeBy == "user")
					{
						winnerScore = winnerScore + 3;
					}
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedBlackCoinsnew == maxColoredCoins && strikeBy == "computer")
				{
					for (var i = 0; i < 2; i++)
					{
						newToast = true;
						PayTheBlackCoinAsPenalty("computer");
					}
					if (noOfPocketedWhiteCoinsnew == maxColoredCoins)
						PayTheWhiteCoinAsPenalty("user");
					changeOfTurn = true;
					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedBlackCoinsnew == maxColoredCoins && strikeBy == "user")
				{
					newToast = true;
					PayTheBlackCoinAsPenalty("computer");
					newToast = true;
					PayTheWhiteCoinAsPenalty("user");
					if (noOfPocketedWhiteCoinsnew == maxColoredCoins)
						PayTheWhiteCoinAsPenalty("user");
					changeOfTurn = true;
					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
				else
				{
					//queen not covered so computer has won the game
					winner = "computer";
					winnerScore = 4;
				}
			}
		}
		// winner is not cleared in this method, so the recording below acts on whatever value the
		// field holds after the branches above.
		if (CONTROLLER.gameMode == "Tournament")
		{
			if (winner != string.Empty)
			{
				// The board counter goes up once per decided board; GetInt returns 0 when the key
				// is missing, so the first board stores 1.
				int no = PlayerPrefs.GetInt("TournamentBoardNoMulti");
				no++;
				PlayerPrefs.SetInt("TournamentBoardNoMulti", no);
			}
			if (winner == "user")
			{
				string sc;
				if (PlayerPrefs.HasKey("TournamentUserPtMulti"))
				{
					sc = PlayerPrefs.GetString("TournamentUserPtMulti");
					// The winner's score is appended with a "|" separator. Example: "7" after a
					// second win of 5 becomes "7|5".
					sc = sc + "|" + winnerScore;
					PlayerPrefs.SetString("TournamentUserPtMulti", sc);
				}
				else
				{
					sc = winnerScore.ToString();
					PlayerPrefs.SetString("TournamentUserPtMulti", sc);
				}
				// The loser gets a "|0" entry, so the user and AI strings keep one entry per
				// decided board and stay the same length.
				if (PlayerPrefs.HasKey("TournamentAIPtMulti"))
				{
					sc = PlayerPrefs.GetString("TournamentAIPtMulti");
					sc = sc + "|0";
					PlayerPrefs.SetString("TournamentAIPtMulti", sc);
				}
				else
				{
					sc = "0";
					PlayerPrefs.SetString("TournamentAIPtMulti", sc);
				}
			}
			else if (winner == "computer")
			{
				string sc;
				if (PlayerPrefs.HasKey("TournamentAIPtMulti"))
				{
					sc = PlayerPrefs.GetString("TournamentAIPtMulti");
					sc = sc + "|" + winnerScore;
					PlayerPrefs.SetString("TournamentAIPtMulti", sc);
				}
				else
				{
					sc = winnerScore.ToString();
					PlayerPrefs.SetString("TournamentAIPtMulti", sc);
				}
				if (PlayerPrefs.HasKey("TournamentUserPtMulti"))
				{
					sc = PlayerPrefs.GetString("TournamentUserPtMulti");
					sc = sc + "|0";
					PlayerPrefs.SetString("TournamentUserPtMulti", sc);
				}
				else
				{
					sc = "0";
					PlayerPrefs.SetString("TournamentUserPtMulti", sc);
				}
			}
		}
	}
	/// <summary>
	/// Single-device version of the winner check, which uses the plain pocket counters and
	/// maxColoredCoins. A colour with the queen covered by its side is finished at maxColoredCoins
	/// + 1, and without it at maxColoredCoins. It is split first by who struck and then by that
	/// side's colour.
	/// </summary>
	void CheckForPossibleWinner()
	{
		if (strikeBy == "user")
		{
			if (userCoin == "white")
			{
				// Example with maxColoredCoins 9: user is white, covered the queen, white count 10
				// and black count 4 give (9 - 4) + 3 = 8.
				if (queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins + 1)
				{
					winner = "user";
					winnerScore = (maxColoredCoins - noOfPocketedBlackCoins) + 3;
				}
				// This is a separate if, not an else, so it is tested even when the check above
				// matched. Score example: black count 5 gives 9 - (5 - 1) = 5.
				if (queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					winner = "user";
					winnerScore = maxColoredCoins - (noOfPocketedBlackCoins - 1);
				}
				// An else-if chain starts here; a match anywhere in it overwrites winner and
				// winnerScore set by the two checks above.
				if (queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins)
				{
					winner = "computer";
					winnerScore = maxColoredCoins - (noOfPocketedWhiteCoins - 1);
				}
				else if (queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins + 1)
				{
					winner = "computer";
					winnerScore = (maxColoredCoins - noOfPocketedWhiteCoins) + 3;
				}
				else if (queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					// The user finished their own colour without covering the queen, and the queen
					// was not pocketed this turn, so two white coins are paid back and the turn
					// passes.
					for (var i = 0; i < 2; i++)
					{
						newToast = true;
						PayTheWhiteCoinAsPenalty("user");
					}
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "PENALTY FOR NOT COVERING THE QUEEN");
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedBlackCoins == maxColoredCoins)
				{
					// The user finished the opponent's colour while the queen was uncovered. One
					// white and one black coin are paid back, both charged to "user".
					newToast = true;
					PayTheWhiteCoinAsPenalty("user");
					newToast = true;
					PayTheBlackCoinAsPenalty("user");
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
			}
			else if (userCoin == "black")
			{
				// Mirror of the white case with the colours swapped.
				if (queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins + 1)
				{
					winner = "user";
					winnerScore = (maxColoredCoins - noOfPocketedWhiteCoins) + 3;
				}
				if (queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins)
				{
					winner = "user";
					winnerScore = maxColoredCoins - (noOfPocketedWhiteCoins - 1);
				}
				if (queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					winner = "computer";
					winnerScore = maxColoredCoins - (noOfPocketedBlackCoins - 1);
				}
				else if (queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins + 1)
				{
					winner = "computer";
					winnerScore = (maxColoredCoins - noOfPocketedBlackCoins) + 3;
				}
				else if (queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedBlackCoins == maxColoredCoins)
				{
					// Own-colour penalty for a user playing black: two black coins back, charged
					// to "user".
					for (var i = 0; i < 2; i++)
					{
						newToast = true;
						PayTheBlackCoinAsPenalty("user");
					}
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					newToast = true;
					PayTheWhiteCoinAsPenalty("user");
					newToast = true;
					PayTheBlackCoinAsPenalty("user");
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "PENALTY FOR NOT COVERING THE QUEEN");
				}
			}
		}
		else if (strikeBy == "computer")
		{
			// Computer-stroke branch; it is the user branch with "user" and "computer" swapped and
			// the computer's colour read from computerCoin.
			if (computerCoin == "white")
			{
				if (queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins + 1)
				{
					winner = "computer";
					winnerScore = (maxColoredCoins - noOfPocketedBlackCoins) + 3;
				}
				if (queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					winner = "computer";
					winnerScore = maxColoredCoins - (noOfPocketedBlackCoins - 1);
				}
				if (queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins)
				{
					winner = "user";
					winnerScore = maxColoredCoins - (noOfPocketedWhiteCoins - 1);
				}
				else if (queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins + 1)
				{
					winner = "user";
					winnerScore = (maxColoredCoins - noOfPocketedWhiteCoins) + 3;
				}
				else if (queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					// The computer finished white without the queen, and the queen was not
					// pocketed this turn, so two white coins are paid back on its behalf.
					for (var i = 0; i < 2; i++)
					{
						newToast = true;
						PayTheWhiteCoinAsPenalty("computer");
					}

					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");

				}
				else if (queenCoveredBy == string.Empty && noOfPocketedBlackCoins == maxColoredCoins)
				{
					// The computer finished black while the queen was uncovered, so it pays back
					// one coin of each colour.
					newToast = true;
					PayTheWhiteCoinAsPenalty("computer");
					newToast = true;
					PayTheBlackCoinAsPenalty("computer");
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
			}
			else if (computerCoin == "black")
			{
				if (queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins + 1)
				{
					winner = "computer";
					winnerScore = (maxColoredCoins - noOfPocketedWhiteCoins) + 3;
				}
				if (queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins)
				{
					winner = "computer";
					winnerScore = maxColoredCoins - (noOfPocketedWhiteCoins - 1);
				}
				if (queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					winner = "user";
					winnerScore = maxColoredCoins - (noOfPocketedBlackCoins - 1);
				}
				else if (queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins + 1)
				{
					winner = "user";
					winnerScore = (maxColoredCoins - noOfPocketedBlackCoins) + 3;
				}
				else if (queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedBlackCoins == maxColoredCoins)
				{
					// The computer playing black finished its colour uncovered, so two black coins
					// are paid back.
					for (var i = 0; i < 2; i++)
					{
						newToast = true;
						PayTheBlackCoinAsPenalty("computer");
					}

					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					newToast = true;
					PayTheWhiteCoinAsPenalty("computer");
					newToast = true;
					PayTheBlackCoinAsPenalty("computer");
					changeOfTurn = true;

					MainMenuUI.instance.objNative.Call("showTheToastInShort", "Penalty For Not Covering The Queen");
				}
			}
		}
		// The recording is split by isFrommpassandPlay into separate key sets, so pass-and-play
		// and regular tournaments keep their own board counters and score lists.
		if (CONTROLLER.gameMode == "Tournament")
		{
			if (winner != string.Empty)
			{
				if (MainMenuUI.instance.isFrommpassandPlay == true)
				{
					int no = PlayerPrefs.GetInt("TournamentBoardNoPassandPlay");
					no++;
					PlayerPrefs.SetInt("TournamentBoardNoPassandPlay", no);
					// The current game mode index is stored each time a board is decided, beside
					// the board counter.
					PlayerPrefs.SetInt("TournamentGameMode", CONTROLLER.gameModeIndex);
				}
				else
				{
					int no = PlayerPrefs.GetInt("TournamentBoardNo");
					no++;
					PlayerPrefs.SetInt("TournamentBoardNo", no);
					PlayerPrefs.SetInt("TournamentGameMode", CONTROLLER.gameModeIndex);
				}
			}
			if (winner == "user")
			{
				string sc;
				if (MainMenuUI.instance.isFrommpassandPlay == true)
				{
					// The winner's score is appended to the pass-and-play user list, or it starts
					// the list if the key does not exist yet.
					if (PlayerPrefs.HasKey("TournamentUserPtPassandPlay"))
					{
						
						sc = PlayerPrefs.GetString("TournamentUserPtPassandPlay");
						sc = sc + "|" + winnerScore;
						PlayerPrefs.SetString("TournamentUserPtPassandPlay", sc);
					}
					else
					{
						sc = winnerScore.ToString();
						PlayerPrefs.SetString("TournamentUserPtPassandPlay", sc);
					}
				}
				else
				{
					if (PlayerPrefs.HasKey("TournamentUserPt"))
					{
						sc = PlayerPrefs.GetString("TournamentUserPt");
						sc = sc + "|" + winnerScore;
						PlayerPrefs.SetString("TournamentUserPt", sc);
					}
					else
					{
						sc = winnerScore.ToString();
						PlayerPrefs.SetString("TournamentUserPt", sc);
					}
				}
				if (MainMenuUI.instance.isFrommpassandPlay == true)
				{
					// The AI list gets a matching 0 entry so both lists stay the same length.
					if (PlayerPrefs.HasKey("TournamentAIPtPassandPlay"))
					{
						sc = PlayerPrefs.GetString("TournamentAIPtPassandPlay");
						sc = sc + "|0";
						PlayerPrefs.SetString("TournamentAIPtPassandPlay", sc);
					}
					else
					{
						sc = 0.ToString();
						PlayerPrefs.SetString("TournamentAIPtPassandPlay", sc);
					}
				}
				else
				{
					if (PlayerPrefs.HasKey("TournamentAIPt"))
					{
						sc = PlayerPrefs.GetString("TournamentAIPt");
						sc = sc + "|0";
						PlayerPrefs.SetString("TournamentAIPt", sc);
					}
					else
					{
						sc = 0.ToString();
						PlayerPrefs.SetString("TournamentAIPt", sc);
					}
				}
			}
			else if (winner == "computer")
			{
				string sc;
				// The same pattern with the roles swapped: the AI list takes the score and the
				// user list takes a 0.
				if (MainMenuUI.instance.isFrommpassandPlay == true)
				{
					if (PlayerPrefs.HasKey("TournamentAIPtPassandPlay"))
					{
						sc = PlayerPrefs.GetString("TournamentAIPtPassandPlay");

						sc = sc + "|" + winnerScore;
						PlayerPrefs.SetString("TournamentAIPtPassandPlay", sc);
					}
					else
					{
						sc = winnerScore.ToString();
						PlayerPrefs.SetString("TournamentAIPtPassandPlay", sc);
					}
				}
				else
				{
					if (PlayerPrefs.HasKey("TournamentAIPt"))
					{
						sc = PlayerPrefs.GetString("TournamentAIPt");
						sc = sc + "|" + winnerScore;
						PlayerPrefs.SetString("TournamentAIPt", sc);
					}
					else
					{
						sc = winnerScore.ToString();
						PlayerPrefs.SetString("TournamentAIPt", sc);
					}
				}
				if (MainMenuUI.instance.isFrommpassandPlay == true)
				{
					if (PlayerPrefs.HasKey("TournamentUserPtPassandPlay"))
					{
						sc = PlayerPrefs.GetString("TournamentUserPtPassandPlay");
						sc = sc + "|0";
						PlayerPrefs.SetString("TournamentUserPtPassandPlay", sc);
					}
					else
					{
						sc = 0.ToString();
						PlayerPrefs.SetString("TournamentUserPtPassandPlay", sc);
					}
				}
				else
				{
					if (PlayerPrefs.HasKey("TournamentUserPt"))
					{
						sc = PlayerPrefs.GetString("TournamentUserPt");
						sc = sc + "|0";
						PlayerPrefs.SetString("TournamentUserPt", sc);
					}
					else
					{
						sc = 0.ToString();
						PlayerPrefs.SetString("TournamentUserPt", sc);
					}
				}
			}
		}
	}
	/// <summary>
	/// Settles fouls on the last coins by awarding the board to the non-striker with a fixed or
	/// derived score; it pays no penalties and records no tournament result. After a branch
	/// matches, winner is remapped for CONTROLLER.MY_TEAM in the same way the multiplayer check
	/// swaps sides.
	/// </summary>
	void CheckLastCarrommanFoulCases()
	{
		if (strikeBy == "user")
		{
			if (userCoin == "white")
			{
				// The striker finished their own colour without covering the queen, and the queen
				// was not pocketed this turn, so the opponent wins with 3.
				if (queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					winner = "computer";
					winnerScore = 3;
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedBlackCoins == maxColoredCoins)
				{
					winner = "computer";
					// The striker finished the opponent's colour with the queen uncovered. Example
					// with maxColoredCoins 9 and white count 6: (9 - 6) + 3 = 6.
					winnerScore = (maxColoredCoins - noOfPocketedWhiteCoins) + 3;
				}
				else if (queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins && noOfPocketedBlackCoins == maxColoredCoins + 1)
				{
					winner = "computer";
					// The opponent covered the queen and holds maxColoredCoins + 1, and the
					// striker's colour is also finished; the opponent wins with 3.
					winnerScore = 3;
				}
				else if (queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins + 1 && noOfPocketedBlackCoins == maxColoredCoins)
				{
					winner = "computer";
					// The striker covered the queen but the opponent's colour also reached
					// maxColoredCoins, so the opponent wins with 1.
					winnerScore = 1;
				}
			}
			else if (userCoin == "black")
			{
				if (queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedBlackCoins == maxColoredCoins)
				{
					winner = "computer";
					winnerScore = 3;
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					winner = "computer";
					winnerScore = (maxColoredCoins - noOfPocketedBlackCoins) + 3;
				}
				else if (queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins && noOfPocketedWhiteCoins == maxColoredCoins + 1)
				{
					winner = "computer";
					winnerScore = 3;
				}
				else if (queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins + 1 && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					winner = "computer";
					winnerScore = 1;
				}
			}
			// If a winner is set at this point, including one set before this call, it becomes
			// "user" when MY_TEAM is COMPUTER.
			if (winner != string.Empty)
			{
				if (CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER)
				{
					winner = "user";
				}
			}
		}
		if (strikeBy == "computer")
		{
			if (computerCoin == "white")
			{
				// Mirror of the user branch for a computer stroke, awarding the board to "user".
				if (queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					winner = "user";
					winnerScore = 3;
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedBlackCoins == maxColoredCoins)
				{
					winner = "user";
					winnerScore = (maxColoredCoins - noOfPocketedWhiteCoins) + 3;
				}
				else if (queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins && noOfPocketedBlackCoins == maxColoredCoins + 1)
				{
					winner = "user";
					winnerScore = 3;
				}
				else if (queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins + 1 && noOfPocketedBlackCoins == maxColoredCoins)
				{
					winner = "user";
					winnerScore = 1;
				}
			}
			else if (computerCoin == "black")
			{
				if (queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedBlackCoins == maxColoredCoins)
				{
					winner = "user";
					winnerScore = 3;
				}
				else if (queenCoveredBy == string.Empty && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					winner = "user";
					winnerScore = (maxColoredCoins - noOfPocketedBlackCoins) + 3;
				}
				else if (queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins && noOfPocketedWhiteCoins == maxColoredCoins + 1)
				{
					winner = "user";
					winnerScore = 3;
				}
				else if (queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins + 1 && noOfPocketedWhiteCoins == maxColoredCoins)
				{
					winner = "user";
					winnerScore = 1;
				}
			}
			// For a computer stroke the remap goes the other way: any set winner becomes
			// "computer" when MY_TEAM is COMPUTER.
			if (winner != string.Empty)
			{
				if (CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER)
				{
					winner = "computer";
				}
			}
		}
	}

	/// <summary>
	/// Resets the spiral search to start at the origin with angle 0. It then collects every
	/// non-striker coin with coinStatus "onBoard" whose distance from the origin, as returned by
	/// DistanceBetweenTwoVector2s, is under 70.
	/// </summary>
	private void InitAndGetAllCoinsInTheCircle () {
		dueCoinDistanceFromCircle = 0;
		dueCoinPreferredX = 0;
		dueCoinPreferredZ = 0;
		scanAngleForDueCoin = 0;
		noOfCoinsInTheCircle = 0;
		for (var i = 0; i < noOfCoins; i++) {
			var currentCoin = coin[i];
			if (currentCoin.type != "Striker" && currentCoin.coinStatus == "onBoard")
			{
				var d = DistanceBetweenTwoVector2s(new Vector3(0, 0, 0), currentCoin.clip.transform.position);
				if (d < 70)
				{
					// coinsInTheCircleArray needs a slot for every qualifying coin;
					// noOfCoinsInTheCircle is both the write index and the count
					// PlaceTheDueInTheCircle loops over.
					coinsInTheCircleArray[noOfCoinsInTheCircle] = currentCoin;
					noOfCoinsInTheCircle = noOfCoinsInTheCircle + 1;
					if (d == 0)
					{
						// A coin sitting exactly on the origin makes the search start further out.
						// Example: with carromMenRadius 20 the distance becomes 38, and the first
						// failed try raises it to 40.
						dueCoinDistanceFromCircle = carromMenRadius * 2 - 2;
					}
				}
			}
		}
	}
	/// <summary>
	/// Tries to put v at (dueCoinPreferredX, dueCoinPreferredZ). If a collected coin is too close,
	/// it moves the target along a spiral and calls itself again. Each failed try adds one level of
	/// recursion, and a ring holds 36 spots.
	/// </summary>
	private void PlaceTheDueInTheCircle (CoinInfo v) {
		if (v.type != "Striker")
		{
			// Scale is reset before it is read below, so the pop animation starts and ends at the
			// normal coin scale.
			v.clip.transform.localScale = coinNormalScale;
		}
		var dueCanBePlacedHere = true;
		for (var i = 0; i < noOfCoinsInTheCircle; i++) {
			var currentCoin = coinsInTheCircleArray[i];
			var d = DistanceBetweenTwoVector2s(new Vector3(dueCoinPreferredX, 0, dueCoinPreferredZ), currentCoin.clip.transform.position);
			// The spot is blocked when centres are closer than two radii, that is, when the coins
			// would overlap. Only coins collected within 70 units are tested.
			if (d < carromMenRadius * 2)
			{
				dueCanBePlacedHere = false;
				break;
			}
		}
		if (dueCanBePlacedHere)
		{
			// Velocity is zeroed, and p0 and p1 are set to the same point, so the coin sits still
			// at the new spot.
			v.vx = 0;
			v.vy = 0;
			v.p0 = new Vector2(dueCoinPreferredX, dueCoinPreferredZ);
			v.p1 = new Vector2(dueCoinPreferredX, dueCoinPreferredZ);
			v.coinStatus = "onBoard";
			v.clip.transform.position = new Vector3(dueCoinPreferredX, 0, dueCoinPreferredZ);
			// In this multiplayer path the new position is posted at once, and again after one
			// second.
			if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
			{
				PostUpdateVectorForUser2 ();
			}
			var xScale = v.clip.transform.localScale.x;
			var yScale = v.clip.transform.localScale.y;
			var zScale = v.clip.transform.localScale.z;
			var yPos = v.clip.transform.position.y;
			// Pop effect: over 0.5 s the coin grows by 500 on each axis and rises 100 with a
			// spring; the two tweens below then bring it back over the next 0.5 s.
			iTween.ScaleTo(v.clip, iTween.Hash("x", xScale + 500, "y", yScale + 500, "z", zScale + 500, "time", 0.5f, "delay", 0.0f, "transition", "spring"));
			iTween.MoveTo(v.clip, iTween.Hash("y", yPos + 100, "time", 0.5f, "delay", 0.0f, "transition", "spring"));
			iTween.ScaleTo(v.clip, iTween.Hash("x", xScale, "y", yScale, "z", zScale, "time", 0.5f, "delay", 0.5f, "easetype", "linear"));
			iTween.MoveTo(v.clip, iTween.Hash("y", yPos, "time", 0.5f, "delay", 0.5f, "easetype", "linear"));
			if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
			{
				// The one-second delay matches the end of the 0.5 s + 0.5 s animation.
				Invoke("PostUpdateVectorForRejoin", 1.0f);
			}
		}
		else
		{
			// The radius grows by 2 only when a full ring is done (angle back at 0), so every ring
			// tests 36 angles before moving outward.
			if (scanAngleForDueCoin == 0)
			{
				dueCoinDistanceFromCircle += 2f;
			}
			scanAngleForDueCoin += 10;
			// The angle wraps at 360, so the ring at each distance tests 10 through 350 and then 0
			// before the next increase.
			if (scanAngleForDueCoin >= 360)
			{
				scanAngleForDueCoin = 0;
			}
			// Example: distance 2, angle 10 gives roughly (1.97, 0.35).
			dueCoinPreferredX = dueCoinDistanceFromCircle * Mathf.Cos(scanAngleForDueCoin * DEG2RAD);
			dueCoinPreferredZ = dueCoinDistanceFromCircle * Mathf.Sin(scanAngleForDueCoin * DEG2RAD);
			PlaceTheDueInTheCircle(v);
		}
	}

}
