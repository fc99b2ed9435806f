// The game server kept between starts of the phone, and its leaderboard windows.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

public class PhoneAndServerTests
{
	/// <summary>The phone and its game server start again on the same data folder, as a new process.</summary>
	static void Restart()
	{
		// Prefs are saved first, so everything this run wrote is on disk for the boot that reads
		// the same folder.
		PlayerPrefs.Save();
		GameStart.Server.Stop();
		GameStart.Server = null;
		// The engine loop and the game statics are reset, so only what was saved to disk carries
		// over into the new start.
		EngineLoop.Reset();
		GameRun.ResetGameStatics();
		GameStart.Boot(Application.persistentDataPath);
		EngineLoop.Run(12f);
	}

	[Fact]
	public void AnEmailPlayerSignsInAgainWithTheMailedPasscodeAfterARestart()
	{
		GameRun.FirstStart();
		// A random email means each run registers a new player.
		string email = "asha" + Guid.NewGuid().ToString("N").Substring(0, 6) + "@mail.example";
		OnlineSyncingPopup popup = UnityEngine.Object.FindObjectOfType<OnlineSyncingPopup>();
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Yes_1", "click OnlineSyncingPopup.ButtonOnClick 0 New_5");
		popup.NewUserUsernameInput.value = "Asha";
		popup.NewUserEmailIdInput.value = email;
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Ok_6", "wait 1");
		// The id is kept so the returning sign-in can be checked to reach the same account rather
		// than a new one.
		string id = CONTROLLER.solviraUserID;

		// After the restart she signs out, then back in as a returning player.
		Restart();
		Run("click MainMenuUI.signInToGooglePlayService", "click SignOutScript.SignOutFn", "wait 1");
		// The sign-out must leave isSigned false, so the later true can only come from the
		// returning-player flow.
		Assert.False(GoogleRealTime.isSigned);
		popup = UnityEngine.Object.FindObjectOfType<OnlineSyncingPopup>();
		Run("click MainMenuUI.signInToGooglePlayService", "click OnlineSyncingPopup.ButtonOnClick 0 Returning_4");
		popup.ReturningUserEmailIdInput.value = email;
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Ok_8", "wait 0.5");
		// The passcode is read from the server's record for that email, as the mailed one would
		// be.
		popup.ReturningUserPasscodeInput.value = Server.PasscodeFor(email);
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Ok_10", "wait 0.5");
		Assert.True(GoogleRealTime.isSigned);
		Assert.Equal(id, CONTROLLER.solviraUserID);
	}

	[Fact]
	public void LeaderboardTabsCountTheXpOfTheMatchesInsideTheirWindow()
	{
		GameRun.FirstStart();
		string uid = "gold" + Guid.NewGuid().ToString("N");
		Post("action", "GetUID", "logintype", "gp", "uid", uid, "username", "Veteran " + uid);
		GameServer.User veteran;
		// The lock on Server.Sync keeps this direct edit of the server's lists from interleaving
		// with anything else that takes the same lock.
		lock (Server.Sync)
		{
			veteran = Server.Find(uid);
			// This 900000 xp win is ten days old, so only the widest window, tab 2, should count
			// it.
			Server.Matches.Add(new GameServer.MatchRecord { UserId = veteran.Id, Result = "1", Xp = 900000, Time = DateTime.UtcNow.AddDays(-10) });
		}
		// Today's 80000 xp win goes in through the server's match sync action.
		Post("action", "MatchSyncNew", "userid", veteran.Id.ToString(), "result", "1", "xp", "80000");
		Assert.True(SignInToGoogle());
		Run("click MainMenuUI.actionsToLandingPageButtons 10", "wait 1");
		// Picks the veteran's row by name, and Single fails unless exactly one row matches.
		string Xp() => LeaderBoard.instance._tempStoreObjectToDestroy.Select(r => r.GetComponent<RankList>()).Single(r => r.nameLabel.text == veteran.Name).countLabel.text;
		Assert.Equal("80000", Xp());
		Run("click LeaderBoard.TabSelected 1", "wait 1");
		Assert.Equal("80000", Xp());
		Run("click LeaderBoard.TabSelected 2", "wait 1");
		// Tab 2 counts both matches: 900000 + 80000 = 980000. Tabs 0 and 1 show only today's
		// 80000.
		Assert.Equal("980000", Xp());
	}
}
