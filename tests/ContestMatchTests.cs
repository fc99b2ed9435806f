using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>The contest ("GameOn"): its match against the bot, the score, the leaderboards, the prize claim and the ways in.</summary>
public class ContestMatchTests
{
	/// <summary>Signed in, the contest opened from the landing page, its rules accepted, registered: the board selection.</summary>
	static void RegisterAndChooseTheBoard()
	{
		GameRun.FirstStart();
		ContestAndSettingsTests.SignInAndOpenTheContest();
		ContestAndSettingsTests.RegisterForTheContest("player@mail.example", "9876543210");
		Assert.True(Menu.obj_BoardSelection.activeSelf);
	}

	/// <summary>Board and striker → PLAY: no one else searches, so the bot takes the match; the stake, the toss, white, start.</summary>
	static void PlayTheBot()
	{
		Run("click BoardselectionScript.goToStrikerSelection", "click MainMenuUI.actionsToLandingPageButtons 18", "wait 50");
		Assert.True(CONTROLLER.FakePlayer);
		Assert.Equal("0", CONTROLLER.coinsValue);
		Run("click TossScript.RaisingStakes 2", "wait 10", "click MultiPlayerScript.actionsToCoinSelectionMP 3",
			"click MultiPlayerScript.okButton", "click MultiPlayerScript.okButton", "wait 2");
		Assert.True(Menu.obj_GameScreen.activeSelf);
	}

	/// <summary>
	/// The board as it ends: the player's nine coins pocketed and the queen covered by the player (white and "user" on the
	/// side that hosts the board, black and "computer" on the other); then the game's own winner check.
	/// </summary>
	static void WinTheBoard()
	{
		GameController game = GameController.instance;
		bool host = CONTROLLER.MY_TEAM == CONTROLLER.USER;
		const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
		typeof(GameController).GetField(host ? "noOfPocketedWhiteCoinsnew" : "noOfPocketedBlackCoinsnew", any).SetValue(game, 9);
		typeof(GameController).GetField("queenCoveredBy", any).SetValue(game, host ? "user" : "computer");
		game.strikeBy = host ? "user" : "computer";
		typeof(GameController).GetMethod("CheckForPossibleWinnerMulti", any).Invoke(game, null);
	}

	/// <summary>Runs the test with its own contest on the shared game server, then puts the contest and its scores back.</summary>
	static void WithContest(ContestConfig contest, Action test)
	{
		ContestConfig before = Server.Contest;
		var scores = new Dictionary<int, List<ContestEntry>>();
		foreach (var round in Server.ContestScores) scores[round.Key] = new List<ContestEntry>(round.Value);
		Server.Contest = contest;
		try { test(); }
		finally
		{
			Server.Contest = before;
			Server.ContestScores.Clear();
			foreach (var round in scores) Server.ContestScores[round.Key] = round.Value;
		}
	}

	[Fact]
	public void ContestMatchAgainstTheBotScoresOnTheContestLeaderboard()
	{
		RegisterAndChooseTheBoard();
		PlayTheBot();
		// The board start told the server of the contest match.
		ContestMatch match;
		lock (Server.Sync) match = Assert.Single(Server.ContestMatches.Values, m => m.UserId == Me().Id);

		// Board 1 won with 12 points: no contest score yet; the next board follows by itself.
		WinTheBoard();
		Run("wait 16");
		Assert.Equal(0, PlayerPrefs.GetInt("Black"));
		Assert.True(Menu.obj_GameScreen.activeSelf);
		// Board 2 won: 24 ≥ 15 wins the contest tournament, (24-14)*4 + 5!*12.5 = 1540 XP, sent encrypted and plain.
		WinTheBoard();
		Run("wait 5");
		Assert.Equal(1540, PlayerPrefs.GetInt("Black"));
		Assert.True(match.Scored);
		lock (Server.Sync) Assert.Equal(1540, Server.Entry(match.Round, Me().Id).Score);
		TournamentMode tournament = Menu.MainGameController.ResultScreenScript.tournamentScript;
		Assert.Equal("1540 XP", tournament.gameOnTotal.text);
		Assert.Equal("1x", tournament.gameOnBonusmultifier.text);
		Assert.Equal("+" + CONTROLLER.coinsValue + " Coins", tournament.gameOncoins.text);

		// The result's leaderboard button: the contest leaderboard with the player's own line.
		Run("click MainMenuUI.gameOnLeadeBoard 0", "wait 1");
		Assert.True(Menu.obj_LeaderBoardPage.activeSelf);
		Assert.Equal(CONTROLLER.UserName, LeaderBoard.instance.MyRankList.nameLabel.text);
		Assert.Equal("1540", LeaderBoard.instance.MyRankList.countLabel.text);
	}

