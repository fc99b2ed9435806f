using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;

/// <summary>
/// The online match controller (MainMenuUI.objPhotonGUI; reached as GameClientInstance.photonGui
/// and googlePlayScript.photonGui). It owns the Photon client, services it every frame, keeps it
/// in the lobby, finds or creates a two-player room, and starts the match through the game's
/// own flow: each side sends its "0|..." details, whose receiveTheData opens the betting screen.
/// With no opponent, TossScript's own timer hands the match to the bot.
/// The rejoinVariable fields hold the state strings that are pushed to the room for a rejoin.
/// </summary>
public class PhotonMatchGui : MonoBehaviour
{
	public PhotonClient gameClientInstance;

	public int rejoinVariable1;
	public string rejoinVariable2 = string.Empty;
	public string rejoinVariable3 = string.Empty;
	public string rejoinVariable4 = string.Empty;
	public string rejoinVariable5 = string.Empty;

	private bool isSearching;
	private bool isFriendRoom;
	private string friendRoomName = string.Empty;
	private bool detailsSent;
	private int lastPlayerCount;
	private ClientState lastState = ClientState.Uninitialized;

	/// <summary>Creates the client on first use and connects it to the region master.</summary>
	public void OnEnable()
	{
		if (MainMenuUI.instance == null)
		{
			return;
		}
		if (gameClientInstance == null)
		{
			gameClientInstance = MainMenuUI.instance.GameClientInstance != null ? MainMenuUI.instance.GameClientInstance : new PhotonClient();
			MainMenuUI.instance.GameClientInstance = gameClientInstance;
		}
		gameClientInstance.photonGui = this;
		if (MainMenuUI.instance.googlePlayScript != null)
		{
			MainMenuUI.instance.googlePlayScript.photonGui = this;
		}
		if (!gameClientInstance.IsConnected)
		{
			gameClientInstance.NickName = string.IsNullOrEmpty(CONTROLLER.profileUserName) ? CONTROLLER.UserName : CONTROLLER.profileUserName;
			gameClientInstance.ConnectToRegionMaster(MainMenuUI.instance.connectRegion);
		}
	}

	void Update()
	{
		if (gameClientInstance == null)
		{
			return;
		}
		gameClientInstance.Service();

		ClientState state = gameClientInstance.State;
		if (state != lastState)
		{
			lastState = state;
			if (state == ClientState.ConnectedToMaster && !gameClientInstance.AutoJoinLobby)
			{
				gameClientInstance.OpJoinLobby(TypedLobby.Default);
			}
			else if (state == ClientState.JoinedLobby)
			{
				OnJoinedLobby();
			}
			else if (state == ClientState.Joined)
			{
				OnJoinedRoom();
			}
		}
		int count = CheckPlayersCount();
		if (state == ClientState.Joined && count != lastPlayerCount)
		{
			if (count > lastPlayerCount && count == 2)
			{
				OnOpponentJoined();
			}
			else if (count < lastPlayerCount)
			{
				OnOpponentLeft();
			}
		}
		lastPlayerCount = count;
	}

	/// <summary>Random matchmaking for the chosen mode (called by MainMenuUI.gotoMuliplayerGame).</summary>
	public void NewGameMsg()
	{
		startSearching(false, string.Empty);
		MainMenuUI.instance.uiConnectionText.text = "Waiting for Opponent...";
		gameClientInstance.OpJoinRandomRoom(matchProperties(), 2);
	}

	/// <summary>Opens an invisible room under a name the challenged friend can join by.</summary>
	public void createTheGameWithFriendOnly(string roomName)
	{
		startSearching(true, roomName);
		RoomOptions options = new RoomOptions();
		options.MaxPlayers = 2;
		options.IsVisible = false;
		options.CustomRoomProperties = matchProperties();
		gameClientInstance.OpCreateRoom(roomName, options, TypedLobby.Default);
	}

	/// <summary>Joins the room a friend opened for this challenge (the invitation card's accept).</summary>
	public void joinTheFriendRoom(string roomName)
	{
		startSearching(true, roomName);
		gameClientInstance.OpJoinRoom(roomName, null);
	}

