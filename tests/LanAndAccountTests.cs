using System;
using System.Collections.Generic;
using System.Linq;
using BoltInternal;
using UdpKit;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static GameRun;

/// <summary>
/// The other phone on the LAN (a Bolt client in-process, <see cref="Phone"/>): records what the host sends and answers its
/// liveness and ready checks.
/// </summary>
public class LanOpponent : Bolt.GlobalEventListener
{
	public readonly List<string> Got = new List<string>();
	public readonly List<UdpSession> Sessions = new List<UdpSession>();
	public BoltPeer Phone;
	public override void SessionListUpdated(Map<Guid, UdpSession> sessionList) { Sessions.Clear(); Sessions.AddRange(sessionList.Select(s => s.Value)); }
	public override void OnEvent(ServerToClientsProfilePicture evnt) { Got.Add(evnt.pictureData); }
	public override void OnEvent(CarromServerToClients evnt)
	{
		Got.Add(evnt.carromdata);
		if (evnt.carromdata.StartsWith(PhotonBoltScript.AreYouLive + "|")) Send(PhotonBoltScript.YesILive + "|1");
		else if (evnt.carromdata == "21|1") Send("21|2");
	}
	public void Send(string msg) { CarromClientsToServer e = CarromClientsToServer.Create(); e.carromdata = msg; e.Send(); }
	public void SendProfile(string data) { ClientsToServerProfilePicture e = ClientsToServerProfilePicture.Create(); e.pictureData = data; e.Send(); }
	public void SendFromPhone(params string[] msgs) { Phone.Run(() => { foreach (string m in msgs) Send(m); }); }
	public string Last(string code) { return Got.FindLast(m => m.StartsWith(code + "|")); }

	/// <summary>A first start, then the test with the other phone, whose Bolt and this phone's are shut down after.</summary>
	public static void Test(Action<LanOpponent> test)
	{
		GameRun.FirstStart();
		LanOpponent other = new GameObject("OtherPhone").AddComponent<LanOpponent>();
		other.Phone = new BoltPeer(new List<GlobalEventListenerBase> { other });
		try { test(other); }
		finally
		{
			other.Phone.Run(BoltLauncher.Shutdown);
			BoltLauncher.Shutdown();
		}
	}
}

public class LanAndAccountTests
{
	/// <summary>Landing page → Quick Play → local play → PLAY.</summary>
	static void ChooseLanPlay()
	{
		Run("click MainMenuUI.showSIngleOrMultiPlayerPlayPanel 1", "click MainMenuUI.chooseSingleOrMultiplayerMode 5",
			"click MainMenuUI.actionToSIngleOrMultiPlayer", "click MainMenuUI.chooseLocalMultiModes 2",
			"click MainMenuUI.actionToSIngleOrMultiPlayer");
	}

	/// <summary>Local play → create a room: the mode page.</summary>
	internal static void CreateLanRoom()
	{
		ChooseLanPlay();
		Run("click MainMenuUI.chooseCreateOrjoinRoom 1", "click MainMenuUI.actionToCreateOrJoinRoom");
	}

	/// <summary>Black or White → board → striker → PLAY, and half a second.</summary>
	internal static void PickModeAndPlay()
	{
		Run("click MainMenuUI.actionsToQuickPlayButtons 2", "click MainMenuUI.actionsToQuickPlayButtons 0",
			"click BoardselectionScript.goToStrikerSelection", "click MainMenuUI.actionsToLandingPageButtons 18", "wait 0.5");
	}

	/// <summary>The same phone started again on its data folder (a new process: the permission flow runs again).</summary>
	static void Relaunch(string device, float seconds)
	{
		PlayerPrefs.Save();
		EngineLoop.Reset();
		Environment.SetEnvironmentVariable("GAME_DEVICE", device);
		GameStart.Boot(Application.persistentDataPath);
		EngineLoop.Run(seconds);
	}

