using System.Linq;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;
using UdpKit;
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>An online match after the start: shots, coin positions, turns, the end with the stakes, a rejoin.</summary>
public class OnlineMatchTests
{
	/// <summary>The other phone of <see cref="OnlineTests"/>, also recording the Photon events (pause, resume, left) as "E" and the code.</summary>
	class Opponent : OnlineTests.Opponent
	{
		public override void OnEvent(EventData e)
		{
			if (e.Code <= PhotonClient.EventLeft) Got.Add("E" + e.Code);
			base.OnEvent(e);
		}
		public string Last(string code) { return Got.FindLast(m => m.StartsWith(code + "|")); }
	}

	static int StrikerAt { get { return System.Array.FindIndex(Game.coin, c => c.type == "Striker"); } }
	static PhotonClient Client { get { return Object.FindObjectOfType<PhotonMatchGui>().gameClientInstance; } }

	/// <summary>Signed in, an online Black-or-White search, the rival joins, both stake 200, this phone wins the toss, takes White and breaks.</summary>
	static Opponent StartMatch()
	{
		Opponent opp = OnlineTests.StartAMatchWithASecondPlayer<Opponent>();
		GameRun.Command("wait 4.5");
		Assert.True(Menu.obj_GameScreen.activeSelf && GameController.canTouchAndStartGame);
		Assert.Equal("300", Coins);
		opp.Got.Clear();
		return opp;
	}

	/// <summary>The player's turn: a swipe turns the coins on the first shot, the power slider, then the hit button.</summary>
	static void Shoot()
	{
		if (Game.action == 0) Run("touch 300 300", "touch 320 310", "release", "wait 0.5");
		Run("set GameController.sliderVal.slider 0.9", "click GameController.ButtonForHit");
	}

	/// <summary>The coins (not the striker) as the "38" and room records write them: "x,z,B|M|H" rounded to 2 places.</summary>
	static string[] Board()
	{
		return Enumerable.Range(0, Game.noOfCoins).Where(i => i != StrikerAt).Select(i =>
		{
			Vector3 p = Game.coin[i].clip.transform.position;
			return (Mathf.Round(p.x * 100) / 100) + "," + (Mathf.Round(p.z * 100) / 100) + "," + Game.coin[i].coinStatus.Substring(2, 1).ToUpper();
		}).ToArray();
	}

	static string[] WithoutStriker(string msg) { return msg.Split('$')[0].Split('|').Skip(1).Where((r, i) => i != StrikerAt).ToArray(); }

	/// <summary>Coin records with the striker's record put back at its index, as the other board sends them.</summary>
	static string WithStriker(string[] coins, string striker) { return string.Join("|", coins.Take(StrikerAt).Concat(new[] { striker }).Concat(coins.Skip(StrikerAt))); }

	static string RoomProp(string key) { return (string)Client.CurrentRoom.CustomProperties[key]; }

	[Fact]
	public void ShotsGoBothWaysAndTheBoardsStayInStep()
	{
		Opponent opp = StartMatch();
		Shoot();
		// The shot: striker index, where it stands (this side's row z = -165), its push and shot number 1.
		string[] shot = opp.Last("3").Split('|');
		Assert.Equal(new[] { StrikerAt.ToString(), "-165", "1" }, new[] { shot[1], shot[3], shot[6] });
		Assert.Equal(2, Game.action);
		opp.Send("16|11");
		GameRun.Command("wait 6");
		Assert.Equal(1, Game.ackNumber);
		// After the coins stop: where they lie goes to the rival ("38") and into the room, and the turn passes.
		Assert.Equal(Board(), WithoutStriker(opp.Last("38")));
		Assert.Equal(Board(), WithoutStriker(RoomProp("SCPR")));
		Assert.Equal("computer", Game.strikeBy);
		Assert.StartsWith("0|computer|", RoomProp("SMT"));
		Assert.Equal("18|0|0", RoomProp("SPIR"));

		// The rival's shot from its row (z = 165) plays on this board and is acknowledged.
		opp.Send("3|" + StrikerAt + "|20|165|0|-30|2");
		GameRun.Command("wait 0.2");
		Assert.Equal(2, Game.action);
		Assert.Equal(2, Game.shotNumber);
		Assert.Contains("16|12", opp.Got);
		GameRun.Command("wait 6");
		// The rival's board is the authority: its coin positions replace this board's.
		string[] theirs = Board();
		theirs[0] = "50,60,B";
		opp.Send("38|" + WithStriker(theirs, "0,165,B"));
		GameRun.Command("wait 1");
		Assert.Equal(theirs, Board());
		Assert.Equal("user", Game.strikeBy);
		Assert.Equal("YOUR TURN", Game.InsTxt.text);
	}