	[Fact]
	public void QuittingAContestBoardCostsOneHundredAndFiftyContestXp()
	{
		RegisterAndChooseTheBoard();
		PlayTheBot();
		Run("click MainMenuUI.actionsToGameScreenButtons", "wait 1.2", "click PauseScreen.actionsToPauseScreen 6", "click PauseScreen.actionsToPauseScreen 0", "wait 2");
		Assert.Equal(-150, PlayerPrefs.GetInt("Black"));
		Assert.False(CONTROLLER.isFromGameOn);
		// The server took the new total (sent encrypted and plain) for the contest match.
		Assert.Equal(-150, Me().ContestReported);
		Assert.False(Menu.obj_GameScreen.activeSelf);
		Assert.True(Menu.obj_LandingPage.activeSelf);
	}

	[Fact]
	public void AQualifierWinnerClaimsThePrizeByEmailAndIsListedAmongTheWinners()
	{
		GameRun.FirstStart();
		long day = 86400, now = GameServerState.Now;
		var contest = new ContestConfig();
		// Four qualifiers, as the game's banner reads them: the first is over, the second live.
		for (int i = 0; i < 4; i++)
			contest.Rounds.Add(new ContestRound { Start = now + (8 * i - 9) * day, End = now + (8 * i - 2) * day, Round = (i + 1).ToString() });
		string id = "g" + Guid.NewGuid().ToString("N");
		WithContest(contest, () =>
		{
			// The player came first in qualifier 1 (played on an earlier install).
			lock (Server.Sync) Server.Entry(0, Server.AddUser("gp", id, "Player", "", null).Id).Score = 1000000;
			SignInToGoogle(id);
			Assert.True(Menu.gameonClaimprizePopup.activeSelf);
			Assert.StartsWith("You have won 1st place", Menu.gameonClaimprizePopuptext.text);

			// Two different addresses are refused; the same address twice is sent.
			Menu.qualifierWinnerEmailadressText.text = "champ@mail.example";
			Menu.qualifierWinnerEmailadressTextConfirm.text = "champ@mail.exampel";
			Run("click MainMenuUI.qualifierWinnerEmail", "wait 1");
			Assert.Equal("E-mails do not match.", Popup());
			Assert.Equal("", Me().WinnerEmail);
			Menu.qualifierWinnerEmailadressTextConfirm.text = "champ@mail.example";
			Run("click MainMenuUI.qualifierWinnerEmail", "wait 1");
			Assert.Equal("champ@mail.example", Me().WinnerEmail);
			Assert.False(Menu.gameonClaimprizePopup.activeSelf);

			// The contest page's winners tab lists qualifier 1 with the player first.
			Run("click MainMenuUI.EnterGameOn", "wait 4", "click MainMenuUI.acceptGameonGeneralRules", "click MainMenuUI.gameOnLeadeBoard 1", "wait 1");
			Assert.True(Menu.obj_LeaderBoardPage.activeSelf);
			Assert.Equal("Qualifier 1", Assert.Single(Menu.gameonWinnersHeader).GetComponent<RanklistGameOn>().qualifier1Header.text);
			RankListgameOnList first = Menu.gameonWinnersHeaderList[0].GetComponent<RankListgameOnList>();
			Assert.Equal("1", first.sno.text);
			Assert.Equal(Me().Name, first.username.text);
		});
	}

	[Fact]
	public void TooFewCoinsOffersARewardedVideoThatOpensTheContest()
	{
		GameRun.FirstStart();
		SignInToGoogle();
		CONTROLLER.coinsValue = "400";
		Run("click MainMenuUI.EnterGameOn");
		Assert.True(Menu.GameOnStorePopup.activeSelf);
		Run("click MainMenuUI.enterGameOnByWatchVideo", "wait 4");
		Assert.Equal((400 + CONTROLLER.AdCoinsValue).ToString(), CONTROLLER.coinsValue);
		Assert.False(Menu.GameOnStorePopup.activeSelf);
		Assert.True(Menu.gameOnGeneralRules.activeSelf);
	}

	[Fact]
	public void MaintenanceOrAnUpdateOfTheContestRefusesEntry()
	{
		GameRun.FirstStart();
		var contest = new ContestConfig { Maintenance = 1 };
		contest.Rounds.AddRange(Server.Contest.Rounds);
		WithContest(contest, () =>
		{
			SignInToGoogle();
			Run("click MainMenuUI.EnterGameOn", "wait 4");
			Assert.Equal(contest.MaintenanceMsg, Popup());
			Assert.True(Menu.obj_LandingPage.activeSelf);
			Assert.False(Menu.gameOnGeneralRules.activeSelf || Menu.gameOnHomepage.activeSelf);

			// Maintenance over, but this version of the game must be updated for the contest.
			contest.Maintenance = 0;
			contest.Update = contest.VersionRc = 1;
			GameRun.FirstStart();
			SignInToGoogle();
			Run("click MainMenuUI.EnterGameOn", "wait 4");
			Assert.Equal(contest.UpdateMsg, Popup());
			Assert.False(Menu.gameOnGeneralRules.activeSelf || Menu.gameOnHomepage.activeSelf);
		});
	}
}
