/*
 * These xUnit tests drive the game through the GameRun helpers: FirstStart boots the game, Run
 * plays scripted clicks and waits, and Post sends requests to the test Server. Assertions then
 * read CONTROLLER statics, PlayerPrefs and UI state. Tests that need an existing account post it
 * to the server before FirstStart, so the client only sees that data through sign-in.
 */
using System;
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>Board video unlock, the account kept at sign-in, the contest after the splash, a declined challenge, a refused raise.</summary>
public class UnlockSignInContestAndChallengeTests
{
	[Fact]
	public void BoardWatchVideoButtonUnlocksThatBoardForNow()
	{
		FirstStart();
		// After the temporary unlock, the assertions expect the coins to stay at 500 and the saved
		// BoardIndex to stay 0, so this unlock neither charges nor persists the board.
		Run("click MainMenuUI.gameModeSelection 0", "click MainMenuUI.actionsToLandingPageButtons 5", "click BoardselectionScript.purchaseTheBoardTemp 4", "wait 3");
		Assert.Equal(4, CONTROLLER.temporaryBoardIndex);
		Assert.Equal("You have temporarily unlocked the board", Menu.boardSelectionScript.popupDescription.text);
		Assert.Equal("500", (string)CONTROLLER.coinsValue);
		Assert.Equal(0, PlayerPrefs.GetInt("BoardIndex", 0));
	}

	[Fact]
	public void GoogleSignInOnASecondPhoneKeepsTheAccountsCoinsAndXp()
	{
		// A fresh Guid per run keeps this account apart from accounts other tests create on the
		// same server.
		string id = "g" + Guid.NewGuid().ToString("N");
		Post("action", "GetUID", "logintype", "gp", "uid", id, "username", "Kavya");
		// The 2500 coins and 150 xp exist only on the server here, so matching values after
		// SignInToGoogle show they were pulled down at sign-in.
		Post("action", "PointsUpdateNew", "uid", Server.Find(id).Id.ToString(), "coins", "2500", "xp", "150");
		FirstStart();
		Assert.True(SignInToGoogle(id));
		Assert.Equal("2500", Coins);
		Assert.Equal("150", PlayerPrefs.GetString("xpValue"));
		Assert.Equal(150, Me().Xp);
	}

	[Fact]
	public void ReturningEmailPlayerKeepsTheAccountsCoinsAndXp()
	{
		string email = "leela" + Guid.NewGuid().ToString("N").Substring(0, 6) + "@mail.example";
		Post("action", "CreateUser", "username", "Leela", "emailid", email);
		Post("action", "PointsUpdateNew", "uid", Server.FindEmail(email).Id.ToString(), "coins", "2500", "xp", "340");
		FirstStart();
		OnlineSyncingPopup popup = UnityEngine.Object.FindObjectOfType<OnlineSyncingPopup>();
		// Yes_1 and then Returning_4 open the returning-user path. The email must be set before
		// Ok_8 submits it, and the server's passcode must be set before Ok_10.
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Yes_1", "click OnlineSyncingPopup.ButtonOnClick 0 Returning_4");
		popup.ReturningUserEmailIdInput.value = email;
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Ok_8", "wait 0.5");
		popup.ReturningUserPasscodeInput.value = Server.PasscodeFor(email);
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Ok_10", "wait 1");
		Assert.Equal("2500", Coins);
		Assert.Equal("340", PlayerPrefs.GetString("xpValue"));
		Assert.Equal(2500, Me().Coins);
	}

	[Fact]
	public void AfterTheSplashTheContestIsLoadedForAFacebookPlayerInTheLookedUpCountry()
	{
		FirstStart(device: "getTheCountryName=");
		// COUNTRY_NAME must equal the server's looked-up country rather than a device value.
		Assert.Equal(Server.Country, PlayerPrefs.GetString("COUNTRY_NAME"));
		Environment.SetEnvironmentVariable("FB_USER_ID", "f" + Guid.NewGuid().ToString("N"));
		// FB_USER_ID is set only for this sign-in, and finally clears it even if Run throws, so
		// later tests don't inherit it.
		try { Run("click MainMenuUI.signInToFacebook", "wait 2"); }
		finally { Environment.SetEnvironmentVariable("FB_USER_ID", null); }
		Run("click MainMenuUI.EnterGameOn", "wait 4");
		Assert.True(Menu.gameOnGeneralRules.activeSelf);
	}

	[Fact]
	public void DecliningAChallengePushesTheDeclineToTheChallenger()
	{
		string friend = "gfriend" + Guid.NewGuid().ToString("N");
		FirstStart(12f, "getString=phone-" + Guid.NewGuid().ToString("N"));
		Assert.True(SignInToGoogle());
		Post("action", "GetUID", "logintype", "gp", "uid", friend, "username", "Buddy", "deviceid", "buddy-" + friend);
		Post("action", "PushNotificationRegister", "deviceid", "buddy-" + friend, "deviceregistrationid", "buddy-token");
		// The friend sends a challenge to this player's profile id, so the following wait gives
		// declineInvitation an invitation to answer.
		Post("action", "PushNotificationSend", "logintype", "gp", "senderloginid", friend, "challengetype", "2$0", "receiverloginid", CONTROLLER.profileUserID, "receiversignedby", "0");
		Run("wait 1", "click GoogleRealTime.declineInvitation", "wait 1");
		// The fields the challenger's OnNewIntentScript reads: kind, mode, sender, name, picture, reply (2: declined).
		string[] reply = Server.Pushes.FindLast(p => p.DeviceId == "buddy-" + friend).Data.Split('|');
		// The slice covers kind, mode, sender and name. Index 4, the picture, is not checked.
		Assert.Equal(new[] { "challengeReplyData", "2", CONTROLLER.profileUserID, CONTROLLER.profileUserName }, reply[..4]);
		Assert.Equal("2", reply[5]);
	}

	[Fact]
	public void OkOnTheTooFewCoinsToRaisePopupKeepsTheOnlineMatchGoing()
	{
		OnlineTests.JoinTheSearch<OnlineTests.Opponent>("Rival");
		// 300 coins: the stake 200 is raised to 400, then 800 would need 400 more.
		Run("click TossScript.RaisingStakes 0", "click TossScript.RaisingStakes 0");
		// OK must only close the popup: the betting panel and multiplayer flag stay set, and the
		// landing page stays hidden.
		Run("click PopUPScript.OkBtnPopup");
		Assert.True(Menu.mpScript.BettingAssets.activeSelf);
		Assert.True(CONTROLLER.isMultiPlayer);
		Assert.False(Menu.obj_LandingPage.activeSelf);
	}
}
