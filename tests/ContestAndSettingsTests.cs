/*
 * Tests that start the game fresh through GameRun, drive its menus with click and wait commands,
 * and check the open panels, stored PlayerPrefs, CONTROLLER statics and the fake server's records.
 * Two helpers chain the contest flow, sign-in and rules first and then registration, and each test
 * reuses them. Tests that change Server.Promo or Server.AdControls do it before FirstStart and
 * restore the old values in a finally block, so the change reaches only that one start.
 */
using UnityEngine;
using Xunit;
using static GameRun;

public class ContestAndSettingsTests
{
	/// <summary>Signs in with Google as a new player, opens the contest from the landing page and accepts its rules.</summary>
	internal static void SignInAndOpenTheContest()
	{
		SignInToGoogle();
		GameRun.Command("click MainMenuUI.EnterGameOn");
		GameRun.Command("wait 4");
		Assert.True(Menu.gameOnGeneralRules.activeSelf);
		GameRun.Command("click MainMenuUI.acceptGameonGeneralRules");
		Assert.True(Menu.gameOnHomepage.activeSelf);
	}

	/// <summary>The contest page's play button, then the registration form filled in and sent.</summary>
	internal static void RegisterForTheContest(string email, string phone)
	{
		GameRun.Command("click MainMenuUI.initRegisterGameon");
		Assert.True(Menu.gameOnRegistrationpage.activeSelf);
		// The confirmation box gets the same address as the email box, as a player typing it twice
		// would.
		Menu.qualifierWinnerEmailadressText.text = Menu.qualifierWinnerEmailadressTextConfirm.text = email;
		Menu.qualifierWinnerPhonenumberText.text = phone;
		GameRun.Command("click MainMenuUI.agreedGameonAgeRestriction");
		GameRun.Command("click MainMenuUI.submitGameonRegistration");
		GameRun.Command("wait 2");
	}

	[Fact]
	public void ContestRegistrationEntersTheContestTournament()
	{
		GameRun.FirstStart();
		SignInAndOpenTheContest();
		GameRun.Command("click MainMenuUI.gameOnLeadeBoard 0");
		GameRun.Command("wait 1");
		Assert.Equal("Play a match to check leaderboard!", Popup());
		Assert.True(Menu.gameOnHomepage.activeSelf);
		RegisterForTheContest("player@mail.example", "9876543210");
		// Registration is checked on the fake server's record for the signed-in user, not only on
		// the screen.
		Assert.True(Server.Find(CONTROLLER.solviraUserID).ContestRegistered);
		Assert.False(Menu.gameOnRegistrationpage.activeSelf);
		Assert.True(Menu.obj_BoardSelection.activeSelf);
		Assert.Equal(3, CONTROLLER.MPGameMode);
		Assert.Equal("Tournament", CONTROLLER.gameMode);
	}

	[Fact]
	public void ContestRefusesOtherCountriesBadDetailsAndTooFewCoins()
	{
		// The five-digit phone number fails the phone check first; only after it is fixed does the
		// German device country meet the residency rule.
		GameRun.FirstStart(device: "getTheCountryName=Germany");
		SignInAndOpenTheContest();
		RegisterForTheContest("player@mail.example", "12345");
		Assert.Equal("Please enter a valid 10 digit Phone number.", Popup());
		Menu.qualifierWinnerPhonenumberText.text = "9876543210";
		GameRun.Command("click MainMenuUI.submitGameonRegistration");
		GameRun.Command("wait 2");
		Assert.Contains("only available for residents of India", Popup());
		Assert.False(Server.Find(CONTROLLER.solviraUserID).ContestRegistered);
		Assert.False(Menu.obj_BoardSelection.activeSelf);

		// Back on the landing page with fewer coins than the contest asks: the coin offer, not the contest.
		GameRun.Command("click MainMenuUI.exitGameOnHomePage");
		// The coin balance is lowered after the contest was refused, so the next entry tests only
		// the coin gate.
		CONTROLLER.coinsValue = "400";
		GameRun.Command("click MainMenuUI.EnterGameOn");
		GameRun.Command("wait 4");
		Assert.True(Menu.GameOnStorePopup.activeSelf);
		Assert.False(Menu.gameOnGeneralRules.activeSelf || Menu.gameOnHomepage.activeSelf);
	}

	[Fact]
	public void SettingsTogglesAreSavedAndApplied()
	{
		GameRun.FirstStart();
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 12");
		Assert.True(Menu.Obj_SettingsScreen.activeSelf);
		// Together the four clicks turn off music, vibration, drag hit and bots. Each one is
		// checked both in PlayerPrefs and in the live value the game reads.
		foreach (string tag in new[] { "1", "5", "11", "13" })
			GameRun.Command("click SettingsScript.actionsToSettings " + tag);
		Assert.Equal(0, PlayerPrefs.GetInt("musicON"));
		Assert.Equal(0f, SoundController.bgmVolume);
		Assert.Equal(0, PlayerPrefs.GetInt("VibrationON"));
		Assert.Equal(0, CONTROLLER.vibrate);
		Assert.Equal(0, PlayerPrefs.GetInt("DragHit"));
		Assert.Equal(0, CONTROLLER.DragHit);
		Assert.Equal(0, PlayerPrefs.GetInt("Bots"));
		Assert.Equal(0, CONTROLLER.Bots);
		GameRun.Command("click MainMenuUI.actionsToSettingsPage 0");
		Assert.False(Menu.Obj_SettingsScreen.activeSelf);
		Assert.True(Menu.obj_LandingPage.activeSelf);
	}

