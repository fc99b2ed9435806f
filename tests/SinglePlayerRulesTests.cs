using System.Reflection;
using UnityEngine;
using Xunit;
using static GameRun;
using static SinglePlayerTests;

public class SinglePlayerRulesTests
{
	static T F<T>(string name) => (T)typeof(GameController).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(Game);

	/// <summary>The Blitz clock when the hit button was last pressed.</summary>
	static float hitClock;

	/// <summary>
	/// The user's shot as the hit button plays it, with a power too low to reach the coins; in the same
	/// step the given pieces (coin indices, 19 the striker) roll into the pockets (bottom left, bottom
	/// right, top left, top right) through the game's own physics. Then the coins settle and the turn is
	/// decided.
	/// </summary>
	static void Shot(params int[] pieces)
	{
		Aim(0.05f);
		hitClock = Game.timerScript.timerval;
		Click("GameController.ButtonForHit");
		Assert.Equal(2, Game.action);
		for (int k = 0; k < pieces.Length; k++)
		{
			Vector2 dir = new Vector2(k % 2 == 0 ? -1 : 1, k < 2 ? -1 : 1).normalized;
			CoinInfo c = Game.coin[pieces[k]];
			c.p0 = c.p1 = dir * (224f * Mathf.Sqrt(2f) - 40f);
			c.vx = dir.x * 3f;
			c.vy = dir.y * 3f;
		}
		for (int i = 0; i < 600 && Game.action == 2 && Game.boardAction != "noevent"; i++)
			EngineLoop.Frame();
	}

	[Fact]
	public void OwnCoinsKeepTheTurnAndAnUncoveredQueenGoesBackOnTheBoard()
	{
		StartMatch();
		Assert.Equal("white", Game.userCoin);
		Shot(13, 17);
		Assert.Equal("user", Game.strikeBy);
		Assert.Equal(2, F<int>("noOfPocketedWhiteCoins"));
		Assert.Equal("onMenu", Game.coin[13].coinStatus);
		Shot(9);
		Assert.Equal("user", Game.strikeBy);
		Assert.True(Game.queenCoveringShot);
		Shot();
		Assert.Equal("onBoard", Game.coin[9].coinStatus);
		Assert.Equal(2, F<int>("noOfPocketedWhiteCoins"));
		Assert.Equal(string.Empty, Game.queenCoveredBy);
		Assert.Equal("computer", Game.strikeBy);
	}

	[Fact]
	public void StrikerInAPocketPaysAnOwnCoinBackAndTheOpponentsCoinCountsForIt()
	{
		StartMatch();
		Shot(13);
		Assert.Equal("user", Game.strikeBy);
		Shot(19, 11);
		Assert.Equal("onBoard", Game.coin[13].coinStatus);
		Assert.Equal(0, F<int>("noOfPocketedWhiteCoins"));
		Assert.Equal("onMenu", Game.coin[11].coinStatus);
		Assert.Equal(1, F<int>("noOfPocketedBlackCoins"));
		Assert.Equal("computer", Game.strikeBy);
	}

	[Fact]
	public void StrikerWithOwnCoinsPaysThemAllBackAndOneMore()
	{
		StartMatch();
		Shot(13, 17);
		Shot(19, 16);
		Assert.Equal("onBoard", Game.coin[16].coinStatus);
		Assert.Equal(1, F<int>("noOfPocketedWhiteCoins"));
	}

	/// <summary>White's nine coins, the last one with the queen when <paramref name="queen"/>.</summary>
	static void PocketAllWhite(bool queen)
	{
		Shot(13, 17, 16, 18);
		Shot(2, 5, 8, 10);
		if (queen)
			Shot(12, 9);
		else
			Shot(12);
	}

	[Fact]
	public void TheLastOwnCoinWithTheQueenUncoveredPaysTwoCoinsBackAndPassesTheTurn()
	{
		StartMatch();
		PocketAllWhite(false);
		Assert.Equal(7, F<int>("noOfPocketedWhiteCoins"));
		Assert.Equal(string.Empty, Game.winner);
		Assert.False(Menu.obj_Result.activeSelf);
		Assert.Equal("computer", Game.strikeBy);
	}

