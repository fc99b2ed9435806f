/*
 * Drives the store, the board and striker shop, rewarded videos, the daily bonus and the slot
 * machine through clicks on a game freshly brought up by GameRun.FirstStart, which every test here
 * calls first. The tests then check coins, PlayerPrefs and the server's copy of the player.
 * BuyPaid arms the billing stub to complete the next purchase and sets whether the server verifies
 * receipts. It then puts verification back to off in a finally block, so a click that throws can't
 * leave it on for a later test. OpenTheBoardPage is the shared way in to the board page, and the
 * striker tests continue from it with goToStrikerSelection.
 */
using Prime31;
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>Store, striker and board shop, rewarded videos, daily bonus and the slot machine (jobs 15-18).</summary>
public class StoreTests
{
	/// <summary>A paid purchase: billing completes it (armed by the test) and the server verifies it.</summary>
	static void BuyPaid(string button, bool verified = true)
	{
		// Set before the click so that the server already applies this setting when the purchase
		// reaches it.
		GameStart.Server.VerifyInAppPurchases = verified;
		try
		{
			// Arms only the next purchase; a buy clicked without this call is answered as unpaid,
			// as UnpaidOrUnverifiedPurchaseAddsNoCoins relies on.
			GoogleIAB.TestCompleteNextPurchase();
			GameRun.Command("click StoreScript." + button);
			// Two seconds let billing answer and the server verify before the caller checks coins
			// or the popup.
			GameRun.Command("wait 2");
		}
		finally { GameStart.Server.VerifyInAppPurchases = false; }
	}

	[Fact]
	public void CoinPackPaidAndVerifiedAddsItsCoins()
	{
		GameRun.FirstStart();
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 0");
		Assert.True(Menu.obj_StorePage.activeSelf);
		BuyPaid("buyTheCoins_7");
		// 500 seeded coins plus this pack gives 40500, so pack 7 is worth 40000 coins.
		Assert.Equal("40500", (string)CONTROLLER.coinsValue);
		Assert.Equal("Purchase successfully done.", Popup());
	}

	[Fact]
	public void RemoveAdsPurchaseMakesTheGameAdFree()
	{
		GameRun.FirstStart();
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 0");
		// Called with verification off, yet the ad flag is still set, so this item's result
		// doesn't depend on the server check here.
		BuyPaid("removeTheAds", false);
		Assert.Equal("1", CONTROLLER.isAdPurchased);
		Assert.Equal("1", PlayerPrefs.GetString("removeads_"));
		// Removing ads adds no coins: the balance stays at the seeded 500.
		Assert.Equal("500", (string)CONTROLLER.coinsValue);
	}

	[Fact]
	public void UnpaidOrUnverifiedPurchaseAddsNoCoins()
	{
		GameRun.FirstStart();
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 0");
		// billing answers unpaid
		GameRun.Command("click StoreScript.buyTheCoins_0");
		GameRun.Command("wait 2");
		Assert.Equal("500", (string)CONTROLLER.coinsValue);
		// paid, but the server does not verify the receipt
		BuyPaid("buyTheCoins_1", false);
		Assert.Equal("500", (string)CONTROLLER.coinsValue);
		// The expected text has two spaces and is matched exactly.
		Assert.Equal("Purchase  failed.", Popup());
		Assert.Equal("0", CONTROLLER.isAdPurchased);
		// offline the store does not open
		GameRun.Command("click MainMenuUI.goToHome");
		Device("isInternetOn", false);
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 0");
		Assert.False(Menu.obj_StorePage.activeSelf);
		Assert.Equal("Please check your Internet connection.", Popup());
	}

	/// <summary>Easy level, then Blitz on the landing page: the board page, the way to every match.</summary>
	static void OpenTheBoardPage()
	{
		GameRun.Command("click MainMenuUI.gameModeSelection 0");
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 5");
	}