	/// <summary>Players in the current room; 0 outside a room.</summary>
	public int CheckPlayersCount()
	{
		if (gameClientInstance == null || gameClientInstance.CurrentRoom == null || gameClientInstance.CurrentRoom.Players == null)
		{
			return 0;
		}
		return gameClientInstance.CurrentRoom.Players.Count;
	}

	/// <summary>Stops a pending jump into the match (the player backed out of the lobby screen).</summary>
	public void cancelTheInvokeofMultiplayer()
	{
		CancelInvoke("goToTheMultiplayer");
		if (MainMenuUI.instance != null)
		{
			MainMenuUI.instance.isShowToastToLobby = false;
		}
		if (isSearching && gameClientInstance != null && gameClientInstance.CurrentRoom != null && CheckPlayersCount() < 2)
		{
			gameClientInstance.OpLeaveRoom();
		}
		resetTheMatchmaking();
	}

	public void resetTheMatchmaking()
	{
		isSearching = false;
		detailsSent = false;
		if (MainMenuUI.instance != null && MainMenuUI.instance.namePickerScript != null)
		{
			MainMenuUI.instance.namePickerScript.isInConnecting = false;
		}
	}

	/// <summary>A failed join: no open room means we open one; a gone friend room ends the wait.</summary>
	public void OnOperationFailed(byte operationCode, short returnCode)
	{
		if (operationCode == OperationCode.JoinRandomGame && isSearching)
		{
			RoomOptions options = new RoomOptions();
			options.MaxPlayers = 2;
			options.CustomRoomProperties = matchProperties();
			options.CustomRoomPropertiesForLobby = new string[] { "gm", "go" };
			gameClientInstance.OpCreateRoom(null, options, TypedLobby.Default);
		}
		else if (operationCode == OperationCode.CreateGame && returnCode == ErrorCode.GameIdAlreadyExists && isFriendRoom)
		{
			gameClientInstance.OpJoinRoom(friendRoomName, null);
		}
		else if (operationCode == OperationCode.JoinGame)
		{
			if (CONTROLLER.isRejoin == 1)
			{
				// The room is gone: the rejoin screen's own timeout ends the match.
				gameClientInstance.lastRoomName = string.Empty;
				return;
			}
			resetTheMatchmaking();
			if (MainMenuUI.instance.obj_MultiPlayerSelection.activeSelf)
			{
				MainMenuUI.instance.obj_PopUp.ShowThePopup("The challenge is no longer available.", 0);
				MainMenuUI.instance.mpScript.ExitmultiPlayer();
			}
		}
	}

	/// <summary>Starts looking for an opponent: in the friend room of that name, or at random.</summary>
	private void startSearching(bool friendRoom, string roomName)
	{
		if (gameClientInstance == null)
		{
			OnEnable();
		}
		isFriendRoom = friendRoom;
		friendRoomName = roomName;
		isSearching = true;
		detailsSent = false;
		CONTROLLER.isRejoin = 0;
		gameClientInstance.isPermanentlyDisconnected = false;
		MainMenuUI.instance.namePickerScript.isInConnecting = true;
		MainMenuUI.instance.googlePlayScript.timerOn = false;
		MainMenuUI.instance.googlePlayScript.disconnectedReason = "-1";
		rejoinVariable1 = 0;
		rejoinVariable2 = rejoinVariable3 = rejoinVariable4 = rejoinVariable5 = string.Empty;
	}

	private Hashtable matchProperties()
	{
		Hashtable props = new Hashtable();
		props["gm"] = CONTROLLER.MPGameMode;
		props["go"] = CONTROLLER.isFromGameOn ? 1 : 0;
		return props;
	}