	[Fact]
	public void TheWinnerOfAnOnlineMatchTakesBothStakesAndTheLoserNone()
	{
		StartMatch();
		MatchScreenTests.EndMatch("user", 5);
		// Both stakes (2 × 200) and the three 25-coin bonuses still standing; the match goes to the server.
		Assert.True(Menu.obj_Result.activeSelf);
		Assert.Equal("+475 Coins", Game.ResultScreenScript.UserCoins.text);
		Assert.Equal("775", Coins);
		Assert.Equal("2", PlayerPrefs.GetString("xpValue"));
		GameServer.User me = Me();
		Assert.Contains(Server.Matches, m => m.UserId == me.Id && m.Result == "1");

		StartMatch();
		MatchScreenTests.EndMatch("computer", 5);
		Assert.True(Game.ResultScreenScript.LoserPlayAgain.activeSelf);
		Assert.Equal("300", Coins);
	}

	[Fact]
	public void WhenTheRivalLeavesMidMatchThisPhoneWinsAndWhenItQuitsItLosesItsStake()
	{
		Opponent opp = StartMatch();
		Shoot();
		GameRun.Command("wait 6");
		opp.Quit();
		GameRun.Command("wait 1");
		Assert.Equal("Your Opponent has left the game", Popup());
		GameRun.Command("click PopUPScript.OkBtnPopup");
		Assert.True(Menu.obj_Result.activeSelf);
		Assert.Equal("775", Coins);

		// This time the player quits from the pause screen: the rival is told, the stake stays lost.
		opp = StartMatch();
		foreach (string c in new[] { "click MainMenuUI.actionsToGameScreenButtons", "wait 1.2", "click PauseScreen.actionsToPauseScreen 6", "click PauseScreen.actionsToPauseScreen 0", "wait 1" })
			GameRun.Command(c);
		Assert.True(Menu.obj_LandingPage.activeSelf);
		Assert.Contains("E" + PhotonClient.EventLeft, opp.Got);
		Assert.Single(opp.CurrentRoom.Players);
		Assert.Equal("300", Coins);
	}

	[Fact]
	public void ADroppedConnectionRejoinsTheRoomAndTakesTheBoardKeptThere()
	{
		Opponent opp = StartMatch();
		Shoot();
		opp.Send("16|11");
		GameRun.Command("wait 6");
		// The network drops; meanwhile the rival shoots, pockets a white, and its game keeps the board, points and turn in the room.
		Run("device isInternetOn=false", "wait 0.5");
		Assert.NotEqual(ClientState.Joined, Client.State);
		string[] theirs = Board();
		theirs[0] = "-1110,-3300,M";
		opp.OpSetCustomPropertiesOfRoom(new Hashtable { { "SCPR", "4|" + WithStriker(theirs, "0,165,B") + "$1|False|False|False||False|True|0|0|0|0|1|0" },
			{ "SMT", "0|user|WaitToStopCoinMovementSender|2||False|False|False|strikerOnMovement|0|0|0|0" }, { "SPIR", "18|1|0" } });
		Run("device isInternetOn=true", "wait 0.5");
		// With the network back, the game reconnects by itself, joins the same room and tells the rival it is back.
		Assert.Equal(ClientState.Joined, Client.State);
		Assert.Equal(2, opp.CurrentRoom.Players.Count);
		Assert.Contains("E" + PhotonClient.EventResume, opp.Got);
		Assert.True(Game.multiplayerSync.activeSelf);
		GameRun.Command("wait 3");
		Assert.False(Game.multiplayerSync.activeSelf);
		Assert.Equal(theirs, Board());
		Assert.Equal("user", Game.strikeBy);
		Assert.Equal(2, Game.shotNumber);
		Assert.Equal("1", Menu.NoOfUserPocketedCoins.text);
		Assert.Contains("30|2", opp.Got);
	}

