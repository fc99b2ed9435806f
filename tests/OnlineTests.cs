using System.Collections.Generic;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;
using Xunit;
using static GameRun;

public class OnlineTests
{
	/// <summary>The other phone: a Photon client in the same cloud that answers "are you there?" as the game does.</summary>
	internal class Opponent : LoadBalancingClient
	{
		public readonly List<string> Got = new List<string>();

		public void Send(string msg)
		{
			OpRaiseEvent(PhotonClient.MatchMessageEvent, new Hashtable { { "KEYNAME", msg } }, true, RaiseEventOptions.Default);
		}

		public override void OnEvent(EventData e)
		{
			Hashtable content = e.Code == PhotonClient.MatchMessageEvent ? e[ParameterCode.CustomEventContent] as Hashtable : null;
			if (content == null) return;
			string msg = (string)content["KEYNAME"];
			Got.Add(msg);
			if (msg.StartsWith("35|")) Send("36" + msg.Substring(2));
			else if (msg == "21|1") Send("21|2");
		}

		/// <summary>The rival's game quits: it raises "left" (event 3) and leaves the room.</summary>
		public void Quit()
		{
			OpRaiseEvent(PhotonClient.EventLeft, new Hashtable { { "ID", "rival-id" } }, true, RaiseEventOptions.Default);
			OpLeaveRoom();
		}
	}

	/// <summary>A first start on a phone of its own: the Android id (Settings.Secure.getString) names its push registration.</summary>
	static void StartOnANewPhone() { GameRun.FirstStart(12f, "getString=phone-" + System.Guid.NewGuid().ToString("N")); }

	/// <summary>A first start, signed in with Google (the sign-in button) as a player new to the game server.</summary>
	static void StartSignedIn()
	{
		StartOnANewPhone();
		Assert.True(SignInToGoogle());
	}

	/// <summary>Landing page → online → Quick Play → Black or White → board → striker → PLAY: the search starts.</summary>
	static void SearchOnlineBlackOrWhite()
	{
		foreach (string c in new[] { "MainMenuUI.showSIngleOrMultiPlayerPlayPanel 1", "MainMenuUI.chooseSingleOrMultiplayerMode 2", "MainMenuUI.actionToSIngleOrMultiPlayer",
			"MainMenuUI.actionsToQuickPlayButtons 2", "MainMenuUI.actionsToQuickPlayButtons 0", "BoardselectionScript.goToStrikerSelection", "MainMenuUI.actionsToLandingPageButtons 18" })
		{
			Assert.Equal("", GameRun.Command("click " + c));
		}
	}

	/// <summary>The other phone (named <paramref name="nickName"/>) connects to the cloud.</summary>
	static T Connect<T>(string nickName) where T : Opponent, new()
	{
		T opp = new T { NickName = nickName };
		opp.ConnectToRegionMaster("in");
		GameRun.Command("wait 0.5");
		return opp;
	}

	/// <summary>Signed in, the online search, and a second phone takes its room and sends its details: the bet.</summary>
	internal static T JoinTheSearch<T>(string nickName) where T : Opponent, new()
	{
		StartSignedIn();
		SearchOnlineBlackOrWhite();
		GameRun.Command("wait 1");
		Assert.True(Menu.obj_MultiPlayerSelection.activeSelf);

		T opp = Connect<T>(nickName);
		opp.OpJoinRandomRoom(new Hashtable { { "gm", 1 }, { "go", 0 } }, 2);
		GameRun.Command("wait 0.5");
		Assert.Equal(2, opp.CurrentRoom.Players.Count);
		Assert.StartsWith("0|", opp.Got[0]);
		opp.Send("0|Rival||150|3|rival-id|1|7");
		GameRun.Command("wait 0.5");
		Assert.True(Menu.mpScript.BettingAssets.activeSelf);
		Assert.Equal("300", CONTROLLER.coinsValue);
		return opp;
	}