	[Fact]
	public void LanRoomCreatedHereTradesPlayerDetailsWithTheJoiningPhone()
	{
		LanOpponent.Test(other =>
		{
			CreateLanRoom();
			PickModeAndPlay();
			PhotonBoltScript bolt = PhotonBoltScript.instance;
			Assert.True(BoltNetwork.isServer && bolt.screenCreatedRoom.activeSelf);
			string room = bolt.sharableIpAddress.text;
			Assert.Equal(PhotonBoltScript.longToHexDecimal(PhotonBoltScript.ipAddressToLong(Network.player.ipAddress)), room);

			// The other phone finds the room on the LAN and joins it.
			other.Phone.Run(() => { BoltLauncher.StartClient(); });
			Run("wait 0.2");
			other.Phone.Run(BoltNetwork.EnableLanBroadcast);
			Run("wait 1.5");
			UdpSession session = Assert.Single(other.Sessions);
			Assert.Equal("ServerIp=" + Network.player.ipAddress + ":27000=" + room + "=Quickplay -B/W", session.HostName);
			other.Phone.Run(() => BoltNetwork.Connect(UdpEndPoint.Parse(session.HostName.Split('=')[1])));
			Run("wait 0.5");
			Assert.Contains("GAME_TYPE:BlackWhite", other.Got);
			Assert.Contains("0||" + CONTROLLER.UserImageUrl + "|0|1|", other.Got);

			// Its player details, name and picture reach the host's waiting room.
			byte[] png = new Texture2D(3, 2).EncodeToPNG();
			other.Phone.Run(() =>
			{
				other.Send("0|Ravi|img/ravi.png|120|3|77");
				other.SendProfile("NAME:Ravi");
				other.SendProfile("SIZE:" + png.Length);
				other.SendProfile("DATA" + PhotonBoltScript.separator + string.Join("|", png));
			});
			Run("wait 2");
			Assert.Equal("Ravi", Menu.OpponentplayerName.text);
			Assert.Equal("120 XP", Menu.mpScript.OppoXP.text);
			Assert.Equal(3, CONTROLLER.currentStrikerMaterialOpponent);
			Assert.Equal(3, CONTROLLER.OpponentTexture.width);
			Assert.False(bolt.rejoinPopupLocalMulti.activeSelf);
		});
	}

	[Fact]
	public void LanPlayNeedsCoinsAndWaitsForTheHotspot()
	{
		GameRun.FirstStart();
		try
		{
			// Fewer than 200 coins: the store instead of the create-or-join panel.
			CONTROLLER.coinsValue = "150";
			ChooseLanPlay();
			Assert.True(Menu.StorePopup.activeSelf);
			Assert.False(Menu.createOrJoinPanel.activeSelf);
			Menu.StorePopup.SetActive(false);

			// Back from a room once: from then on the room waits for this phone's hotspot.
			CONTROLLER.coinsValue = "500";
			CreateLanRoom();
			Run("click PhotonBoltScript.backFromPhotonBolt");
			Device("checkSystemWritePermission", true);
			Device("isHotSpotOn", 11);
			CreateLanRoom();
			Assert.False(PhotonBoltScript.isServer);
			// The phone's auto-create dialog is answered OK: the hotspot is turned on and the room waits for the game's check.
			Run("wait 0.5");
			Assert.True(Menu.MainGameController.hotspotIntializing);
			Run("wait 1");
			Assert.True(PhotonBoltScript.isServer && Menu.obj_QuickPlayPanel.activeSelf);
			Assert.False(Menu.MainGameController.hotspotIntializing);
		}
		finally { BoltLauncher.Shutdown(); }
	}

	[Fact]
	public void GoogleSignInShowsTheProfileAndSignOutClearsIt()
	{
		GameRun.FirstStart();
		Run("click MainMenuUI.signInToGooglePlayService");
		Assert.True(Menu.FBGoogleSignInPopUp.activeSelf);
		// A new Google player: the game server is shared by every test.
		Assert.True(SignInToGoogle(seconds: 1f));
		GameServer.User user = Server.Users.Single(u => u.Nwid == CONTROLLER.profileUserID && u.Platform == "gp");
		Assert.Equal(user.Id.ToString(), PlayerPrefs.GetString(CONTROLLER.kSolviraUserIDKey));
		Assert.Equal(user.Name, Menu.googlePlayScript.playerName.text);

		// The profile: tapping the signed-in name opens the sign-out popup with the account.
		Run("click MainMenuUI.signInToGooglePlayService");
		SignOutScript profile = SignOutScript.instance;
		Assert.True(profile.Popup.activeSelf);
		Assert.Equal(user.Name, profile.UserName.text);
		Assert.Equal("500", profile.Coins.text);

		Run("click SignOutScript.SignOutFn");
		Assert.False(GoogleRealTime.isSigned || profile.Popup.activeSelf || PlayerPrefs.HasKey("SinginVar"));
		Assert.Equal("SIGN IN", Menu.googlePlayScript.playerName.text);
		Assert.True(Menu.signInWarningLabel.gameObject.activeSelf);
	}