	[Fact]
	public void LanShotsGoBothWaysWithPositionsHandshakesAndPoints()
	{
		LanOpponent.Test(rival =>
		{
			// This phone opens a LAN room (Black or White, stake 200); the other phone joins, both bet, this one takes White.
			LanAndAccountTests.CreateLanRoom();
			LanAndAccountTests.PickModeAndPlay();
			rival.Phone.Run(() => { BoltLauncher.StartClient(); });
			GameRun.Command("wait 0.2");
			rival.Phone.Run(() => BoltNetwork.Connect(UdpEndPoint.Parse(Network.player.ipAddress + ":27000")));
			GameRun.Command("wait 0.5");
			rival.SendFromPhone("0|Ravi|img/ravi.png|120|3|77");
			GameRun.Command("wait 2");
			GameRun.Command("click TossScript.RaisingStakes 2");
			GameRun.Command("wait 0.5");
			rival.SendFromPhone("8|200", "9|1|" + CONTROLLER.COMPUTER + "|50");
			foreach (string c in new[] { "wait 5", "click MultiPlayerScript.actionsToCoinSelectionMP 3", "wait 0.5", "click MultiPlayerScript.okButton", "click MultiPlayerScript.okButton", "wait 5" })
				GameRun.Command(c);
			Assert.True(Menu.obj_GameScreen.activeSelf && GameController.canTouchAndStartGame);
			Assert.Equal("300", (string)CONTROLLER.coinsValue);

			// This phone's shot; after the coins stop, their positions and the turn state ("4|…$…") go over.
			Shoot();
			Assert.Equal(new[] { StrikerAt.ToString(), "-165", "1" }, rival.Last("3").Split('|').Where((f, i) => i == 1 || i == 3 || i == 6));
			GameRun.Command("wait 0.2");
			rival.SendFromPhone("16|11");
			GameRun.Command("wait 6");
			Assert.Equal(1, Game.ackNumber);
			Assert.Equal(Board(), WithoutStriker(rival.Last("4")));
			Assert.EndsWith("$0|False|False|False||False|False|0|0|0|0|0|0", rival.Last("4"));
			// The other board took them ("17"): the turn passes, the points go over.
			Assert.Equal("user", Game.strikeBy);
			rival.SendFromPhone("17|1");
			GameRun.Command("wait 2");
			Assert.Equal("computer", Game.strikeBy);
			Assert.Equal("18|0|0", rival.Last("18"));

			// The other phone's shot plays here; its positions replace this board's, this side confirms ("17") and plays next.
			rival.Got.Clear();
			rival.SendFromPhone("3|" + StrikerAt + "|20|165|0|-30|2");
			GameRun.Command("wait 0.2");
			Assert.Equal(2, Game.action);
			Assert.Contains("16|12", rival.Got);
			GameRun.Command("wait 6");
			string[] theirs = Board();
			theirs[0] = "50,60,B";
			rival.SendFromPhone("4|" + WithStriker(theirs, "0,165,B") + "$0|False|False|False||False|False|0|0|0|0|0|0", "18|0|1");
			GameRun.Command("wait 1");
			Assert.Equal(theirs, Board());
			Assert.Contains("17|1", rival.Got);
			Assert.Equal("user", Game.strikeBy);
			Assert.Equal("1", Menu.NoOfUserPocketedCoins.text);
		});
	}
}
