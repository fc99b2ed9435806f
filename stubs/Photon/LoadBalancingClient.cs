// Stand-in for Photon LoadBalancing (ExitGames.Client.Photon.LoadBalancing): the client; rooms live in one in-process "cloud" (PhotonCloud).
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon.LoadBalancing
{
	/// <summary>The client's peer: its protocol and how much it logs.</summary>
	public class LoadBalancingPeer
	{
		public ConnectionProtocol UsedProtocol;
		public DebugLevel DebugOut = DebugLevel.ERROR;

		public LoadBalancingPeer(ConnectionProtocol protocol) { UsedProtocol = protocol; }
	}

	/// <summary>
	/// Connects to the in-process cloud, joins, creates and leaves rooms there and raises events to the room's other players.
	/// Answers (OnStatusChanged, OnOperationResponse, OnEvent) arrive on a later Service(); a hidden runner calls Service() every
	/// frame for a client that the game did not service in that frame.
	/// </summary>
	public class LoadBalancingClient : IPhotonPeerListener
	{
		public LoadBalancingPeer loadBalancingPeer { get; private set; }
		/// <summary>
		/// AppId, AppVersion and MasterServerAddress are not read here, so every client meets in
		/// the one in-process cloud. Photon refuses an unknown AppId and keeps clients of different
		/// AppVersion apart.
		/// </summary>
		public string AppId;
		public string AppVersion;
		public string MasterServerAddress;
		public AuthenticationValues AuthValues { get; set; }
		public bool AutoJoinLobby { get; set; }
		public ServerConnection Server { get; private set; }
		public DisconnectCause DisconnectedCause { get; protected set; }
		public Room CurrentRoom { get; protected set; }
		public Player LocalPlayer { get; protected set; }
		public TypedLobby CurrentLobby { get; protected set; }
		public Dictionary<string, RoomInfo> RoomInfoList = new Dictionary<string, RoomInfo>();
		public Action<ClientState> OnStateChangeAction;
		public Action<EventData> OnEventAction;
		public Action<OperationResponse> OnOpResponseAction;

		ClientState state = ClientState.Uninitialized;
		bool connected;
		internal int lastServiceFrame = -1;
		internal PhotonCloud.CloudRoom cloudRoom;
		internal int cloudActorNr;
		internal readonly List<KeyValuePair<PhotonCloud.CloudRoom, Action>> incoming = new List<KeyValuePair<PhotonCloud.CloudRoom, Action>>();

		public LoadBalancingClient(ConnectionProtocol protocol = ConnectionProtocol.Udp)
		{
			loadBalancingPeer = new LoadBalancingPeer(protocol);
			AutoJoinLobby = true;
			LocalPlayer = CreatePlayer(string.Empty, -1, true, null);
			State = ClientState.PeerCreated;
		}

		public ClientState State
		{
			get { return state; }
			protected internal set
			{
				if (state == value) return;
				state = value;
				if (OnStateChangeAction != null) OnStateChangeAction(value);
			}
		}

		public string UserId
		{
			get { return AuthValues != null ? AuthValues.UserId : null; }
			set { if (AuthValues == null) AuthValues = new AuthenticationValues(); AuthValues.UserId = value; }
		}

		public string NickName
		{
			get { return LocalPlayer.NickName; }
			set { LocalPlayer.NickName = value; }
		}

		public bool IsConnected { get { return connected; } }

		public bool InLobby { get { return state == ClientState.JoinedLobby; } }

		protected internal virtual Player CreatePlayer(string actorName, int actorNumber, bool isLocal, Hashtable actorProperties)
		{
			return new Player(actorName, actorNumber, isLocal, actorProperties);
		}

		protected internal virtual Room CreateRoom(string roomName, RoomOptions opt)
		{
			return new Room(roomName, opt);
		}

		// ---- connection ----

		/// <summary>Connects to the cloud's master server: OnStatusChanged(Connect), then OnOperationResponse(Authenticate) with State ConnectedToMaster, then (AutoJoinLobby) JoinedLobby.</summary>
		public virtual bool ConnectToRegionMaster(string region)
		{
			if (state != ClientState.Uninitialized && state != ClientState.PeerCreated && state != ClientState.Disconnected && state != ClientState.Disconnecting)
			{
				DebugReturn(DebugLevel.WARNING, "ConnectToRegionMaster() failed. Can't connect while in state " + state);
				return false;
			}
			if (state == ClientState.Disconnecting) ClearAfterDisconnect();
			incoming.Clear();
			connected = false;
			if (string.IsNullOrEmpty(UserId)) UserId = Guid.NewGuid().ToString();
			Server = ServerConnection.MasterServer;
			DisconnectedCause = DisconnectCause.None;
			State = ClientState.ConnectingToMasterserver;
			PhotonCloud.AddClient(this);
			Enqueue(null, delegate
			{
				connected = true;
				OnStatusChanged(StatusCode.Connect);
				EnqueueAuthenticated();
			});
			return true;
		}

		void EnqueueAuthenticated()
		{
			Enqueue(null, delegate
			{
				Server = ServerConnection.MasterServer;
				State = ClientState.ConnectedToMaster;
				OperationResponse r = new OperationResponse { OperationCode = OperationCode.Authenticate };
				r[ParameterCode.UserId] = UserId;
				Respond(r);
				if (AutoJoinLobby && state == ClientState.ConnectedToMaster) OpJoinLobby(CurrentLobby);
			});
		}

		/// <summary>Leaves the room (the others get a Leave event) and the cloud; State Disconnecting, then Disconnected with OnStatusChanged(Disconnect).</summary>
		public void Disconnect()
		{
			if (state == ClientState.Disconnected || state == ClientState.PeerCreated || state == ClientState.Uninitialized || state == ClientState.Disconnecting) return;
			PhotonCloud.Leave(this);
			PhotonCloud.RemoveClient(this);
			incoming.Clear();
			DisconnectedCause = DisconnectCause.DisconnectByClientLogic;
			State = ClientState.Disconnecting;
			Enqueue(null, delegate
			{
				ClearAfterDisconnect();
				State = ClientState.Disconnected;
				OnStatusChanged(StatusCode.Disconnect);
			});
		}

		/// <summary>Test hook: the phone's network drops. The cloud sees the client leave its room; the client times out (State Disconnected, OnStatusChanged(TimeoutDisconnect)).</summary>
		public void DropConnection()
		{
			if (!connected) return;
			PhotonCloud.Leave(this);
			PhotonCloud.RemoveClient(this);
			incoming.Clear();
			DisconnectedCause = DisconnectCause.TimeoutDisconnect;
			Enqueue(null, delegate
			{
				ClearAfterDisconnect();
				State = ClientState.Disconnected;
				OnStatusChanged(StatusCode.TimeoutDisconnect);
			});
		}

		void ClearAfterDisconnect()
		{
			connected = false;
			CurrentRoom = null;
			LocalPlayer.ID = -1;
			RoomInfoList.Clear();
		}

		/// <summary>Dispatches what arrived since the last call (callbacks, state changes). Returns true if anything was dispatched.</summary>
		public bool Service()
		{
			lastServiceFrame = PhotonServiceRunner.Frame;
			if (incoming.Count == 0) return false;
			KeyValuePair<PhotonCloud.CloudRoom, Action>[] now = incoming.ToArray();
			incoming.Clear();
			foreach (KeyValuePair<PhotonCloud.CloudRoom, Action> a in now) a.Value();
			return true;
		}

		internal void Enqueue(PhotonCloud.CloudRoom room, Action a)
		{
			incoming.Add(new KeyValuePair<PhotonCloud.CloudRoom, Action>(room, a));
			PhotonServiceRunner.Ensure(this);
		}

		internal void DropRoomMessages(PhotonCloud.CloudRoom room)
		{
			incoming.RemoveAll(x => x.Key == room && room != null);
		}

		void Respond(OperationResponse r)
		{
			OnOperationResponse(r);
			if (OnOpResponseAction != null) OnOpResponseAction(r);
		}

		void Deliver(EventData e)
		{
			OnEvent(e);
			if (OnEventAction != null) OnEventAction(e);
		}

		internal void EnqueueResponse(byte opCode, short returnCode, string message)
		{
			Enqueue(null, delegate { Respond(new OperationResponse { OperationCode = opCode, ReturnCode = returnCode, DebugMessage = message }); });
		}

		bool OnMaster(string op)
		{
			if (state == ClientState.ConnectedToMaster || state == ClientState.JoinedLobby) return true;
			DebugReturn(DebugLevel.ERROR, op + "() failed. Client is not on the master server (State " + state + ").");
			return false;
		}

		// ---- lobby ----

		public virtual bool OpJoinLobby(TypedLobby lobby = null)
		{
			if (!OnMaster("OpJoinLobby")) return false;
			TypedLobby l = lobby ?? TypedLobby.Default;
			CurrentLobby = l;
			Enqueue(null, delegate
			{
				if (state != ClientState.ConnectedToMaster && state != ClientState.JoinedLobby) return;
				State = ClientState.JoinedLobby;
				Respond(new OperationResponse { OperationCode = OperationCode.JoinLobby });
				EventData e = new EventData { Code = EventCode.GameList };
				e[ParameterCode.GameList] = PhotonCloud.ListRooms(l, null);
				ApplyRoomList(e, true);
			});
			return true;
		}

		internal bool ListensToLobby(TypedLobby l)
		{
			return state == ClientState.JoinedLobby && CurrentLobby != null && PhotonCloud.SameLobby(CurrentLobby, l);
		}

		internal void ApplyRoomList(EventData e, bool full)
		{
			if (full) RoomInfoList.Clear();
			Hashtable list = (Hashtable)e[ParameterCode.GameList];
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)list)
			{
				RoomInfo ri = new RoomInfo((string)kv.Key, (Hashtable)kv.Value);
				if (ri.RemovedFromList) RoomInfoList.Remove(ri.Name);
				else RoomInfoList[ri.Name] = ri;
			}
			Deliver(e);
		}

		// ---- rooms ----

		/// <summary>Creates a room (a random name if roomName is null); ErrorCode.GameIdAlreadyExists if the name is taken.</summary>
		public virtual bool OpCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby lobby, string[] expectedUsers = null)
		{
			if (!OnMaster("OpCreateRoom")) return false;
			PhotonCloud.TryJoin(this, OperationCode.CreateGame, string.IsNullOrEmpty(roomName) ? Guid.NewGuid().ToString() : roomName, roomOptions ?? new RoomOptions(), lobby ?? CurrentLobby ?? TypedLobby.Default, expectedUsers, true);
			return true;
		}

		/// <summary>Joins the named room; ErrorCode.GameDoesNotExist / GameClosed / GameFull when it can't.</summary>
		public virtual bool OpJoinRoom(string roomName, string[] expectedUsers = null)
		{
			if (!OnMaster("OpJoinRoom")) return false;
			if (string.IsNullOrEmpty(roomName)) { DebugReturn(DebugLevel.ERROR, "OpJoinRoom() failed. Please specify a roomName."); return false; }
			PhotonCloud.TryJoin(this, OperationCode.JoinGame, roomName, null, null, expectedUsers, false);
			return true;
		}

		public virtual bool OpJoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers)
		{
			return OpJoinRandomRoom(expectedCustomRoomProperties, expectedMaxPlayers, MatchmakingMode.FillRoom, TypedLobby.Default, null);
		}

		/// <summary>Joins an open, visible, not full room of the lobby whose properties equal the expected ones; ErrorCode.NoRandomMatchFound if none.</summary>
		public virtual bool OpJoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers, MatchmakingMode matchingType, TypedLobby typedLobby, string sqlLobbyFilter, string[] expectedUsers = null)
		{
			if (!OnMaster("OpJoinRandomRoom")) return false;
			PhotonCloud.JoinRandom(this, expectedCustomRoomProperties, expectedMaxPlayers, matchingType, typedLobby ?? CurrentLobby ?? TypedLobby.Default, expectedUsers);
			return true;
		}

		/// <summary>Called by the cloud when this client entered a room: the master's answer, then the game server's with State Joined.</summary>
		internal void EnqueueJoined(PhotonCloud.CloudRoom r, byte opCode, RoomOptions view, Hashtable gameProps, Dictionary<int, Hashtable> actors, int actorNr, int master)
		{
			Enqueue(r, delegate
			{
				OperationResponse m = new OperationResponse { OperationCode = opCode };
				m[ParameterCode.RoomName] = r.Name;
				Respond(m);
			});
			Enqueue(r, delegate
			{
				Server = ServerConnection.GameServer;
				Room room = CreateRoom(r.Name, view);
				room.LoadBalancingClient = this;
				room.IsLocalClientInside = true;
				room.InternalCacheProperties(gameProps);
				room.SetMasterClient(master);
				LocalPlayer.ID = actorNr;
				LocalPlayer.IsInactive = false;
				room.AddPlayer(LocalPlayer);
				foreach (KeyValuePair<int, Hashtable> a in actors)
					if (a.Key != actorNr) room.AddPlayer(CreatePlayer(null, a.Key, false, a.Value));
				CurrentRoom = room;
				State = ClientState.Joined;
				OperationResponse g = new OperationResponse { OperationCode = opCode };
				g[ParameterCode.RoomName] = r.Name;
				g[ParameterCode.ActorNr] = actorNr;
				g[ParameterCode.GameProperties] = gameProps;
				Hashtable ap = new Hashtable();
				foreach (KeyValuePair<int, Hashtable> a in actors) ap[a.Key] = a.Value;
				g[ParameterCode.PlayerProperties] = ap;
				Respond(g);
			});
		}

		/// <summary>Leaves the room: the others get a Leave event; this client gets OnOperationResponse(Leave) and goes back to the master (and lobby).</summary>
		public virtual bool OpLeaveRoom(bool becomeInactive = false)
		{
			if (state != ClientState.Joined && state != ClientState.Joining)
			{
				DebugReturn(DebugLevel.WARNING, "OpLeaveRoom() not sending leave operation. State is not 'Joined': " + state);
				return false;
			}
			PhotonCloud.Leave(this);
			State = ClientState.Leaving;
			Enqueue(null, delegate
			{
				CurrentRoom = null;
				LocalPlayer.ID = -1;
				Server = ServerConnection.MasterServer;
				State = ClientState.ConnectingToMasterserver;
				Respond(new OperationResponse { OperationCode = OperationCode.Leave });
				EnqueueAuthenticated();
			});
			return true;
		}

		/// <summary>Sends an event to the room's other players (RaiseEventOptions.Receivers / TargetActors); they get it in OnEvent on their next Service().</summary>
		public virtual bool OpRaiseEvent(byte eventCode, object customEventContent, bool sendReliable, RaiseEventOptions raiseEventOptions)
		{
			if (state != ClientState.Joined || cloudRoom == null)
			{
				DebugReturn(DebugLevel.ERROR, "OpRaiseEvent() failed. Not in a room (State " + state + ").");
				return false;
			}
			PhotonCloud.Raise(this, eventCode, customEventContent, raiseEventOptions ?? RaiseEventOptions.Default);
			return true;
		}

		/// <summary>Custom room properties through the server; expected values make it a check-and-swap (failure: ReturnCode ErrorCode.InvalidOperation).</summary>
		public bool OpSetCustomPropertiesOfRoom(Hashtable propertiesToSet, Hashtable expectedProperties = null, WebFlags webFlags = null)
		{
			Hashtable custom = new Hashtable();
			if (propertiesToSet != null) foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)propertiesToSet) if (kv.Key is string) custom[kv.Key] = kv.Value;
			return OpSetPropertiesOfRoom(custom, expectedProperties, webFlags);
		}

		protected internal bool OpSetPropertiesOfRoom(Hashtable gameProperties, Hashtable expectedProperties, WebFlags webFlags)
		{
			if (state != ClientState.Joined || cloudRoom == null) return false;
			PhotonCloud.SetProperties(this, 0, gameProperties, expectedProperties);
			return true;
		}

		protected internal bool OpSetPropertiesOfActor(int actorNr, Hashtable actorProperties, Hashtable expectedProperties, WebFlags webFlags)
		{
			if (state != ClientState.Joined || cloudRoom == null) return false;
			PhotonCloud.SetProperties(this, actorNr, actorProperties, expectedProperties);
			return true;
		}

		// ---- what the cloud delivers ----

		internal void EnqueueEvent(PhotonCloud.CloudRoom r, EventData e)
		{
			Enqueue(r, delegate
			{
				if (CurrentRoom != null && CurrentRoom.Name == r.Name) ApplyRoomEvent(e);
				Deliver(e);
			});
		}

		void ApplyRoomEvent(EventData e)
		{
			int actor = e.Sender;
			switch (e.Code)
			{
				case EventCode.Join:
					if (actor != LocalPlayer.ID && CurrentRoom.GetPlayer(actor) == null)
						CurrentRoom.AddPlayer(CreatePlayer(null, actor, false, (Hashtable)e[ParameterCode.PlayerProperties]));
					break;
				case EventCode.Leave:
					CurrentRoom.RemovePlayer(actor);
					if (e[ParameterCode.MasterClientId] is int) CurrentRoom.SetMasterClient((int)e[ParameterCode.MasterClientId]);
					break;
				case EventCode.PropertiesChanged:
					int target = (int)e[ParameterCode.TargetActorNr];
					Hashtable props = (Hashtable)e[ParameterCode.Properties];
					if (target == 0) CurrentRoom.InternalCacheProperties(props);
					else { Player p = CurrentRoom.GetPlayer(target); if (p != null) p.InternalCacheProperties(props); }
					break;
			}
		}

		// ---- callbacks (IPhotonPeerListener); the client's own bookkeeping is done before these are called ----

		public virtual void DebugReturn(DebugLevel level, string message)
		{
			if (level <= loadBalancingPeer.DebugOut) UnityEngine.Debug.Log("[Photon " + level + "] " + message);
		}

		/// <summary>
		/// This is empty here, as are OnStatusChanged and OnEvent. In Photon these base methods
		/// update the client's state and room, so an override that skips the base call breaks the
		/// client there but not here.
		/// </summary>
		public virtual void OnOperationResponse(OperationResponse operationResponse) { }

		public virtual void OnStatusChanged(StatusCode statusCode) { }

		public virtual void OnEvent(EventData photonEvent) { }
	}
}
