/*
 * Plays Black-or-White matches reached through the same menu clicks a player would make, then
 * checks the result screen, the pause menu and the back key. A match is ended by setting the
 * winner and score on GameController and invoking its private AnnounceTheWinner through
 * reflection, so no board has to be played out. Coins are read both from the saved PlayerPrefs
 * value and from CONTROLLER. Every test begins with a first start, so each match begins from the
 * same coin total.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>Pass-and-play, the results screen, pause/quit and the Android back key, driven through the buttons.</summary>
public class MatchScreenTests
{
	/// <summary>From the landing page, through the mode pages, to a Black-or-White match on the board (fee 50).</summary>
	static void StartBlackOrWhite(bool passAndPlay)
	{
		// Mode 4 leads to pass-and-play and mode 1 to a match against the computer, and only
		// pass-and-play then needs its own option page.
		Run("click MainMenuUI.showSIngleOrMultiPlayerPlayPanel 1", "click MainMenuUI.chooseSingleOrMultiplayerMode " + (passAndPlay ? 4 : 1),
			"click MainMenuUI.actionToSIngleOrMultiPlayer");
		if (passAndPlay)
		{
			Run("click MainMenuUI.choosepassAndPlayOption 1", "click MainMenuUI.actiontopassAndPlayMenu");
		}
		Run("click MainMenuUI.gameModeSelection 0", "click MainMenuUI.actionsToLandingPageButtons 2",
			"click MainMenuUI.actionsToQuickPlayButtons 2", "click MainMenuUI.actionsToQuickPlayButtons 0",
			"click MainMenuUI.actionsToCoinSelection 2", "click MainMenuUI.actionsToCoinSelection 0",
			"click BoardselectionScript.goToStrikerSelection", "click MainMenuUI.actionsToLandingPageButtons 18", "wait 6");
		// The 6 seconds of waiting give the board time to load.
		Assert.True(Menu.obj_GameScreen.activeSelf);
		// 450 is what is left after the 50 fee is taken.
		Assert.Equal("450", Coins);
	}

	/// <summary>The game's own end of a match: the winner and score set, then GameController announces it.</summary>
	internal static void EndMatch(string winner, int score)
	{
		Game.winner = winner;
		Game.winnerScore = score;
		// AnnounceTheWinner is not public, so it is found with NonPublic | Instance. The 4-second
		// wait lets the result screen come up before the test reads it.
		typeof(GameController).GetMethod("AnnounceTheWinner", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Game, null);
		Run("wait 4");
	}

	[Fact]
	public void PassAndPlayMatchStartsAndTheTurnPassesToTheOtherPlayer()
	{
		GameRun.FirstStart();
		StartBlackOrWhite(true);
		GameController game = Game;
		// Black was chosen, so player 2 breaks: the rules tutorials close, player 2 turns the coins and hits.
		Run("click MainMenuUI.closeThegeneralRulesTutorial", "click MainMenuUI.closeTheAngularRotation", "wait 1");
		Assert.Equal("computer", game.strikeByForPassandPlay);
		Run("touch 100 300", "touch 200 400", "touch 300 400", "release", "wait 8");
		// The shot's slider value is set directly on the slider.
		game.sliderVal.scrollValue = 0.3f;
		Run("click GameController.ButtonForHit", "wait 7");
		// After the hit and 7 seconds, the turn has passed back to player 1.
		Assert.Equal("user", game.strikeByForPassandPlay);
		Assert.Equal("PLAYER 1 TURN", game.InsTxt.text);
	}

	[Fact]
	public void WinPaysCoinsAndXpAndPlayAgainOpensTheColourChoice()
	{
		GameRun.FirstStart();
		StartBlackOrWhite(false);
		EndMatch("user", 5);
		// 5 points × 10 + 100, and 25 each for the queen and slam bonuses still standing.
		Assert.True(Menu.obj_Result.activeSelf);
		Assert.Equal("+225 Coins", Game.ResultScreenScript.UserCoinsSingle.text);
		// 450 + 225 = 675 coins saved, and the 5 points also count as 5 XP.
		Assert.Equal("675", Coins);
		Assert.Equal("5", PlayerPrefs.GetString("xpValue"));
		Run("click MainMenuUI.actionsToResultScreens 0");
		Assert.False(Menu.obj_Result.activeSelf);
		Assert.True(Menu.obj_BlackWhiteSelectionPanel.activeSelf);
	}

	[Fact]
	public void LossPaysNothingAndQuitGoesHome()
	{
		GameRun.FirstStart();
		StartBlackOrWhite(false);
		EndMatch("computer", 3);
		Assert.True(Game.ResultScreenScript.LoserPlayAgain.activeSelf);
		// A loss leaves the match result at "0" and the coins at 450.
		Assert.Equal("0", (string)CONTROLLER.MATCHRESULT);
		Assert.Equal("450", Coins);
		Run("click MainMenuUI.actionsToResultScreens 1");
		Assert.True(Menu.obj_LandingPage.activeSelf);
		Assert.Equal("450", (string)CONTROLLER.coinsValue);
	}

	[Fact]
	public void PauseStopsTimeResumeRestartsItAndQuitReturnsHome()
	{
		GameRun.FirstStart();
		StartBlackOrWhite(false);
		Run("click MainMenuUI.actionsToGameScreenButtons", "wait 1.2");
		// Pausing sets Time.timeScale to 0, and resume (button 8) sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Menu.GamePauseObj.activeSelf);
		Run("click PauseScreen.actionsToPauseScreen 8");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Menu.GamePauseObj.activeSelf);
		// Button 6 opens the quit prompt, and button 0 confirms it.
		Run("wait 1.2", "click MainMenuUI.actionsToGameScreenButtons", "wait 1.2", "click PauseScreen.actionsToPauseScreen 6");
		Assert.True(PauseScreen.instance.QuitObj.activeSelf);
		Run("click PauseScreen.actionsToPauseScreen 0");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Menu.obj_LandingPage.activeSelf);
		Assert.False(Menu.obj_GameScreen.activeSelf);
		Assert.False(CONTROLLER.isInGame);
		// Quitting the match neither adds nor returns coins, so they stay at 450.
		Assert.Equal("450", (string)CONTROLLER.coinsValue);
	}

	[Fact]
	public void BackKeyWalksBackToTheLandingPageWhichAsksBeforeQuitting()
	{
		GameRun.FirstStart();
		MainMenuUI menu = Menu;
		// Button 12 opens settings, and one Escape closes it again.
		Run("click MainMenuUI.actionsToLandingPageButtons 12", "key Escape");
		Assert.False(menu.Obj_SettingsScreen.activeSelf);
		Assert.True(menu.obj_LandingPage.activeSelf);
		Run("click MainMenuUI.showSIngleOrMultiPlayerPlayPanel 1", "click MainMenuUI.chooseSingleOrMultiplayerMode 1",
			"click MainMenuUI.actionToSIngleOrMultiPlayer", "click MainMenuUI.gameModeSelection 0", "click MainMenuUI.actionsToLandingPageButtons 2");
		Assert.True(menu.obj_QuickPlayPanel.activeSelf);
		// Each Escape goes back one page: quick play, then mode selection, then
		// single-or-multiplayer, then the landing page.
		Run("key Escape");
		Assert.True(menu.gameModeSelectionpage.activeSelf);
		Run("key Escape");
		Assert.True(menu.obj_SIngleOrMultiPlayerPlayPanel.activeSelf);
		Run("key Escape");
		Assert.True(menu.obj_LandingPage.activeSelf);
		Assert.False(menu.obj_QuickPlayPanel.activeSelf || menu.gameModeSelectionpage.activeSelf || menu.obj_SIngleOrMultiPlayerPlayPanel.activeSelf);
		// On the landing page back asks first; back again closes the prompt, and its quit button quits.
		Run("key Escape");
		Assert.True(menu.obj_PauseScreen.activeSelf && PauseScreen.instance.QuitObj.activeSelf);
		Run("key Escape");
		Assert.False(menu.obj_PauseScreen.activeSelf);
		Assert.False(Application.isQuitting);
		// A third Escape opens the prompt again, and its quit button 0 quits the application.
		Run("key Escape", "click PauseScreen.actionsToPauseScreen 0");
		Assert.True(Application.isQuitting);
	}
}