	/// <summary>A second phone takes the room of the search: details, both stakes, the toss, the coin choice and the start.</summary>
	internal static T StartAMatchWithASecondPlayer<T>() where T : Opponent, new()
	{
		T opp = JoinTheSearch<T>("Rival");
		// Both confirm the stake; the game asks whether the rival is there ("35|1") before sending its bet.
		GameRun.Command("click TossScript.RaisingStakes 2");
		GameRun.Command("wait 0.5");
		Assert.Contains("8|200", opp.Got);
		// The confirmed stake is locked.
		Assert.False(Menu.mpScript.tosscript.plus.enabled);
		opp.Send("8|200");
		opp.Send("9|1|" + CONTROLLER.COMPUTER + "|50");
		GameRun.Command("wait 5");
		Assert.True(Menu.Obj_TossWonScreen.activeSelf);

		GameRun.Command("click MultiPlayerScript.actionsToCoinSelectionMP 3");
		GameRun.Command("wait 0.5");
		Assert.Contains("1|Black", opp.Got);
		GameRun.Command("click MultiPlayerScript.okButton");
		GameRun.Command("click MultiPlayerScript.okButton");
		GameRun.Command("wait 0.5");
		Assert.Contains("2|Start", opp.Got);
		Assert.True(Menu.obj_GameScreen.activeSelf);
		return opp;
	}

	[Fact]
	public void OnlineMatchWithASecondPlayerGoesFromSearchToTheBoard()
	{
		Opponent opp = StartAMatchWithASecondPlayer<Opponent>();
		Assert.Equal("RIVAL", CONTROLLER.OpponentName);
		Assert.Equal(CONTROLLER.WHITE, CONTROLLER.USERCOIN);
		// The boards shake hands ("21|1" → "21|2") before the first shot.
		GameRun.Command("wait 5");
		Assert.Contains("21|1", opp.Got);
		Assert.True(GameController.canTouchAndStartGame);
	}

	[Fact]
	public void WithNoOpponentTheBotFromTheServerPlays()
	{
		StartSignedIn();
		SearchOnlineBlackOrWhite();
		// The bot takes over 10 to 25 s before the 60 s search would end.
		GameRun.Command("wait 50");
		Assert.True(CONTROLLER.FakePlayer);
		Assert.Equal("AARAV", CONTROLLER.OpponentName);
		Assert.False(Object.FindObjectOfType<PhotonMatchGui>().gameClientInstance.IsConnected);
		Assert.True(Menu.mpScript.BettingAssets.activeSelf);
		Assert.Equal("300", CONTROLLER.coinsValue);
		GameRun.Command("click TossScript.RaisingStakes 2");
		GameRun.Command("wait 10");
		Assert.True(Menu.Obj_TossWonScreen.activeSelf);
		GameRun.Command("click MultiPlayerScript.actionsToCoinSelectionMP 3");
		GameRun.Command("click MultiPlayerScript.okButton");
		GameRun.Command("click MultiPlayerScript.okButton");
		Assert.True(Menu.obj_GameScreen.activeSelf);
		// The bot "chats" by itself a few seconds in: a preset line or an emoticon.
		GameRun.Command("wait 9");
		GameController game = Menu.MainGameController;
		Assert.True(!string.IsNullOrEmpty(game.labelIncomMsg.text) || (game.chatEmoticonsSprite.spriteName ?? "").StartsWith("emotion_"));
	}

	static void RegisterOnTheServer(string nwid, string name, string device)
	{
		GameRun.Post("action", "GetUID", "logintype", "gp", "uid", nwid, "username", name, "deviceid", device);
	}

	[Fact]
	public void ChallengeAFriendPushesTheChallengeAndPlaysInTheFriendRoom()
	{
		string friend = "gfriend" + System.Guid.NewGuid().ToString("N");
		StartSignedIn();
		RegisterOnTheServer(friend, "Buddy", "buddy-phone");
		System.Environment.SetEnvironmentVariable("GPG_FRIENDS", friend + "=Buddy");
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 233");
		GameRun.Command("wait 1");
		Assert.Same(Menu.friendsListUi, CONTROLLER.CurrentPage);
		GameRun.Command("click FriendsListScript.findAndShowTheFriendsList");
		GameRun.Command("wait 3");
		System.Environment.SetEnvironmentVariable("GPG_FRIENDS", null);
		FriendsListItem row = FriendsListScript.instance.uiGridItems[0].GetComponent<FriendsListItem>();
		// With no internet the tap only says so: no challenge is sent.
		Device("isInternetOn", false);
		row.ChallengeOrInviteBtn();
		GameRun.Command("wait 1");
		Assert.Equal("Please check your Internet connection.", Popup());
		Assert.DoesNotContain(Server.Alerts, a => a.To == Server.Find(friend).Id);
		Device("isInternetOn", true);
		row.ChallengeOrInviteBtn();
		GameRun.Command("wait 1");

		// The server holds the challenge for the friend (mode 1, Black or White), and the game waits in a hidden room named after the player.
		GameServer.User buddy = Server.Find(friend);
		Assert.Contains(Server.Alerts, a => a.To == buddy.Id && a.NType == "2" && a.CType == "1$0");
		Assert.True(Menu.obj_MultiPlayerSelection.activeSelf);
		Room room = Object.FindObjectOfType<PhotonMatchGui>().gameClientInstance.CurrentRoom;
		Assert.Equal(CONTROLLER.profileUserID + "-" + CONTROLLER.profileUserName + "-0", room.Name);
		Assert.False(room.IsVisible);

		// The friend accepts on their phone and joins that room.
		Opponent opp = Connect<Opponent>("Buddy");
		opp.OpJoinRoom(room.Name);
		GameRun.Command("wait 0.5");
		Assert.StartsWith("0|", opp.Got[0]);
		opp.Send("0|Buddy||40|2|" + friend + "|0|" + buddy.Id);
		GameRun.Command("wait 0.5");
		Assert.True(Menu.mpScript.BettingAssets.activeSelf);
		Assert.Equal("BUDDY", CONTROLLER.OpponentName);
		Assert.True(CONTROLLER.isCAF);
	}