	private void OnJoinedLobby()
	{
		MainMenuUI ui = MainMenuUI.instance;
		if (ui == null)
		{
			return;
		}
		ui.isLobbyDisconnected = false;
		if (CONTROLLER.isRejoin == 1 && !string.IsNullOrEmpty(gameClientInstance.lastRoomName))
		{
			gameClientInstance.OpJoinRoom(gameClientInstance.lastRoomName, null);
			return;
		}
		// A player who asked for a match while the client was still connecting goes on now.
		if (ui.isShowToastToLobby)
		{
			ui.isShowToastToLobby = false;
			if (ui.obj_ConnectingToLobbyScreen.activeSelf)
			{
				ui.obj_ConnectingToLobbyLabel.SetActive(false);
				ui.obj_ConnectedToLobbyLabel.SetActive(true);
				Invoke("goToTheMultiplayer", 0.5f);
			}
		}
	}

	private void goToTheMultiplayer()
	{
		if (MainMenuUI.instance.obj_ConnectingToLobbyScreen.activeSelf)
		{
			MainMenuUI.instance.gotoMuliplayerGame();
		}
	}

	private void OnJoinedRoom()
	{
		MainMenuUI ui = MainMenuUI.instance;
		GoogleRealTime hub = ui.googlePlayScript;
		gameClientInstance.lastRoomName = gameClientInstance.CurrentRoom.Name;
		lastPlayerCount = CheckPlayersCount();
		if (CONTROLLER.isRejoin == 1)
		{
			CONTROLLER.isRejoin = 0;
			hub.timerOn = false;
			hub.disconnectedReason = "-1";
			ui.obj_RejoinScreen.SetActive(false);
			gameClientInstance.raiseTheEvent(PhotonClient.EventResume);
			if (ui.obj_GameScreen.activeSelf)
			{
				ui.Rejoinupdate();
			}
			return;
		}
		// A room joined straight from a friend's row (FriendsListItem.joinRoom) counts as a search
		// while the waiting screen is open; otherwise nobody is waiting for this room any more.
		if (!isSearching && !ui.obj_MultiPlayerSelection.activeSelf)
		{
			gameClientInstance.OpLeaveRoom();
			return;
		}
		if (!isSearching)
		{
			isSearching = true;
			detailsSent = false;
		}
		// The room's first player plays as USER, the one who joins as COMPUTER, as in LAN play.
		if (lastPlayerCount >= 2)
		{
			CONTROLLER.MY_TEAM = CONTROLLER.COMPUTER;
			CONTROLLER.YOUR_TEAM = CONTROLLER.USER;
			OnOpponentJoined();
		}
		else
		{
			CONTROLLER.MY_TEAM = CONTROLLER.USER;
			CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
		}
	}

	private void OnOpponentJoined()
	{
		GoogleRealTime hub = MainMenuUI.instance.googlePlayScript;
		hub.timerOn = false;
		hub.oppPlayerPauseDuration = 0;
		hub.disconnectedDuration = 0;
		if (!isSearching || detailsSent || CONTROLLER.FakePlayer)
		{
			return;
		}
		detailsSent = true;
		isSearching = false;
		MainMenuUI.instance.namePickerScript.isInConnecting = false;
		sendThePlayerDetails();
	}

	/// <summary>"0|name|image url|xp|striker|id|signed by|server user id" (MainMenuUI.receiveTheData).</summary>
	public void sendThePlayerDetails()
	{
		string name = string.IsNullOrEmpty(CONTROLLER.UserName) ? CONTROLLER.profileUserName : CONTROLLER.UserName;
		int striker = PlayerPrefs.GetInt("StrikerIndex", 1);
		MainMenuUI.instance.googlePlayScript.sendMsg("0|" + name + "|" + CONTROLLER.UserImageUrl + "|" + CONTROLLER.xpValue + "|" + striker + "|" + CONTROLLER.profileUserID + "|" + CONTROLLER.signedBy + "|" + CONTROLLER.solviraUserID, false);
	}

	private void OnOpponentLeft()
	{
		MainMenuUI ui = MainMenuUI.instance;
		// The game's Update counts the time the opponent stays away and ends the match after it.
		if (CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && (ui.obj_GameScreen.activeSelf || ui.mpScript.BettingAssets.activeSelf || ui.mpScript.obj_TossDeclarationPage.activeSelf || ui.mpScript.obj_TossWinScreen.activeSelf))
		{
			ui.googlePlayScript.disconnectedReason = "0";
			ui.googlePlayScript.timerOn = true;
		}
	}
}
