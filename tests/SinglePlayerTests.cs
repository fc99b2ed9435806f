using UnityEngine;
using Xunit;
using static GameRun;

public class SinglePlayerTests
{
	/// <summary>Landing page: a mode tile (1 quick play, 2 tournament, 3 trick shot, 4 blitz), single player, PLAY, easy, OK (landing tag).</summary>
	static void ChooseSinglePlayer(int tile, int landingTag)
	{
		Click("MainMenuUI.showSIngleOrMultiPlayerPlayPanel " + tile);
		Click("MainMenuUI.chooseSingleOrMultiplayerMode 1");
		Click("MainMenuUI.actionToSIngleOrMultiPlayer");
		Click("MainMenuUI.gameModeSelection 0");
		Click("MainMenuUI.actionsToLandingPageButtons " + landingTag);
	}

	/// <summary>Board page NEXT, striker page PLAY: the entry-fee page.</summary>
	static void ToEntryFee()
	{
		Click("BoardselectionScript.goToStrikerSelection");
		Click("MainMenuUI.actionsToLandingPageButtons 18");
	}

	/// <summary>The first board's tips closed as the player taps them: general rules, coin rotation, aim card.</summary>
	static void CloseTips()
	{
		GameRun.Command("wait 4");
		Click("MainMenuUI.closeThegeneralRulesTutorial");
		Click("MainMenuUI.closeTheAngularRotation");
		Click("MainMenuUI.CloseTheAimCard");
	}

	/// <summary>
	/// From a first start to the user's first turn on the board: a landing tile (1 quick play, 2 tournament,
	/// 4 blitz), single player, easy, the landing tag, the quick-play buttons (2 black-or-white / 3 free
	/// style, then OK) and the coin (3 white / 2 black, then OK) where given, board NEXT, PLAY, pay, the tips
	/// closed.
	/// </summary>
	internal static void StartMatch(int tile = 1, int landingTag = 2, int quickPlay = 2, int coin = 3, bool trickShot = false, bool firstStart = true)
	{
		if (firstStart)
			GameRun.FirstStart();
		ChooseSinglePlayer(tile, landingTag);
		if (quickPlay > 0)
		{
			Click("MainMenuUI.actionsToQuickPlayButtons " + quickPlay);
			Click("MainMenuUI.actionsToQuickPlayButtons 0");
		}
		if (coin > 0)
		{
			Click("MainMenuUI.actionsToCoinSelection " + coin);
			Click("MainMenuUI.actionsToCoinSelection 0");
		}
		ToEntryFee();
		Click("MainMenuUI.entryForSinglePlayerMatch 1");
		if (trickShot)
		{
			GameRun.Command("wait 3");
			Click("TrickShotButtonClick.OnClick");
		}
		CloseTips();
	}

	/// <summary>The user's turn: a swipe to turn the coins on the first board, the power slider dragged, then the hit button.</summary>
	static void Shoot(float power)
	{
		Aim(power);
		Click("GameController.ButtonForHit");
	}

