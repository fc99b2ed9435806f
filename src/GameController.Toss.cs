using UnityEngine;

public partial class GameController : MonoBehaviour
{
	/// <summary>
	/// Starts a board once the toss is settled, after the opening camera turn of action 5000 and any
	/// aim card or rules tutorial. The toss winner breaks with white and first turns the coin set:
	/// action 0 for the user (online, only the winner may drag; the other peer waits for its "7"
	/// message), action 101 for the computer, or the second pass-and-play player. TrickShot has no
	/// rotation, so its first turn starts at once. Only the first call of a board acts: later calls
	/// (an aim card closed mid-game, the double call in AimForGameTime) find action already moved on.
	/// </summary>
	public void TossResultSettings()
	{
		if (action != -1 || winner != string.Empty)
			return;
		if (CONTROLLER.isMultiPlayer)
		{
			// Online "user" and "computer" name the two teams on both devices. The USER team won the
			// toss (MultiPlayerScript.GoToToss), plays white and breaks.
			tossWonBy = (CONTROLLER.MY_TEAM == CONTROLLER.USER) ? "user" : "computer";
			userCoin = "white";
			computerCoin = "black";
			if (CONTROLLER.gameMode != "TrickShot")
				strikeBy = "user";
		}
		else
		{
			userCoin = (tossWonBy == "user") ? "white" : "black";
			computerCoin = (tossWonBy == "user") ? "black" : "white";
			if (MainMenuUI.instance.isFrommpassandPlay)
			{
				// Both pass-and-play players strike as "user"; strikeByForPassandPlay says which one.
				passAndPlaytossWonBy = tossWonBy;
				strikeByForPassandPlay = tossWonBy;
				strikeBy = "user";
			}
			else if (CONTROLLER.gameMode != "TrickShot")
				strikeBy = tossWonBy;
		}
		if (CONTROLLER.gameMode == "TrickShot")
		{
			// Online TrickShot keeps the strikeBy that ChangeStrikerScanReferences gave it in Init,
			// since a second call would flip it.
			if (strikeBy == "user")
				startUserTurn();
			else
			{
				action = 1001;
				startAITurn();
			}
			return;
		}
		// The timer bars hand their controlBy to strikeBy inside ChangeStrikerScanReferences.
		MultiplayerTimerBar.controlBy = strikeBy;
		TimerBarScript.controlBy = strikeBy;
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

		ShowTheRotationIndicator();
		if (tossWonBy == "computer" && !CONTROLLER.isMultiPlayer)
			action = 101;
		// The rotate-the-board tutorial waits a moment; a rotation made before then cancels it.
		if (tossWonBy == "user" && CONTROLLER.Tutorial == 1)
		{
			CancelInvoke("InitialstartTutorialmain");
			Invoke("InitialstartTutorialmain", 0.3f);
		}
	}

	/// <summary>
	/// Action 100: the coin drop of ResetTheGame's anim == 1 start, where every piece is put 100
	/// units above its spot. Each tick lowers them by 3 (as playCoinAnimHeight does) to the board
	/// height of 1; once all have landed, anim is cleared and action 5000 lays out the board and
	/// turns the camera, which ends in CheckForAimOfTheGame. Nothing in the first commit sets
	/// action 100.
	/// </summary>
	void animationFn()
	{
		bool landed = true;
		for (int i = 0; i < noOfCoins; i++)
		{
			Vector3 p = coin[i].clip.transform.position;
			if (p.y > 1f)
			{
				coin[i].clip.transform.position = new Vector3(p.x, Mathf.Max(1f, p.y - 3f), p.z);
				landed = false;
			}
		}
		if (landed)
		{
			anim = -1;
			action = 5000;
		}
	}

	/// <summary>
	/// Fills computerCoinArray[0..computerCoinIndex) in coin order with the coins the computer may
	/// aim at: the on-board coins of its colour (computerCoin "white"/"black" against the type
	/// "White"/"Black") and the queen while it is still on the board, so that an index of 2 with an
	/// uncovered queen means one own coin plus the queen. FreeStyle and Timer type every coin as
	/// White and any coin scores, so there every coin on the board counts. With none of its own
	/// left, every coin on the board counts, so the AI always has a target.
	/// </summary>
	void GetComputerCoinsOnBoard()
	{
		bool anyCoin = CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode == "Timer";
		for (int pass = 0; pass < 2; pass++)
		{
			computerCoinIndex = 0;
			for (int i = 0; i < noOfCoins; i++)
			{
				CoinInfo c = coin[i];
				if (i != strikerIndex && c.coinStatus == "onBoard" && (anyCoin || c.type == "Queen" || c.type.ToLower() == computerCoin))
				{
					computerCoinArray[computerCoinIndex] = c;
					computerCoinIndex++;
				}
			}
			if (computerCoinIndex > 0)
				break;
			anyCoin = true;
		}
	}
}