	[Fact]
	public void CustomLoginRejectsATakenEmailAndAWrongPasscode()
	{
		GameRun.FirstStart();
		string email = "asha" + Guid.NewGuid().ToString("N").Substring(0, 6) + "@mail.example";
		lock (Server.Sync) Server.AddUser("cl", null, "Asha", email, null);
		OnlineSyncingPopup popup = UnityEngine.Object.FindObjectOfType<OnlineSyncingPopup>();
		// New user with an e-mail already registered.
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Yes_1", "click OnlineSyncingPopup.ButtonOnClick 0 New_5");
		popup.NewUserUsernameInput.value = "Asha";
		popup.NewUserEmailIdInput.value = email;
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Ok_6", "wait 0.5");
		Assert.Equal("seems like this email id is already in use.", popup.NewUserEmailIdErrorText.text);
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Cancel_7");

		// Returning user: the passcode mailed by the server; a wrong one first.
		GameRun.FirstStart();
		popup = UnityEngine.Object.FindObjectOfType<OnlineSyncingPopup>();
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Yes_1", "click OnlineSyncingPopup.ButtonOnClick 0 Returning_4");
		popup.ReturningUserEmailIdInput.value = email;
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Ok_8", "wait 0.5");
		Assert.True(popup.ReturningUserPasscode.activeSelf);
		string passcode = Server.PasscodeFor(email);
		popup.ReturningUserPasscodeInput.value = passcode == "111111" ? "222222" : "111111";
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Ok_10", "wait 0.5");
		Assert.Equal("seems like the passcode is invalid.", popup.ReturningUserPasscodeErrorText.text);
		Assert.False(GoogleRealTime.isSigned);
		popup.ReturningUserPasscodeInput.value = passcode;
		Run("click OnlineSyncingPopup.ButtonOnClick 0 Ok_10", "wait 0.5");
		Assert.True(GoogleRealTime.isSigned);
		Assert.Equal("Asha", CONTROLLER.profileUserName);
		Assert.Equal(2, PlayerPrefs.GetInt("signedBy"));
	}

	[Fact]
	public void PermissionsAskedOnAndroid6ThenTheMenuLoads()
	{
		GameRun.FirstStart(12f, "SDK_INT=23");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.True(Menu.obj_LandingPage.activeSelf);
		Assert.True(Prime31.EtceteraAndroid.checkSelfPermission("android.permission.RECORD_AUDIO"));
		Assert.False(PlayerPrefs.HasKey("android.permission.RECORD_AUDIO"));
	}

	[Fact]
	public void PermissionDeniedAfterItsReasonIsRememberedAndTheNextStartSendsToSettings()
	{
		string[] asked = { "READ_PHONE_STATE", "WRITE_EXTERNAL_STORAGE", "ACCESS_COARSE_LOCATION", "RECORD_AUDIO" };
		// Each reason is shown in turn; the player taps OK and denies again.
		GameRun.FirstStart(12f, "SDK_INT=23;requestPermissions=false;shouldShowRequestPermissionRationale=true");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		foreach (string p in asked) Assert.Equal("neveraskagain", PlayerPrefs.GetString("android.permission." + p));

		// "Never ask again" was ticked: the next start shows the settings dialog; the player grants the permissions in the settings screen.
		Relaunch("SDK_INT=23;requestPermissions=false", 0f);
		for (int i = 0; i < 600 && AndroidJavaObject.OpenDialog == null; i++) EngineLoop.Frame();
		Assert.Equal("None | You have denied READ_PHONE_STATE permission, please enable it from settings.", AndroidJavaObject.OpenDialog);
		foreach (string p in asked) Device("android.permission." + p, true);
		EngineLoop.Run(1f);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}
}