	/// <summary>The user's turn up to the hit: a swipe to turn the coins on the first board, the power slider dragged.</summary>
	internal static void Aim(float power)
	{
		if (Game.action == 0) Run("touch 300 300", "touch 320 310", "release", "wait 0.5");
		Run("set GameController.sliderVal.slider " + power.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	[Fact]
	public void QuickPlayBlackOrWhiteChargesFiftyAndTheComputerAnswersTheUsersShot()
	{
		GameRun.FirstStart();
		ChooseSinglePlayer(1, 2);
		Click("MainMenuUI.actionsToQuickPlayButtons 2");
		Click("MainMenuUI.actionsToQuickPlayButtons 0");
		Click("MainMenuUI.actionsToCoinSelection 3");
		Click("MainMenuUI.actionsToCoinSelection 0");
		ToEntryFee();
		Assert.True(Menu.Obj_EntryFee.activeSelf);
		Click("MainMenuUI.entryForSinglePlayerMatch 1");
		CloseTips();
		Assert.True(Menu.obj_GameScreen.activeSelf);
		Assert.Equal("450", Coins);
		Assert.Equal("user", Game.tossWonBy);
		Shoot(0.9f);
		Assert.Equal(2, Game.action);
		for (int i = 0; i < 20 && Game.strikeBy == "user"; i++)
			GameRun.Command("wait 0.5");
		Assert.Equal("computer", Game.strikeBy);
		for (int i = 0; i < 60 && Game.strikeBy == "computer"; i++)
			GameRun.Command("wait 1");
		Assert.Equal("user", Game.strikeBy);
		Assert.Equal(1, Game.action);
		// The hit button was a tap: the finger is up, so the next turn's first drag turns the aim.
		Assert.False(CONTROLLER.isStrikerClicked);
	}

	[Fact]
	public void TheFifthTrickShotLevelButtonIsLevelFiveAndALockedLevelDoesNotStart()
	{
		GameRun.FirstStart();
		ChooseSinglePlayer(3, 4);
		ToEntryFee();
		Run("click MainMenuUI.entryForSinglePlayerMatch 1", "wait 3", "click TrickShotButtonClick[4].OnClick");
		Assert.Equal("LEVEL 5", Game.TrickShotScript.Level.text);
		Assert.Equal("500", Coins);
		Assert.True(Menu.obj_TrickShotPage.activeSelf);
	}

	[Fact]
	public void BlitzChargesItsFeeAndEndsInALossWhenTheUsersClockRunsOut()
	{
		StartMatch(4, 5, 0, 0);
		Assert.Equal("Timer", CONTROLLER.gameMode);
		Assert.Equal("375", Coins);
		Shoot(0.9f);
		GameRun.Command("wait 20");
		Assert.True(Menu.obj_Result.activeSelf);
		Assert.True(Game.ResultScreenScript.LoserPlayAgain.activeSelf);
		Assert.Equal("375", Coins);
	}

	[Fact]
	public void WatchingTheRewardedVideoStartsAFreeStyleMatchWithoutTheFee()
	{
		GameRun.FirstStart();
		ChooseSinglePlayer(1, 2);
		Click("MainMenuUI.actionsToQuickPlayButtons 3");
		Click("MainMenuUI.actionsToQuickPlayButtons 0");
		ToEntryFee();
		Click("MainMenuUI.entryForSinglePlayerMatch 0");
		GameRun.Command("wait 3");
		CloseTips();
		Assert.True(Menu.obj_GameScreen.activeSelf);
		Assert.Equal("FreeStyle", CONTROLLER.gameMode);
		Assert.Equal("500", (string)CONTROLLER.coinsValue);
	}

	[Fact]
	public void TrickShotLevelOneChargesTwentyFiveAndEndsAfterThreeStrikers()
	{
		GameRun.FirstStart();
		ChooseSinglePlayer(3, 4);
		ToEntryFee();
		Click("MainMenuUI.entryForSinglePlayerMatch 1");
		GameRun.Command("wait 3");
		Assert.True(Menu.obj_TrickShotPage.activeSelf);
		Click("TrickShotButtonClick.OnClick");
		CloseTips();
		Assert.Equal("475", Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		for (int i = 0; i < 3; i++)
		{
			Shoot(0.4f);
			GameRun.Command("wait 4");
		}
		Assert.True(Game.TrickhotUI.Result.activeSelf);
	}

	[Fact]
	public void TooFewCoinsForATrickShotLevelOpenTheStoreAndTheLevelDoesNotStart()
	{
		GameRun.FirstStart();
		ChooseSinglePlayer(3, 4);
		ToEntryFee();
		Run("click MainMenuUI.entryForSinglePlayerMatch 1", "wait 3");
		CONTROLLER.coinsValue = "20";
		Click("TrickShotButtonClick.OnClick");
		Assert.True(Menu.StorePopup.activeSelf);
		Assert.False(Menu.obj_GameScreen.activeSelf);
		Assert.Equal("20", (string)CONTROLLER.coinsValue);
	}

	[Fact]
	public void TournamentChargesOneFiftyAndRecordsItsFirstBoard()
	{
		StartMatch(2, 3, 0, 2);
		Assert.Equal("350", Coins);
		Assert.Equal("Black", PlayerPrefs.GetString("TournamentCoin"));
		Assert.Equal(0, PlayerPrefs.GetInt("TournamentBoardNo", -1));
		Assert.Equal("Tournament", CONTROLLER.gameMode);
		// Black: the computer breaks, and its turn runs by itself.
		Assert.Equal("computer", Game.tossWonBy);
		for (int i = 0; i < 60 && Game.strikeBy == "computer"; i++)
			GameRun.Command("wait 1");
		Assert.Equal("user", Game.strikeBy);
	}

	[Fact]
	public void TooFewCoinsOpenTheStoreAndChargeNothing()
	{
		GameRun.FirstStart();
		CONTROLLER.coinsValue = "40";
		Click("MainMenuUI.showSIngleOrMultiPlayerPlayPanel 1");
		Click("MainMenuUI.chooseSingleOrMultiplayerMode 1");
		Click("MainMenuUI.actionToSIngleOrMultiPlayer");
		Assert.True(Menu.StorePopup.activeSelf);
		Assert.False(Menu.gameModeSelectionpage.activeSelf);
		Assert.Equal("40", (string)CONTROLLER.coinsValue);
	}
}