	[Fact]
	public void BoardAndStrikerBoughtWithCoinsAreOwnedAndInUse()
	{
		GameRun.FirstStart();
		// The shop needs a signed-in player, and the server record checked later belongs to this
		// Google account.
		Assert.True(SignInToGoogle());
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 0");
		// Buys the 40000-coin pack first so that the board and the striker below are affordable.
		BuyPaid("buyTheCoins_7");
		GameRun.Command("click MainMenuUI.goToHome");
		OpenTheBoardPage();
		Assert.True(Menu.obj_BoardSelection.activeSelf);
		GameRun.Command("click BoardselectionScript.selectTheBoard 1");
		// 40500 down to 40000: board 1 costs 500 coins.
		Assert.Equal("40000", (string)CONTROLLER.coinsValue);
		Assert.Equal(1, PlayerPrefs.GetInt("BoardIndex"));
		Assert.StartsWith("0|0|1*1|0|0*", PlayerPrefs.GetString("BoardMaterial"));
		GameRun.Command("click BoardselectionScript.goToStrikerSelection");
		Assert.True(Menu.obj_StrikerSelection.activeSelf);
		GameRun.Command("click BuyStriker.SelectTheStriker 2");
		// 40000 down to 39000: striker 2 costs 1000 coins.
		Assert.Equal("39000", (string)CONTROLLER.coinsValue);
		Assert.StartsWith("1|0|1*2|0|0*3|1|1*", PlayerPrefs.GetString("StrikerMaterial"));
		Assert.Equal(2, PlayerPrefs.GetInt("StrikerIndex"));
		// One second lets the purchases sync, so the server's record below matches the prefs.
		GameRun.Command("wait 1");
		GameServer.User player = Me();
		// The server keeps boards under "b" and strikers under "s", with the same leading entries
		// as the local BoardMaterial and StrikerMaterial prefs.
		Assert.StartsWith("0|0|1*1|0|0*", player.Purchases["b"]);
		Assert.StartsWith("1|0|1*2|0|0*", player.Purchases["s"]);
		// an owned striker is equipped again for nothing
		GameRun.Command("click BuyStriker.SelectTheStriker 1");
		Assert.Equal("39000", (string)CONTROLLER.coinsValue);
		Assert.Equal(1, PlayerPrefs.GetInt("StrikerIndex"));
	}

	[Fact]
	public void ShopNeedsSignInAndEnoughCoins()
	{
		GameRun.FirstStart();
		OpenTheBoardPage();
		// Without a sign-in, choosing a board is refused with a popup before any price is checked.
		GameRun.Command("click BoardselectionScript.selectTheBoard 1");
		Assert.Equal("Sign in to access these features!", Popup());
		Assert.True(SignInToGoogle());
		// Signed in but holding only 500 coins, board 7 opens the store popup instead of being
		// bought.
		GameRun.Command("click BoardselectionScript.selectTheBoard 7");
		Assert.True(Menu.StorePopup.activeSelf);
		// Hidden by hand so that the striker-page click below isn't made behind the open popup.
		Menu.StorePopup.SetActive(false);
		GameRun.Command("click BoardselectionScript.goToStrikerSelection");
		GameRun.Command("click BuyStriker.SelectTheStriker 2");
		Assert.True(Menu.StorePopup.activeSelf);
		Assert.Equal("500", (string)CONTROLLER.coinsValue);
		// BoardIndex still reads the default 0 and StrikerMaterial keeps its first-start prefix,
		// so neither failed attempt stored anything.
		Assert.Equal(0, PlayerPrefs.GetInt("BoardIndex", 0));
		Assert.StartsWith("1|0|0*2|1|1*", PlayerPrefs.GetString("StrikerMaterial"));
	}

	[Fact]
	public void RewardedVideoOnTheLandingPageAddsTheServersAdCoins()
	{
		GameRun.FirstStart();
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 15");
		GameRun.Command("wait 3");
		// 500 + 100 = 600, matching the 100 coins named in the popup.
		Assert.Equal("600", (string)CONTROLLER.coinsValue);
		Assert.Equal("You have earned [b]100[/b] free coins", Popup());
	}