	[Fact]
	public void AChallengePushOpensTheInvitationCardAndAcceptingJoinsTheChallengerRoom()
	{
		string friend = "gfriend" + System.Guid.NewGuid().ToString("N");
		StartSignedIn();
		RegisterOnTheServer(friend, "Buddy", "buddy-phone");
		GameRun.Post("action", "PushNotificationSend", "logintype", "gp", "senderloginid", friend, "challengetype", "2$0", "receiverloginid", CONTROLLER.profileUserID, "receiversignedby", "0");
		// The server's push for this phone arrives through Firebase Messaging.
		GameRun.Command("wait 1");
		Assert.True(Menu.obj_InvitePage.activeSelf);
		Assert.Equal("Buddy", Menu.obj_InvitePage.GetComponent<PlayerInviteCardScript>().nameLabel.text);

		// The challenger waits in its hidden room; accepting joins it for a Free Style match.
		Opponent opp = Connect<Opponent>("Buddy");
		opp.OpCreateRoom(friend + "-Buddy-0", new RoomOptions { MaxPlayers = 2, IsVisible = false }, TypedLobby.Default);
		GameRun.Command("wait 0.5");
		GameRun.Command("click PlayerInviteCardScript.acceptTheChallenge");
		GameRun.Command("wait 1");
		Assert.Equal(2, opp.CurrentRoom.Players.Count);
		Assert.StartsWith("0|", opp.Got[0]);
		Assert.Equal("FreeStyle", CONTROLLER.gameMode);
		Assert.True(Menu.obj_MultiPlayerSelection.activeSelf);
	}

	[Fact]
	public void ADeclinedChallengeStaysInTheAlertsInboxUntilRemoved()
	{
		string friend = "gfriend" + System.Guid.NewGuid().ToString("N");
		StartSignedIn();
		RegisterOnTheServer(friend, "Buddy", "buddy-phone");
		GameServer.User buddy = Server.Find(friend), me = Me();
		// The friend adds this player as a friend, then challenges them.
		GameRun.Post("action", "buddylist", "userid", buddy.Id.ToString(), "friendid", me.Id.ToString());
		GameRun.Post("action", "PushNotificationSend", "logintype", "gp", "senderloginid", friend, "challengetype", "1$0", "receiverloginid", CONTROLLER.profileUserID, "receiversignedby", "0");
		// The challenge's push opens the card; declining goes back to the landing page.
		GameRun.Command("wait 1");
		Assert.True(Menu.obj_InvitePage.activeSelf);
		GameRun.Command("click GoogleRealTime.declineInvitation");
		Assert.False(Menu.obj_InvitePage.activeSelf);
		Assert.True(Menu.obj_LandingPage.activeSelf);
		Assert.False(CONTROLLER.isCAF);

		GameRun.Command("click MainMenuUI.alertMsgFromServer");
		GameRun.Command("wait 1");
		Assert.Equal(2, Menu.alertGridItems.Count);
		Assert.Equal("2", Menu.alertCount.text);
		ChallengeAlertItems added = Menu.alertGridItems.Find(r => r.GetComponent<ChallengeAlertItems>().alertType == 0).GetComponent<ChallengeAlertItems>();
		Assert.Equal("Buddy has added you as friend", added.ListContentLabel.text);

		added.removeGrid();
		GameRun.Command("wait 1");
		Assert.Single(Server.Alerts, a => a.To == me.Id);
		GameRun.Command("click ChallengeAlerts.removeAllalert");
		GameRun.Command("wait 1");
		Assert.DoesNotContain(Server.Alerts, a => a.To == me.Id);
		Assert.Empty(Menu.alertGridItems);
		Assert.Equal("No Alerts To Show", Menu.noAlerts.text);
	}

