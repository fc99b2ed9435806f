using System.Collections.Generic;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;
using Xunit;

public class OnlineTests
{
	/// <summary>The other phone: a Photon client in the same cloud that answers "are you there?" as the game does.</summary>
	class Opponent : LoadBalancingClient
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
	}

	/// <summary>A first start, signed in with Google (the sign-in button) as a player new to the game server.</summary>
	static void StartSignedIn(string playerId = null)
	{
		GameRun.FirstStart();
		string before = System.Environment.GetEnvironmentVariable("GPG_PLAYER_ID");
		System.Environment.SetEnvironmentVariable("GPG_PLAYER_ID", playerId ?? "g" + System.Guid.NewGuid().ToString("N"));
		GameRun.Command("click MainMenuUI.signInToGoogle");
		GameRun.Command("wait 2");
		System.Environment.SetEnvironmentVariable("GPG_PLAYER_ID", before);
		Assert.True(GoogleRealTime.isSigned);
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

	static MainMenuUI Menu { get { return MainMenuUI.instance; } }

	[Fact]
	public void OnlineMatchWithASecondPlayerGoesFromSearchToTheBoard()
	{
		StartSignedIn();
		SearchOnlineBlackOrWhite();
		GameRun.Command("wait 1");
		Assert.True(Menu.obj_MultiPlayerSelection.activeSelf);

		Opponent opp = new Opponent { NickName = "Rival" };
		opp.ConnectToRegionMaster("in");
		GameRun.Command("wait 0.5");
		opp.OpJoinRandomRoom(new Hashtable { { "gm", 1 }, { "go", 0 } }, 2);
		GameRun.Command("wait 0.5");
		Assert.Equal(2, opp.CurrentRoom.Players.Count);
		Assert.StartsWith("0|", opp.Got[0]);
		opp.Send("0|Rival||150|3|rival-id|1|7");
		GameRun.Command("wait 0.5");
		Assert.True(Menu.mpScript.BettingAssets.activeSelf);
		Assert.Equal("300", CONTROLLER.coinsValue);

		// Both confirm the stake; the game asks whether the rival is there before sending its bet.
		GameRun.Command("click TossScript.RaisingStakes 2");
		GameRun.Command("wait 0.5");
		Assert.Contains("8|200", opp.Got);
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
		Assert.Equal("RIVAL", CONTROLLER.OpponentName);
		Assert.Equal(CONTROLLER.WHITE, CONTROLLER.USERCOIN);
		// The boards shake hands ("21|1" → "21|2") before the first shot.
		GameRun.Command("wait 5");
		Assert.Contains("21|1", opp.Got);
		Assert.True(GameController.canTouchAndStartGame);
	}

	/// <summary>With no opponent the search hands the match to a bot from the server's AIList, then the bet, toss and coin choice lead to the board.</summary>
	static void PlayTheBot()
	{
		StartSignedIn();
		SearchOnlineBlackOrWhite();
		// The bot takes over 10 to 25 s before the 60 s search ends.
		GameRun.Command("wait 50");
		Assert.True(CONTROLLER.FakePlayer);
		GameRun.Command("click TossScript.RaisingStakes 2");
		GameRun.Command("wait 10");
		GameRun.Command("click MultiPlayerScript.actionsToCoinSelectionMP 3");
		GameRun.Command("click MultiPlayerScript.okButton");
		GameRun.Command("click MultiPlayerScript.okButton");
		Assert.True(Menu.obj_GameScreen.activeSelf);
	}

	[Fact]
	public void WithNoOpponentTheBotFromTheServerPlays()
	{
		StartSignedIn();
		SearchOnlineBlackOrWhite();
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
		Assert.True(CONTROLLER.FakePlayer);
	}
}