	[Fact]
	public void HelpShowsTheRulesOfEachTabAndTheTutorialCanBeTurnedOff()
	{
		GameRun.FirstStart();
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 13");
		Assert.True(Menu.obj_HelpPage.activeSelf);
		Assert.Contains("Flick the striker from your baseline", GameRun.Command("show"));
		Assert.DoesNotContain("Play a full game against the computer", GameRun.Command("show"));
		// Switching to the second tab replaces the first tab's rules text rather than adding to
		// it.
		GameRun.Command("click HelpContentLoader.PanelButtons Untagged 1");
		string screen = GameRun.Command("show");
		Assert.Contains("Play a full game against the computer", screen);
		Assert.DoesNotContain("Flick the striker from your baseline", screen);

		GameRun.Command("click MainMenuUI.CloseTheTutorial");
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
		Assert.True(Menu.settingScript.TutorialOff.value);
		Assert.False(Menu.settingScript.TutorialOn.value);
	}

	[Fact]
	public void PromoBannerOpensTheStoreAndTheUpdateNoticeOpensThePlayStore()
	{
		// The promo has to be set before FirstStart, where the game reads it.
		Server.Promo = new[] { "7", "5", "", "OPEN STORE" };
		try
		{
			GameRun.FirstStart();
		}
		finally
		{
			Server.Promo = null;
		}
		DeeplinkPopup promo = UnityEngine.Object.FindObjectOfType<DeeplinkPopup>();
		Assert.True(promo.gameObject.activeSelf);
		Assert.Equal("OPEN STORE", promo.buttonText.text);
		GameRun.Command("click DeeplinkPopup.actionToDeeplinkButton");
		Assert.False(promo.gameObject.activeSelf);
		Assert.True(Menu.obj_StorePage.activeSelf);
		Assert.False(Menu.obj_LandingPage.activeSelf);

		// The phone holds an update intent: the game's next check finds it.
		Menu.obj_StorePage.SetActive(false);
		Menu.obj_LandingPage.SetActive(true);
		// The parts after the bar are split on '$', one line each: "New boards$Faster matches"
		// becomes "New boards\nFaster matches\n", with a line break after the last part too.
		Device("checkAnyNewUpdate", "updateData|New boards$Faster matches");
		OnNewIntentScript notice = OnNewIntentScript.instance;
		notice.checkTheAnyNewIntent();
		GameRun.Command("wait 0.1");
		Assert.True(notice.updatePopUp.activeSelf);
		Assert.Equal("New boards\nFaster matches\n", notice.updateLabel.text);
		// Cleared so the check below sees only the URL opened by this click.
		Application.lastOpenedURL = null;
		GameRun.Command("click OnNewIntentScript.actionsToUpdatePopup 1");
		Assert.False(notice.updatePopUp.activeSelf);
		Assert.Contains("play.google.com/store/apps/details", Application.lastOpenedURL);
	}

	[Fact]
	public void SocialLinksOpenTheirPagesOnlyWhenOnline()
	{
		GameRun.FirstStart();
		// Cleared so each check sees only the URL its click opened.
		Application.lastOpenedURL = null;
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 11");
		Assert.Contains("facebook.com", Application.lastOpenedURL);
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 17");
		Assert.Contains("play.google.com/store/apps/details", Application.lastOpenedURL);

		// The phone loses its connection: the links say so and open nothing.
		Application.lastOpenedURL = null;
		Device("isInternetOn", false);
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 11");
		Assert.Equal("Please check your Internet connection.", Popup());
		Assert.Null(Application.lastOpenedURL);
	}

	[Fact]
	public void ServerConfigSetsTheAdCoinsAndAForcedUpdateBlocksOnlinePlay()
	{
		// Cloned so the finally block can put the shared array back. From the checks below, 250
		// becomes the ad coin value and 60 the server version, and the ad flags come out with the
		// banner on and the interstitial off.
		int[] controls = (int[])Server.AdControls.Clone();
		Server.AdControls[13] = 60;
		Server.AdControls[14] = 250;
		Server.AdControls[15] = 1;
		Server.AdControls[12] = 0;
		try
		{
			GameRun.FirstStart();
		}
		finally
		{
			Server.AdControls = controls;
		}
		Assert.Equal(250, CONTROLLER.AdCoinsValue);
		Assert.Equal(60, CONTROLLER.ServerVersion);
		Assert.False(CONTROLLER.mopubInterstialAd);
		Assert.True(CONTROLLER.mopubBannerAd);
		Assert.True(CONTROLLER.isGameForcedUpdate);
		GameRun.Command("click MainMenuUI.EnterGameOn");
		// With a forced update the contest button shows the server's update text and stays on the
		// landing page.
		Assert.Equal(Server.UpdateText, Popup());
		Assert.True(Menu.obj_LandingPage.activeSelf);
	}
}
