/*
 * Starts a single-player match through SinglePlayerTests.StartMatch, then drives it with touches,
 * button clicks and game-time waits, and reads the result from the game objects and from the lines
 * printed by the "show" command; lost and won matches are ended through MatchScreenTests.EndMatch.
 */
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>The match as the player sees and touches it: the striker dragged on the board, and what the screens show.</summary>
public class MatchSceneTests
{
	[Fact]
	public void ATouchOnTheStrikerDragsItAlongTheBaseline()
	{
		SinglePlayerTests.StartMatch();
		SinglePlayerTests.Aim(0.5f);
		Run("wait 3");
		Camera camera = Game.ThreeDCamera;
		Vector3 at = camera.WorldToScreenPoint(Game.striker.transform.position);
		int x = (int)at.x, y = (int)at.y;
		// The striker's screen point is the drag's start, and each touch moves 60 pixels right
		// along the same row.
		Run($"touch {x} {y}", $"touch {x + 60} {y}", $"touch {x + 120} {y}", "release");
		Ray ray = camera.ScreenPointToRay(new Vector3(x + 120, y, 0f));
		// The last touch point is projected onto the board plane at y = 0, which gives the world x
		// the striker should follow to within 1 unit.
		new Plane(Vector3.up, Vector3.zero).Raycast(ray, out float d);
		Assert.InRange(Game.striker.transform.position.x, ray.GetPoint(d).x - 1f, ray.GetPoint(d).x + 1f);
		// The drag moved the striker only sideways, leaving it at z = -165.
		Assert.Equal(-165f, Game.striker.transform.position.z, 2);
		// Dragged past the end of the baseline it stops at the end.
		Run($"touch {x + 120} {y}", $"touch {x + 200} {y}", "release");
		// The further 80 pixels would carry it beyond x = 143, where it is held.
		Assert.Equal(143f, Game.striker.transform.position.x, 2);
	}

	[Fact]
	public void QuickPlayShowsTheScoresAndWhoseTurnItIs()
	{
		SinglePlayerTests.StartMatch();
		string shown = Command("show");
		Assert.Contains("UserPoints: 0", shown);
		Assert.Contains("AIPoints: 0", shown);
		SinglePlayerTests.Aim(0.9f);
		Click("GameController.ButtonForHit");
		// Waits at most 20 × 0.5 = 10 s of game time for the turn to leave the player, and stops
		// as soon as it does.
		for (int i = 0; i < 20 && Game.strikeBy == "user"; i++)
			Run("wait 0.5");
		Assert.Contains("InsTxt: MOBILE TURN", Command("show"));
		// The computer's turn gets up to 60 one-second waits.
		for (int i = 0; i < 60 && Game.strikeBy == "computer"; i++)
			Run("wait 1");
		Assert.Contains("InsTxt: YOUR TURN", Command("show"));
	}

	[Fact]
	public void ALostMatchShowsItsTextAndNoRewardsThenHomeShowsNoneOfIt()
	{
		SinglePlayerTests.StartMatch();
		MatchScreenTests.EndMatch("computer", 3);
		string shown = Command("show");
		Assert.Contains("Winningtxt1: " + Game.ResultScreenScript.Winningtxt1.text, shown);
		Assert.Contains(Game.ResultScreenScript.Winningtxt1.text, CONTROLLER.LosingTxt1);
		Assert.Contains("lossCoins: +0 Coins", shown);
		// Once the result screen shows, the in-match score lines are no longer printed.
		Assert.DoesNotContain("UserPoints:", shown);
		Click("MainMenuUI.actionsToResultScreens 1");
		shown = Command("show");
		// 450 coins after the loss, unchanged by it.
		Assert.Contains("CoinsLabel: 450", shown);
		Assert.DoesNotContain("Winningtxt1:", shown);
	}

	[Fact]
	public void AWonMatchShowsItsRewards()
	{
		SinglePlayerTests.StartMatch();
		MatchScreenTests.EndMatch("user", 5);
		string shown = Command("show");
		Assert.Contains("UserCoinsSingle: +225 Coins", shown);
		Assert.Contains("UserXPSSingle: +5 XP", shown);
	}
}
