// Stand-in for Photon LoadBalancing (ExitGames.Client.Photon.LoadBalancing): codes, states and option classes.

namespace ExitGames.Client.Photon.LoadBalancing
{
	public enum ClientState
	{
		Uninitialized, PeerCreated, Queued, Authenticated, JoinedLobby, DisconnectingFromMasterserver, ConnectingToGameserver,
		ConnectedToGameserver, Joining, Joined, Leaving, DisconnectingFromGameserver, ConnectingToMasterserver,
		QueuedComingFromGameserver, Disconnecting, Disconnected, ConnectedToMaster
	}

	public enum ServerConnection { MasterServer, GameServer }

	public enum DisconnectCause
	{
		None, DisconnectByServerUserLimit, ExceptionOnConnect, DisconnectByServer, DisconnectByServerLogic, TimeoutDisconnect,
		Exception, InvalidAuthentication, MaxCcuReached, InvalidRegion, OperationNotAllowedInCurrentState, CustomAuthenticationFailed,
		DisconnectByClientLogic
	}

	public enum ReceiverGroup : byte { Others = 0, All = 1, MasterClient = 2 }

	public enum EventCaching : byte
	{
		DoNotCache = 0, AddToRoomCache = 4, AddToRoomCacheGlobal = 5, RemoveFromRoomCache = 6, RemoveFromRoomCacheForActorsLeft = 7
	}

	/// <summary>
	/// Only the default lobby type exists here. Photon's LobbyType also has SqlLobby and
	/// AsyncRandomLobby, whose SQL filters this client cannot use.
	/// </summary>
	public enum LobbyType : byte { Default = 0 }

	public enum MatchmakingMode : byte { FillRoom = 0, SerialMatching = 1, RandomMatching = 2 }

	public static class OperationCode
	{
		public const byte Authenticate = 230, JoinLobby = 229, CreateGame = 227, JoinGame = 226, JoinRandomGame = 225,
			Leave = 254, SetProperties = 252;
	}

	public static class EventCode
	{
		public const byte GameList = 230, GameListUpdate = 229, Join = 255, Leave = 254, PropertiesChanged = 253;
	}

	public static class ParameterCode
	{
		public const byte UserId = 225, GameList = 222, RoomName = 255, ActorNr = 254, TargetActorNr = 253, ActorList = 252,
			Properties = 251, PlayerProperties = 249, GameProperties = 248, Data = 245, CustomEventContent = 245, MasterClientId = 203;
	}

	public static class ErrorCode
	{
		public const short Ok = 0, InvalidOperation = -2, GameIdAlreadyExists = 32766, GameFull = 32765, GameClosed = 32764,
			NoRandomMatchFound = 32760, GameDoesNotExist = 32758, JoinFailedPeerAlreadyJoined = 32750;
	}

	public static class GamePropertyKey
	{
		public const byte MaxPlayers = 255, IsVisible = 254, IsOpen = 253, PlayerCount = 252, Removed = 251, PropsListedInLobby = 250,
			CleanupCacheOnLeave = 249, MasterClientId = 248, ExpectedUsers = 247;
	}

	public static class ActorProperties
	{
		public const byte PlayerName = 255, IsInactive = 254, UserId = 253;
	}

	/// <summary>Web-hook forwarding flags of an operation (kept, nothing is forwarded in-process).</summary>
	public class WebFlags
	{
		public byte WebhookFlags;
		public WebFlags(byte webhookFlags) { WebhookFlags = webhookFlags; }
	}

	public class RaiseEventOptions
	{
		public static readonly RaiseEventOptions Default = new RaiseEventOptions();
		public EventCaching CachingOption;
		public int[] TargetActors;
		public ReceiverGroup Receivers;
	}

	/// <summary>
	/// Photon's RoomOptions also carries PlayerTtl and EmptyRoomTtl. Without them, a room here ends
	/// when its last actor leaves, and a leaving actor is never kept as inactive.
	/// </summary>
	public class RoomOptions
	{
		public bool IsVisible = true;
		public bool IsOpen = true;
		public byte MaxPlayers;
		public bool CleanupCacheOnLeave = true;
		public Hashtable CustomRoomProperties;
		public string[] CustomRoomPropertiesForLobby = new string[0];
	}

	public class TypedLobby
	{
		public static readonly TypedLobby Default = new TypedLobby();
		public string Name;
		public LobbyType Type;
		public TypedLobby() { Name = string.Empty; Type = LobbyType.Default; }
		public override string ToString() { return "lobby '" + Name + "'[" + Type + "]"; }
	}

	public class AuthenticationValues
	{
		public string UserId;
	}
}