	[Fact]
	public void AllOwnCoinsAndTheCoveredQueenWinTheMatchAndPayCoinsAndXp()
	{
		StartMatch();
		PocketAllWhite(true);
		Assert.Equal("user", Game.queenCoveredBy);
		Assert.True(Menu.obj_Result.activeSelf);
		GameRun.Command("wait 4");
		ResultScreen result = Game.ResultScreenScript;
		Assert.True(result.WonScreenSinglePlayer.activeSelf);
		// Score 9 black left + 3 for the queen = 12: 100 + 10 x 12 coins, plus 25 each for all four
		// pockets, the covered queen and the white slam; 12 XP.
		Assert.Equal(("25", "25", "25"), (result.PAC.text, result.CTQ.text, result.WS.text));
		Assert.Equal("745", Coins);
		Assert.Equal("12", PlayerPrefs.GetString("xpValue"));
	}

	[Fact]
	public void FreeStyleChargesSeventyFiveAndScoresTwoPerCoinAndThreeForTheCoveredQueen()
	{
		StartMatch(quickPlay: 3, coin: 0);
		Assert.Equal("FreeStyle", CONTROLLER.gameMode);
		Assert.Equal("425", Coins);
		Shot(13, 11);
		Assert.Equal("user", Game.strikeBy);
		Assert.Equal("3", Menu.UserPoints.text);
		Shot(9, 17);
		GameRun.Command("wait 0.5");
		Assert.Equal("user", Game.queenCoveredBy);
		Assert.Equal("8", Menu.UserPoints.text);
	}

	[Fact]
	public void BlitzStrikerInAPocketCostsThreeSeconds()
	{
		StartMatch(4, 5, 0, 0);
		Assert.Equal("Timer", CONTROLLER.gameMode);
		Shot(19);
		Assert.Equal(1, Game.action);
		// The clock stood at hitClock when the striker went; the foul takes 3 whole seconds (the
		// fraction is dropped), then the user's next turn runs a frame.
		Assert.InRange(Game.timerScript.timerval, (int)hitClock - 3 - 0.05f, (int)hitClock - 3);
		Assert.Equal("onBoard", Game.coin[19].coinStatus);
	}

	[Fact]
	public void ATrickShotPassedPaysStoresTheBestScoreOpensTheNextLevelAndSyncs()
	{
		GameRun.FirstStart();
		Click("MainMenuUI.signInToGoogle");
		GameRun.Command("wait 2");
		Assert.True(GoogleRealTime.isSigned);
		StartMatch(3, 4, 0, 0, true, false);
		Assert.Equal("475", Coins);
		Shot(F<int>("queenIndex"));
		GameRun.Command("wait 3");
		Assert.True(Game.TrickhotUI.Result.activeSelf);
		// One striker: 100 points, 100/10 + 100 = 110 coins, 110/20 = 5 XP, three stars.
		Assert.Equal("585", Coins);
		Assert.Equal("5", PlayerPrefs.GetString("xpValue"));
		Assert.Equal("1|100", PlayerPrefs.GetString("TSBestScore1"));
		Assert.StartsWith("1|Completed|3&2|Playing|0&3|Locked", PlayerPrefs.GetString("TrickshotMode"));
		GameServer.User me = Me();
		Assert.StartsWith("1|Completed|3*2|Playing|0*", me.TrickShot);
		Assert.EndsWith("$1$1|100", me.TrickShot);
		Click("TrickShotLevelUI.ResultButton 2");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal("560", Coins);
		Assert.True(Menu.obj_GameScreen.activeSelf);
	}

	[Fact]
	public void AWonTournamentBoardIsRecordedAndPlayOnStartsBoardTwoWithTheOtherColour()
	{
		StartMatch(2, 3, 0, 3);
		Assert.Equal("Tournament", CONTROLLER.gameMode);
		PocketAllWhite(true);
		GameRun.Command("wait 4");
		Assert.True(Game.ResultScreenScript.TournamentTable.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TournamentBoardNo"));
		Assert.Equal(("12", "0"), (PlayerPrefs.GetString("TournamentUserPt"), PlayerPrefs.GetString("TournamentAIPt")));
		Click("MainMenuUI.actionsToResultScreens 0");
		GameRun.Command("wait 2");
		Assert.True(Menu.obj_GameScreen.activeSelf);
		Assert.Equal("black", Game.userCoin);
		Assert.Equal(0, F<int>("noOfPocketedWhiteCoins"));
		Assert.Equal("onBoard", Game.coin[13].coinStatus);
		Assert.Equal("computer", Game.strikeBy);
		Assert.Equal("350", Coins);
	}
}