	[Fact]
	public void InGameChatSendsFilteredTextAndEmoticonsAndShowsTheRivalLines()
	{
		Opponent opp = StartAMatchWithASecondPlayer<Opponent>();
		GameController game = Menu.MainGameController;
		GameRun.Command("click InGameChat.chatActive");
		// A preset line and an emoticon from the lists (their rows call these with their index).
		// Typed text goes through the word filter.
		Run("click MainMenuUI.chatListItemClicked Untagged Button 1", "click MainMenuUI.chatListItemClickedEmoticons Untagged Button 4",
			"set InGameChat.userInputText you shit", "click InGameChat.sendChat", "wait 0.5");
		Assert.Contains("CHAT|0|" + CONTROLLER.msgString[1], opp.Got);
		Assert.Contains("99|5", opp.Got);
		Assert.Contains("CHAT|2|you ****", opp.Got);

		opp.Send("CHAT|0|Nice shot");
		GameRun.Command("wait 0.5");
		Assert.True(game.objChatIncomeMsgPanel.activeSelf);
		Assert.Equal("Nice shot", game.labelIncomMsg.text);
		opp.Send("99|7");
		GameRun.Command("wait 0.5");
		Assert.Equal("emotion_7", game.chatEmoticonsSprite.spriteName);
		opp.Send("CHAT|2|good game");
		GameRun.Command("wait 0.5");
		Assert.Equal("good game", InGameChat.instance.uiGridItems[InGameChat.instance.numberOfChats].transform.GetChild(0).GetComponent<UILabel>().text);
	}

	[Fact]
	public void OnlinePlayNeedsSignInInternetAndTwoHundredCoins()
	{
		StartOnANewPhone();
		GameRun.Command("click MainMenuUI.showSIngleOrMultiPlayerPlayPanel 1");
		GameRun.Command("click MainMenuUI.chooseSingleOrMultiplayerMode 2");
		GameRun.Command("click MainMenuUI.actionToSIngleOrMultiPlayer");
		Assert.Equal("Sign in to access these features!", Popup());
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 233");
		Assert.Equal("Sign in to access these features!", Popup());
		Assert.False(Menu.friendsListUi.activeSelf);

		// The same player spent coins on another phone: the server holds 150 of them.
		string me = "gpoor" + System.Guid.NewGuid().ToString("N");
		RegisterOnTheServer(me, "Poor", "other-phone");
		GameRun.Post("action", "PointsUpdateNew", "uid", me, "coins", "150");
		SignInToGoogle(me);
		Assert.Equal("150", CONTROLLER.coinsValue);
		GameRun.Command("click MainMenuUI.actionToSIngleOrMultiPlayer");
		Assert.True(Menu.StorePopup.activeSelf);
		Assert.False(Menu.obj_QuickPlayPanel.activeSelf);
		Menu.StorePopup.SetActive(false);
		GameRun.Command("click MainMenuUI.actionsToLandingPageButtons 233");
		Assert.True(Menu.StorePopup.activeSelf);
		Assert.False(Menu.friendsListUi.activeSelf);

		Device("isInternetOn", false);
		GameRun.Command("click MainMenuUI.actionToSIngleOrMultiPlayer");
		Assert.Equal("Please check your Internet connection.", Popup());
		Assert.Equal("150", CONTROLLER.coinsValue);
	}

	[Fact]
	public void WhenTheRivalLeavesDuringTheBetTheGameSaysSoAndLeavingGivesTheStakeBack()
	{
		Opponent opp = JoinTheSearch<Opponent>(null);

		opp.Quit();
		GameRun.Command("wait 0.5");
		Assert.True(Menu.obj_PopUp.popupPanel.activeSelf);
		Assert.Equal("Your Opponent has left the game", Popup());
		GameRun.Command("click MultiPlayerScript.exitNow");
		Assert.Equal("500", CONTROLLER.coinsValue);
		Assert.True(Menu.obj_LandingPage.activeSelf);
	}
}
