// Share coins, friends, leaderboards and statistics, driven from the landing page; the other players are
// other phones that post to the game server.
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using SimpleJSON;
using UnityEngine;
using Xunit;
using static GameRun;

public class SocialTests : IDisposable
{
	/// <summary>
	/// Six hex characters from a new GUID, added to every name and platform id in the test, so that
	/// players made by one test never match those of another test in the same server state.
	/// </summary>
	readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);

	/// <summary>
	/// xUnit builds a new instance for each test, so each test sets its own player ids under
	/// GPG_PLAYER_ID and FB_USER_ID (prefixed gm and fm) before any sign-in.
	/// </summary>
	public SocialTests()
	{
		Environment.SetEnvironmentVariable("GPG_PLAYER_ID", "gm" + tag);
		Environment.SetEnvironmentVariable("FB_USER_ID", "fm" + tag);
	}

	/// <summary>
	/// The environment is process-wide. Clearing all five variables here, including the friend and
	/// name lists that single tests set, keeps them from reaching the next test; setting a variable
	/// to null removes it.
	/// </summary>
	public void Dispose()
	{
		foreach (string name in new[] { "GPG_PLAYER_ID", "GPG_FRIENDS", "FB_USER_ID", "FB_USER_NAME", "FB_FRIENDS" })
			Environment.SetEnvironmentVariable(name, null);
	}

	/// <summary>Another player's phone: a form posted to the game server; the answer's inner object.</summary>
	static JSONNode Post(params string[] fields) { return JSONNode.Parse(GameRun.Post(fields))[fields[1]]; }

	/// <summary>Another player signs in (platform gp or fb, platform id uid); returns the server user.</summary>
	static User OtherPlayer(string name, string uid, string platform = "gp")
	{
		// The nested Post indexes the reply by fields[1], the action value, so here it reads the
		// object under "GetUID". Its userid is then looked up in the server's state to return the
		// live User.
		return Server(Post("action", "GetUID", "logintype", platform, "uid", uid, "username", name)["userid"]);
	}

	/// <summary>
	/// Reads under the state's Sync lock, so the lookup can't interleave with other code that holds
	/// that same lock.
	/// </summary>
	static User Server(string id) { lock (GameStart.Server.State.Sync) return GameStart.Server.State.Find(id); }

	/// <summary>
	/// Advances the engine by simulated time, 1 second by default; the tests call it after each
	/// click whose result comes back from the server.
	/// </summary>
	static void Wait(float seconds = 1f) { EngineLoop.Run(seconds); }

	static void SignIn(string button)
	{
		// The button name is appended to "MainMenuUI.", so callers pass signInToGoogle or
		// signInToFacebook.
		Click("MainMenuUI." + button);
		Wait(2f);
		Assert.True(GoogleRealTime.isSigned);
	}

	/// <summary>A button on one row of a list: that row's method, then one frame.</summary>
	static void Press(Component row, string method)
	{
		// Selected first, so any code that reads UICamera.selectedObject during the call finds
		// this row, as it would after a real tap.
		UICamera.selectedObject = row.gameObject;
		// Type.EmptyTypes picks only the parameterless overload; if no such method exists,
		// GetMethod gives null and Invoke fails with a NullReferenceException.
		row.GetType().GetMethod(method, Type.EmptyTypes).Invoke(row, null);
		EngineLoop.Frame();
	}

	[Fact]
	public void ShareCoinsSendsToAFriendRequestsAndDeclines()
	{
		GameRun.FirstStart();
		// Ravi is registered on the server before sign-in, so he already exists when the friend
		// list is fetched.
		User ravi = OtherPlayer("Ravi " + tag, "gr" + tag);
		// Friends are given as "id=Name"; the list below shows the server's name "Ravi <tag>", not
		// the "Ravi" given here.
		Environment.SetEnvironmentVariable("GPG_FRIENDS", "gr" + tag + "=Ravi");
		SignIn("signInToGoogle");
		User me = Me();
		Click("MainMenuUI.showTheShareCoinPage");
		Wait();
		ShareCoins share = UnityEngine.Object.FindObjectOfType<ShareCoins>();
		Assert.True(share.mainContainer.activeSelf);
		Click("ShareCoins.FriendListButtonAction");
		Wait();
		Assert.Equal("Ravi " + tag, UnityEngine.Object.FindObjectOfType<ShareCoinListItem>().ListContentLabel.text);

		// Share and request act on the only list row, Ravi's.
		Click("ShareCoinListItem.ShareButtonAction");
		share.coinInput.value = "120";
		Click("ShareCoins.ShareButtonActionInPopUp");
		Wait();
		Assert.Equal("120 coins has been shared with Ravi " + tag, share.messagePopUpLabel.text);
		// 500 - 120 = 380 both in the game and on the server, and Ravi's 500 + 120 = 620.
		Assert.Equal("380", (string)CONTROLLER.coinsValue);
		Assert.Equal(380, me.Coins);
		Assert.Equal(620, ravi.Coins);

		Click("ShareCoins.OkayButtonActionInMessagePopUp");
		Click("ShareCoinListItem.RequestButtonAction");
		Click("ShareCoins.RequestButtonActionInPopUp");
		Wait();
		Assert.Equal("Request sent to Ravi " + tag + " successfully", share.messagePopUpLabel.text);
		// Read straight from the server state: an open coin request now runs from the player to
		// Ravi.
		Assert.Contains(GameStart.Server.State.CoinRequests, q => q.Open && q.From == me.Id && q.To == ravi.Id);

		// Ravi asks back; the notifications show it and the player declines.
		Click("ShareCoins.OkayButtonActionInMessagePopUp");
		Click("ShareCoins.BackButtonAction");
		// Ravi's phone posts an RC with his id and the player's id as rid, so that the player's
		// notifications have something to show.
		Post("action", "RC", "userid", ravi.Id.ToString(), "rid", me.Id.ToString());
		Click("ShareCoins.NotificationButtonAction");
		Wait();
		Assert.Equal("Ravi " + tag + " has requested coins from you", UnityEngine.Object.FindObjectOfType<ShareCoinListItem>().ListContentLabel.text);
		Click("ShareCoinListItem.DeclineButtonAction");
		Wait();
		Assert.Equal("Ravi " + tag + "'s request has been declined", share.messagePopUpLabel.text);
		// The decline closes Ravi's request; the server then gives Ravi a notification of type 3
		// through SN.
		Assert.DoesNotContain(GameStart.Server.State.CoinRequests, q => q.Open && q.From == ravi.Id);
		Assert.Contains(Post("action", "SN", "userid", ravi.Id.ToString())["notifications"].Children, n => n["type"].Value == "3");

		Click("ShareCoins.OkayButtonActionInMessagePopUp");
		Click("ShareCoins.BackButtonAction");
		// Two backs, one for the notification list and one for the share page, lead to the landing
		// page.
		Click("ShareCoins.BackButtonAction");
		Assert.True(Menu.obj_LandingPage.activeSelf);
		// The coin label on the landing page also shows the balance after the share.
		Assert.Contains("CoinsLabel: 380", GameRun.Command("show"));
	}

	[Fact]
	public void ShareCoinsRefusesAmountsOutsideTheLimitsAndARepeatedRequest()
	{
		GameRun.FirstStart();
		User sita = OtherPlayer("Sita " + tag, "gs" + tag);
		SignIn("signInToGoogle");
		Click("MainMenuUI.showTheShareCoinPage");
		Wait();
		ShareCoins share = UnityEngine.Object.FindObjectOfType<ShareCoins>();
		Click("ShareCoins.SearchButtonAction");
		// A search with an empty field shows a warning instead of querying.
		Assert.True(share.searchWarningSprite.activeSelf);
		// Lower case finds "Sita <tag>", so the search ignores case.
		share.searchInput.value = "sita " + tag;
		Click("ShareCoins.SearchButtonAction");
		Wait();
		Click("ShareCoinListItem.ShareButtonAction");
		// Three refusals: 600 is more than the 500 held, 20 is under the 50 minimum, and an empty
		// field asks for an amount. Each keeps the share popup open.
		foreach (var (coins, warning) in new[] { ("600", "You only have 500 coins in your account"), ("20", "Less than 50 coins cannot be shared"), ("", "Enter number of coins to be shared") })
		{
			share.coinInput.value = coins;
			Click("ShareCoins.ShareButtonActionInPopUp");
			Wait();
			Assert.Equal(warning, share.shareWarningLabel.text);
			Assert.True(share.sharePopUpContainer.activeSelf);
		}
		Assert.Equal("500", (string)CONTROLLER.coinsValue);
		// No coins moved either way.
		Assert.Equal(500, sita.Coins);

		Click("ShareCoins.ClosePopUps");
		// The first request goes through, and the second meets the still-open one.
		for (int i = 0; i < 2; i++)
		{
			Click("ShareCoinListItem.RequestButtonAction");
			Click("ShareCoins.RequestButtonActionInPopUp");
			Wait();
		}
		Assert.Equal("A request is already pending with Sita " + tag, share.messagePopUpLabel.text);
	}

	[Fact]
	public void FriendsListFindsAddsShowsRemovesAndInvites()
	{
		GameRun.FirstStart();
		// Asha signs in with "fb", so she can match the Facebook friend list below.
		User asha = OtherPlayer("Asha " + tag, "fa" + tag, "fb");
		User bela = OtherPlayer("Bela " + tag, "gb" + tag);
		// Facebook friends are given as "id:Name" separated by commas; Chen has no server account,
		// which makes him invitable.
		Environment.SetEnvironmentVariable("FB_FRIENDS", "fa" + tag + ":Asha " + tag + ",fc" + tag + ":Chen " + tag);
		// A won match with 40 XP gives Asha the "Wins - 1 of 1" her profile shows below.
		Post("action", "MatchSyncNew", "userid", asha.Id.ToString(), "result", "1", "statistics", "1|0|0|0|0|0", "xp", "40");
		SignIn("signInToFacebook");
		User me = Me();
		Click("MainMenuUI.actionsToLandingPageButtons 233");
		FriendsListScript list = FriendsListScript.instance;
		Assert.True(list.gameObject.activeInHierarchy);

		// Active players, then the friends tab: Asha plays (now a friend), Chen can be invited.
		Click("FriendsListScript.getTheRegisteredRandomFriendsList");
		Wait();
		// Bela is no friend of the player, yet she appears among the registered random players.
		Assert.Contains(list.randomUiGridItems, r => r.GetComponent<FriendsListItem>().ListContentLabel.text == "Bela " + tag);
		Click("FriendsListScript.findAndShowTheFriendsList");
		Wait();
		// Asha, who plays, and Chen, who can be invited, come in this order, and finding Asha also
		// makes her a buddy on the server.
		Assert.Equal(new[] { "Asha " + tag, "Chen " + tag }, list.uiGridItems.Select(r => r.GetComponent<FriendsListItem>().ListContentLabel.text));
		Assert.Contains(asha.Id, me.Buddies);

		FriendsListItem ashaRow = list.uiGridItems[0].GetComponent<FriendsListItem>();
		Press(ashaRow, "showProfile");
		Wait();
		Assert.Equal("Asha " + tag, UserProfile.instance.profilContentLabel.text);
		Assert.Equal("Wins - 1 of 1", UserProfile.instance.gamesWon.text);
		// The profile's unfriend button passes the friend's id.
		list.removeAsFriend(ashaRow.friendNwid);
		Wait();
		// Unity's overloaded == reports a destroyed component as null, so this checks that the row
		// was removed.
		Assert.True(ashaRow == null);
		Assert.DoesNotContain(asha.Id, me.Buddies);

		list.searchLabel.text = "bela " + tag;
		Click("FriendsListScript.seachChallengeFriend");
		Wait();
		// Single also asserts that the search found exactly one player.
		Press(list.uiSearchFriendsGridItems.Single().GetComponent<FriendsListItem>(), "AddtoFriendList");
		Wait();
		Assert.Contains(bela.Id, me.Buddies);

		// A finished match against Bela puts her on the recently played tab.
		FriendsListScript.opponentId = bela.Nwid;
		FriendsListScript.opponentName = bela.Name;
		FriendsListScript.opponentImageUrl = FriendsListScript.opponentSignedBy = "None";
		FriendsListScript.opponentXp = "0";
		FriendsListScript.addIntoRecentlyPlayed();
		Click("FriendsListScript.getTheRecentlyPlayedFriendsList");
		Assert.Equal("Bela " + tag, list.recentlyPlayedGrid.GetComponentsInChildren<FriendsListItem>().Single().ListContentLabel.text);

		// Invite Chen through Facebook: the server pays the referral bonus.
		Click("FriendsListScript.showInviteFriendspanel");
		Wait();
		Assert.True(list.inviteFriendspanel.activeSelf);
		list.invitableFriendsToggle[1].value = true;
		Click("FriendsListScript.inviteAllFriends");
		Wait();
		// Server coins reach 1000 from the 500 the player starts with, which is the referral bonus
		// the server pays.
		Assert.Equal(1000, me.Coins);
	}

	[Fact]
	public void FriendsListTellsOffBadSearchesRepeatedAddsAndNoInternet()
	{
		GameRun.FirstStart();
		User dev = OtherPlayer("Dev " + tag, "gd" + tag);
		SignIn("signInToGoogle");
		// With the device offline, the friends button only shows the connection popup; it is
		// pressed again after going back online.
		Device("isInternetOn", false);
		Click("MainMenuUI.actionsToLandingPageButtons 233");
		Assert.Equal("Please check your Internet connection.", Popup());
		Device("isInternetOn", true);
		Click("MainMenuUI.actionsToLandingPageButtons 233");
		FriendsListScript list = FriendsListScript.instance;
		Click("FriendsListScript.findAndShowTheFriendsList");
		Wait();
		list.searchLabel.text = "nobody " + tag;
		Click("FriendsListScript.seachChallengeFriend");
		Wait();
		// An unknown name fills no rows and shows "No Result Found".
		Assert.Equal("No Result Found", list.loadingAddFriendText.text);
		Assert.Empty(list.uiSearchFriendsGridItems);

		Click("FriendsListScript.getTheRegisteredRandomFriendsListt");
		Click("FriendsListScript.getTheRegisteredRandomFriendsList");
		Wait();
		// First throws if Dev is missing from the random players.
		FriendsListItem row = list.randomUiGridItems.Select(r => r.GetComponent<FriendsListItem>()).First(r => r.ListContentLabel.text == "Dev " + tag);
		Press(row, "AddtoFriendListRandom");
		Wait();
		Assert.Contains(dev.Id, Me().Buddies);
		// Adding the same row a second time is refused with a popup.
		Press(row, "AddtoFriendListRandom");
		Wait();
		Assert.Equal("Already your friend!!!", Popup());
	}

	[Fact]
	public void LeaderboardRanksServerScoresAndStatisticsShowTheMatches()
	{
		GameRun.FirstStart();
		User top = OtherPlayer("Top " + tag, "gt" + tag), low = OtherPlayer("Low " + tag, "gl" + tag);
		// Top wins with 90000 XP and Low loses with 1, so the player's 150 must rank between them.
		Post("action", "MatchSyncNew", "userid", top.Id.ToString(), "result", "1", "xp", "90000");
		Post("action", "MatchSyncNew", "userid", low.Id.ToString(), "result", "0", "xp", "1");
		// Set before sign-in, so the player joins under this tagged name.
		Environment.SetEnvironmentVariable("FB_USER_NAME", "Me " + tag);
		SignIn("signInToFacebook");
		// The result screen of a won match with a white slam adds the XP and syncs it.
		CONTROLLER.xpValue = "150";
		CONTROLLER.MATCHRESULT = "1";
		CONTROLLER.WHITESLAM = "1";
		Menu.StartCoroutine(Menu.SyncMatchResultFinal(150));
		Wait();

		Click("MainMenuUI.actionsToLandingPageButtons 10");
		Wait();
		LeaderBoard board = LeaderBoard.instance;
		Assert.True(Menu.obj_LeaderBoardPage.activeSelf);
		List<string> names = board._tempStoreObjectToDestroy.Select(r => r.GetComponent<RankList>().nameLabel.text).ToList();
		// Rows are in ranking order, and the player's row index + 1 is the rank the player's own
		// row shows.
		Assert.True(names.IndexOf(top.Name) < names.IndexOf(CONTROLLER.profileUserName) && names.IndexOf(CONTROLLER.profileUserName) < names.IndexOf(low.Name));
		Assert.Equal((names.IndexOf(CONTROLLER.profileUserName) + 1).ToString(), board.MyRankList.rankLabel.text);
		Assert.Equal("150", board.MyRankList.countLabel.text);
		// Tab 2 changes the selected duration; the row count stays the same, so all three scores
		// count in that period too.
		Click("LeaderBoard.TabSelected 2");
		Wait();
		Assert.Equal(2, board.selectedDuration);
		Assert.Equal(names.Count, board._tempStoreObjectToDestroy.Count);
		Click("LeaderBoard.BackSelected");
		Assert.True(Menu.obj_LandingPage.activeSelf);

		// The page waits for the offline results to be synced first.
		Click("MainMenuUI.actionsToLandingPageButtons 1");
		Wait(5f);
		AchievementsScript stats = UnityEngine.Object.FindObjectOfType<AchievementsScript>();
		Assert.True(Menu.obj_AchivementPage.activeSelf);
		Assert.Equal("1", stats.whiteSlamCount.text);
		Assert.Equal("0", stats.blackSlamCount.text);
		Assert.Equal("1 (out of 1)", stats.gamesWon.text);
		Assert.Equal("150 XP", stats.xpLabel.text);
	}

	[Fact]
	public void LeaderboardAndAchievementsNeedASignIn()
	{
		GameRun.FirstStart();
		Click("MainMenuUI.actionsToLandingPageButtons 10");
		// Without a sign-in, the leaderboard only shows a popup, and the achievements button opens
		// nothing either.
		Assert.Equal("Sign in to access these features!", Popup());
		Assert.False(Menu.obj_LeaderBoardPage.activeSelf);
		Click("MainMenuUI.actionsToLandingPageButtons 1");
		Assert.False(Menu.obj_AchivementPage.activeSelf);
		// A Google player's achievements are Google's own screen, not the statistics page.
		SignIn("signInToGoogle");
		Click("MainMenuUI.actionsToLandingPageButtons 1");
		// After a Google sign-in, the statistics page still stays closed and the landing page
		// stays open.
		Assert.False(Menu.obj_AchivementPage.activeSelf);
		Assert.True(Menu.obj_LandingPage.activeSelf);
	}
}