	[Fact]
	public void VideoUnlockOfAStrikerIsOnlyForNow()
	{
		GameRun.FirstStart();
		OpenTheBoardPage();
		GameRun.Command("click BoardselectionScript.goToStrikerSelection");
		// the watch-video button sits in the row of striker 5
		Run("click BuyStriker.purchaseTheStrikerTemp Untagged 5/WatchVideo", "wait 3");
		Assert.Equal(5, CONTROLLER.temporaryStrikerIndex);
		// Coins and the stored StrikerMaterial keep their first-start values; only the temporary
		// index points at striker 5.
		Assert.Equal("500", (string)CONTROLLER.coinsValue);
		Assert.StartsWith("1|0|0*2|1|1*3|1|1*4|1|1*5|1|1*", PlayerPrefs.GetString("StrikerMaterial"));
	}

	[Fact]
	public void DailyBonusIsDoubledByARewardedVideo()
	{
		GameRun.FirstStart();
		// a new player of the game's own sign-up gets the sign-up bonus
		OnlineSyncingPopup signUp = Object.FindObjectOfType<OnlineSyncingPopup>();
		signUp.NewUserUsernameInput.value = "Asha";
		// A GUID in the address makes each run sign up a different email.
		signUp.NewUserEmailIdInput.value = "asha" + System.Guid.NewGuid().ToString("N") + "@mail.example";
		GameRun.Command("click OnlineSyncingPopup.ButtonOnClick Untagged Btn_6");
		GameRun.Command("wait 1");
		GoogleRealTime google = Menu.googlePlayScript;
		Assert.True(google.obj_DailyBonus.activeSelf);
		Assert.Equal("500 COINS!", google.DailyBonusTxt.text);
		// Read after the 500 bonus is shown, so the check below measures only what doubling adds.
		string coins = CONTROLLER.coinsValue;
		GameRun.Command("click GoogleRealTime.doubleUpTheDailyBonus");
		GameRun.Command("wait 3");
		Assert.False(google.obj_DailyBonus.activeSelf);
		// Doubling through the video adds 100 to the balance read before it.
		Assert.Equal((int.Parse(coins) + 100).ToString(), (string)CONTROLLER.coinsValue);
	}

	[Fact]
	public void SlotMachineStopsOnTheChosenPrize()
	{
		GameRun.FirstStart();
		// Transform.Find also finds inactive children, which GameObject.Find would miss, so the
		// machine is reached here and then switched on.
		SlotMachineScript slot = GameObject.Find("UI Root").transform.Find("SlotMachine").GetComponent<SlotMachineScript>();
		slot.gameObject.SetActive(true);
		// Clicked twice before the spin; the test expects the machine to stop on prize 1.
		GameRun.Command("click SlotMachineScript.setTheNeededItemNo");
		GameRun.Command("click SlotMachineScript.setTheNeededItemNo");
		GameRun.Command("click SlotMachineScript.startTheSlotMachine");
		// While the reels spin, the spin button's collider is off, so a second spin can't start.
		Assert.False(slot.spinButton.GetComponent<BoxCollider>().enabled);
		GameRun.Command("wait 20");
		// After 20 seconds the spin has ended and the button takes taps again.
		Assert.True(slot.spinButton.GetComponent<BoxCollider>().enabled);
		Assert.Equal("50", slot.inputButton.GetComponentInChildren<UILabel>().text);
		// the prize under the marker (the middle of the clip) is prize 1
		float under = slot.scrollViewSlot.GetComponent<UIPanel>().clipOffset.x / slot.uiGridSlot.cellWidth;
		// Rounding and taking the remainder by the item count wraps whole turns of the strip; for
		// example, 5.02 cells over 4 items rounds to 5 and wraps to 1.
		Assert.Equal(1, Mathf.RoundToInt(under) % slot.noofitems);
	}
}
