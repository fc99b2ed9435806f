// The menu scene as the screen shows it: what the menu scripts write reaches `show` while its page or popup is open.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

public class MenuSceneTests
{
	[Fact]
	public void PopupShowsItsMessageOnlyWhileOpen()
	{
		// The device starts with no internet, so landing button 0, which opens the store in the
		// next test, shows the connection popup instead.
		FirstStart(device: "isInternetOn=false");
		Click("MainMenuUI.actionsToLandingPageButtons 0");
		Assert.Contains("popUpTxt: Please check your Internet connection.", Command("show"));
		Click("PopUPScript.CloseThePopup");
		// Closing the popup must take its text off the screen, not just leave it behind a hidden
		// panel.
		Assert.DoesNotContain("Please check your Internet connection.", Command("show"));
	}

	[Fact]
	public void StorePageListsBillingsPacksAndPrices()
	{
		FirstStart();
		// The one-second wait lets the store page fill its labels before the screen is read.
		Run("click MainMenuUI.actionsToLandingPageButtons 0", "wait 1");
		string screen = Command("show");
		Assert.Contains("priceLabel6: $0.49", screen);
		Assert.Contains("titleText6: 40000", screen);
		// Going home closes the store, so none of its prices may stay on screen.
		Click("MainMenuUI.goToHome");
		Assert.DoesNotContain("$0.49", Command("show"));
	}

	[Fact]
	public void MusicAndSoundSlidersSaveTheirOwnValues()
	{
		FirstStart();
		Click("MainMenuUI.actionsToLandingPageButtons 12");
		// Two different values show that each slider writes its own key. The slider fraction is
		// saved as a whole percent, so 0.3 becomes 30 under musicval and 0.85 becomes 85 under
		// soundval. The prefs are read only after settings button 0 is clicked.
		Run("set SettingsScript.sliderscriptmusic.slider 0.3", "set SettingsScript.sliderscriptSound.slider 0.85", "wait 0.2", "click MainMenuUI.actionsToSettingsPage 0");
		Assert.Equal(30, PlayerPrefs.GetInt("musicval"));
		Assert.Equal(85, PlayerPrefs.GetInt("soundval"));
	}

	[Fact]
	public void FriendsProfileOpensAgainAfterItIsClosed()
	{
		// Six hex characters from a new Guid keep the user ids and the friend's name apart from
		// those of any earlier run on the same server.
		string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
		// The signed-in player and a single friend, written as "id:name", are set in the
		// environment and cleared in finally.
		Environment.SetEnvironmentVariable("FB_USER_ID", "fm" + tag);
		Environment.SetEnvironmentVariable("FB_FRIENDS", "fa" + tag + ":Asha " + tag);
		try
		{
			FirstStart();
			// The friend is registered on the server before sign-in, so it exists when the friends
			// list is fetched.
			Post("action", "GetUID", "logintype", "fb", "uid", "fa" + tag, "username", "Asha " + tag);
			Run("click MainMenuUI.signInToFacebook", "wait 2", "click MainMenuUI.actionsToLandingPageButtons 233", "wait 1",
				"click FriendsListScript.findAndShowTheFriendsList", "wait 3");
		}
		finally { Environment.SetEnvironmentVariable("FB_USER_ID", null); Environment.SetEnvironmentVariable("FB_FRIENDS", null); }
		// Single also asserts that the list holds exactly one row.
		FriendsListItem row = FriendsListScript.instance.uiGridItems.Single().GetComponent<FriendsListItem>();
		// The second pass checks that the profile opens again after HideProfile.
		for (int i = 0; i < 2; i++)
		{
			row.showProfile();
			Command("wait 1");
			Assert.Contains("profilContentLabel: Asha " + tag, Command("show"));
			Click("UserProfile.HideProfile");
		}
		Assert.DoesNotContain("profilContentLabel", Command("show"));
	}

	[Fact]
	public void ContestPageShowsTheContestTitle()
	{
		FirstStart();
		ContestAndSettingsTests.SignInAndOpenTheContest();
		Assert.Contains("gameonContentHead: Carrom Contest", Command("show"));
	}
}
