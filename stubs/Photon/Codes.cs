// Stand-in for Photon LoadBalancing (ExitGames.Client.Photon.LoadBalancing): codes, states and option classes.
using System;
using ExitGames.Client.Photon;

namespace ExitGames.Client.Photon.LoadBalancing
{
	public enum ClientState
	{
		Uninitialized, PeerCreated, Queued, Authenticated, JoinedLobby, DisconnectingFromMasterserver, ConnectingToGameserver,
		ConnectedToGameserver, Joining, Joined, Leaving, DisconnectingFromGameserver, ConnectingToMasterserver,
		QueuedComingFromGameserver, Disconnecting, Disconnected, ConnectedToMaster, ConnectingToNameServer, ConnectedToNameServer,
		DisconnectingFromNameServer, Authenticating
	}

	public enum ServerConnection { MasterServer, GameServer, NameServer }

	public enum DisconnectCause
	{
		None, DisconnectByServerUserLimit, ExceptionOnConnect, DisconnectByServer, DisconnectByServerLogic, TimeoutDisconnect,
		Exception, InvalidAuthentication, MaxCcuReached, InvalidRegion, OperationNotAllowedInCurrentState, CustomAuthenticationFailed,
		DisconnectByClientLogic
	}

	public enum ReceiverGroup : byte { Others = 0, All = 1, MasterClient = 2 }

	public enum EventCaching : byte
	{
		DoNotCache = 0, MergeCache = 1, ReplaceCache = 2, RemoveCache = 3, AddToRoomCache = 4, AddToRoomCacheGlobal = 5,
		RemoveFromRoomCache = 6, RemoveFromRoomCacheForActorsLeft = 7
	}

	public enum LobbyType : byte { Default = 0, SqlLobby = 2, AsyncRandomLobby = 3 }

	public enum MatchmakingMode : byte { FillRoom = 0, SerialMatching = 1, RandomMatching = 2 }

	public static class OperationCode
	{
		public const byte Authenticate = 230, JoinLobby = 229, LeaveLobby = 228, CreateGame = 227, JoinGame = 226, JoinRandomGame = 225,
			Leave = 254, RaiseEvent = 253, SetProperties = 252, GetProperties = 251, ChangeGroups = 248, FindFriends = 222,
			GetLobbyStats = 221, GetRegions = 220, WebRpc = 219;
	}

	public static class EventCode
	{
		public const byte GameList = 230, GameListUpdate = 229, QueueState = 228, Match = 227, AppStats = 226, LobbyStats = 224,
			Join = 255, Leave = 254, PropertiesChanged = 253, SetProperties = 253, ErrorInfo = 251, CacheSliceChanged = 250;
	}

	public static class ParameterCode
	{
		public const byte Address = 230, PeerCount = 229, GameCount = 228, MasterPeerCount = 227, UserId = 225, ApplicationId = 224,
			GameList = 222, Secret = 221, AppVersion = 220, RoomName = 255, ActorNr = 254, TargetActorNr = 253, ActorList = 252,
			Properties = 251, Broadcast = 250, PlayerProperties = 249, GameProperties = 248, Cache = 247, ReceiverGroup = 246,
			Data = 245, CustomEventContent = 245, Code = 244, CleanupCacheOnLeave = 241, Group = 240, ExpectedValues = 231,
			MasterClientId = 203, NickName = 202, LobbyName = 213, LobbyType = 212, Region = 210, JoinMode = 215,
			FindFriendsRequestList = 1, FindFriendsResponseOnlineList = 1, FindFriendsResponseRoomIdList = 2;
	}

	public static class ErrorCode
	{
		public const short Ok = 0, OperationNotAllowedInCurrentState = -3, InvalidOperationCode = -2, InvalidOperation = -2,
			InternalServerError = -1, InvalidAuthentication = 32767, GameIdAlreadyExists = 32766, GameFull = 32765, GameClosed = 32764,
			ServerFull = 32762, UserBlocked = 32761, NoRandomMatchFound = 32760, GameDoesNotExist = 32758, MaxCcuReached = 32757,
			InvalidRegion = 32756, CustomAuthenticationFailed = 32755, JoinFailedPeerAlreadyJoined = 32750;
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
		public static readonly WebFlags Default = new WebFlags(0);
		public byte WebhookFlags;
		public WebFlags(byte webhookFlags) { WebhookFlags = webhookFlags; }
		public bool HttpForward { get { return (WebhookFlags & 1) != 0; } set { WebhookFlags = (byte)(value ? WebhookFlags | 1 : WebhookFlags & ~1); } }
		public bool SendAuthCookie { get { return (WebhookFlags & 2) != 0; } set { WebhookFlags = (byte)(value ? WebhookFlags | 2 : WebhookFlags & ~2); } }
		public bool SendSync { get { return (WebhookFlags & 4) != 0; } set { WebhookFlags = (byte)(value ? WebhookFlags | 4 : WebhookFlags & ~4); } }
		public bool SendState { get { return (WebhookFlags & 8) != 0; } set { WebhookFlags = (byte)(value ? WebhookFlags | 8 : WebhookFlags & ~8); } }
	}

	public class RaiseEventOptions
	{
		public static readonly RaiseEventOptions Default = new RaiseEventOptions();
		public EventCaching CachingOption;
		public byte InterestGroup;
		public int[] TargetActors;
		public ReceiverGroup Receivers;
		public byte SequenceChannel;
		public bool ForwardToWebhook;
		public bool Encrypt;
		public WebFlags Flags = WebFlags.Default;
	}

	public class RoomOptions
	{
		public bool IsVisible = true;
		public bool IsOpen = true;
		public byte MaxPlayers;
		public int PlayerTtl;
		public int EmptyRoomTtl;
		public bool CleanupCacheOnLeave = true;
		public Hashtable CustomRoomProperties;
		public string[] CustomRoomPropertiesForLobby = new string[0];
		public string[] Plugins;
		public bool SuppressRoomEvents;
		public bool PublishUserId;
	}

	public class TypedLobby
	{
		public static readonly TypedLobby Default = new TypedLobby();
		public string Name;
		public LobbyType Type;
		public TypedLobby() { Name = string.Empty; Type = LobbyType.Default; }
		public TypedLobby(string name, LobbyType type) { Name = name; Type = type; }
		public bool IsDefault { get { return Type == LobbyType.Default && string.IsNullOrEmpty(Name); } }
		public override string ToString() { return "lobby '" + Name + "'[" + Type + "]"; }
	}

	public class AuthenticationValues
	{
		public string UserId;
		public string AuthGetParameters = "";
		public object AuthPostData;
		public string Token;
		public AuthenticationValues() { }
		public AuthenticationValues(string userId) { UserId = userId; }
		public virtual void AddAuthParameter(string key, string value)
		{
			AuthGetParameters += (string.IsNullOrEmpty(AuthGetParameters) ? "" : "&") + Uri.EscapeDataString(key) + "=" + Uri.EscapeDataString(value);
		}
	}
}
