using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;

/// <summary>
/// The game's Photon LoadBalancing client (MainMenuUI.GameClientInstance). Match messages travel
/// as event MatchMessageEvent whose content is a Hashtable with the text under "KEYNAME", the same
/// shape NetworkCallbacks builds for Bolt, so both reach GoogleRealTime.OnRealTimeMessageReceived.
/// Event codes 1, 2 and 3 (raiseTheEvent) tell the opponent: paused, resumed, left/lost.
/// </summary>
public class PhotonClient : LoadBalancingClient
{
	public const byte MatchMessageEvent = 100;
	public const byte EventPause = 1, EventResume = 2, EventLeft = 3;

	/// <summary>The match controller that owns this client.</summary>
	public PhotonMatchGui photonGui;

	/// <summary>Name of the last room joined, kept for a rejoin after a dropped connection.</summary>
	public string lastRoomName = string.Empty;

	public bool isPermanentlyDisconnected;

	/// <summary>Set while the game itself drops the connection, so that is not taken as a network loss.</summary>
	private bool isDisconnectingOnPurpose;

	/// <summary>Sends one match message to the other player of the room.</summary>
	public void sendMatchMessage(string msg, bool reliable)
	{
		if (CurrentRoom == null)
		{
			return;
		}
		Hashtable content = new Hashtable();
		content["KEYNAME"] = msg;
		OpRaiseEvent(MatchMessageEvent, content, reliable, RaiseEventOptions.Default);
	}

	/// <summary>Raises one of the game's room events (1 pause, 2 resume, 3 left, RaiseEvents.Declinedrequest).</summary>
	public void raiseTheEvent(int eventCode)
	{
		if (CurrentRoom == null)
		{
			return;
		}
		Hashtable content = new Hashtable();
		content["ID"] = CONTROLLER.profileUserID;
		OpRaiseEvent((byte)eventCode, content, true, RaiseEventOptions.Default);
	}

	/// <summary>Asks the opponent whether it is still there ("35|1"); the "36|1" reply confirms the bet.</summary>
	public void CheckPlayerActiveorNot()
	{
		MainMenuUI.instance.googlePlayScript.sendMsg("35|1", false);
	}

	/// <summary>Keeps the current striker ("user"/"computer") in the room properties for a rejoin.</summary>
	public void SavePlayersInProps()
	{
		if (CurrentRoom == null || MainMenuUI.instance == null)
		{
			return;
		}
		Hashtable props = new Hashtable();
		props["STB"] = MainMenuUI.instance.MainGameController.strikeBy;
		CurrentRoom.SetCustomProperties(props, null, null);
	}

	/// <summary>
	/// true: drops the whole connection (callers reconnect with ConnectToRegionMaster);
	/// false: only leaves the room, so the client goes back to the lobby.
	/// </summary>
	public void disconnectTheGame(bool fully)
	{
		if (photonGui != null)
		{
			photonGui.resetTheMatchmaking();
		}
		if (fully)
		{
			if (IsConnected)
			{
				isDisconnectingOnPurpose = true;
				Disconnect();
			}
		}
		else
		{
			lastRoomName = string.Empty;
			if (CurrentRoom != null)
			{
				OpLeaveRoom();
			}
		}
	}

	/// <summary>Leaves for good (the bot fallback took over, or the match was left): no rejoin.</summary>
	public void permanentlyDisonnect()
	{
		isPermanentlyDisconnected = true;
		lastRoomName = string.Empty;
		CONTROLLER.isRejoin = 0;
		if (photonGui != null)
		{
			photonGui.resetTheMatchmaking();
		}
		if (IsConnected)
		{
			isDisconnectingOnPurpose = true;
			Disconnect();
		}
	}

	public override void OnEvent(EventData photonEvent)
	{
		base.OnEvent(photonEvent);
		if (MainMenuUI.instance == null)
		{
			return;
		}
		GoogleRealTime hub = MainMenuUI.instance.googlePlayScript;
		byte code = photonEvent.Code;
		if (code == MatchMessageEvent)
		{
			Hashtable content = photonEvent[ParameterCode.CustomEventContent] as Hashtable;
			if (content != null)
			{
				hub.OnRealTimeMessageReceived(content);
			}
		}
		else if (code == (byte)RaiseEvents.Declinedrequest)
		{
			hub.OnOpponentDeclined();
		}
		else if (code == EventPause || code == EventResume || code == EventLeft)
		{
			hub.OnOpponentEvent(code);
		}
	}

	public override void OnOperationResponse(OperationResponse operationResponse)
	{
		base.OnOperationResponse(operationResponse);
		if (photonGui != null && operationResponse.ReturnCode != ErrorCode.Ok)
		{
			photonGui.OnOperationFailed(operationResponse.OperationCode, operationResponse.ReturnCode);
		}
	}

	public override void OnStatusChanged(StatusCode statusCode)
	{
		base.OnStatusChanged(statusCode);
		if (statusCode == StatusCode.Disconnect || statusCode == StatusCode.TimeoutDisconnect || statusCode == StatusCode.DisconnectByServer
			|| statusCode == StatusCode.ExceptionOnConnect || statusCode == StatusCode.Exception)
		{
			bool onPurpose = isDisconnectingOnPurpose;
			isDisconnectingOnPurpose = false;
			if (MainMenuUI.instance != null)
			{
				MainMenuUI.instance.isLobbyDisconnected = true;
				// During a match a lost connection of our own starts the timeout that ends it as
				// "Server connection lost" unless the rejoin succeeds first.
				if (!onPurpose && CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !isPermanentlyDisconnected && !string.IsNullOrEmpty(lastRoomName))
				{
					MainMenuUI.instance.googlePlayScript.disconnectedReason = "1";
					MainMenuUI.instance.googlePlayScript.timerOn = true;
				}
			}
		}
		else if (statusCode == StatusCode.Connect)
		{
			isPermanentlyDisconnected = false;
			isDisconnectingOnPurpose = false;
		}
	}
}
