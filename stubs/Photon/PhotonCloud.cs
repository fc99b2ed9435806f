// Stand-in for the Photon Cloud servers (master + game servers), kept in-process: rooms, actors, properties, event routing.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon.LoadBalancing;

namespace ExitGames.Client.Photon.LoadBalancing
{
	internal static class PhotonCloud
	{
		internal class CloudRoom
		{
			public string Name;
			public Hashtable Props = new Hashtable();
			public byte MaxPlayers;
			public bool IsOpen = true, IsVisible = true, Cleanup = true;
			public string[] LobbyProps = new string[0];
			public string[] ExpectedUsers;
			public TypedLobby Lobby;
			public SortedDictionary<int, Hashtable> Actors = new SortedDictionary<int, Hashtable>();
			public Dictionary<int, LoadBalancingClient> Peers = new Dictionary<int, LoadBalancingClient>();
			public int Next, Master;
			public List<EventData> Cache = new List<EventData>();
		}

		public static readonly List<CloudRoom> Rooms = new List<CloudRoom>();
		public static readonly List<LoadBalancingClient> Clients = new List<LoadBalancingClient>();
		static readonly Random random = new Random();
		static int serial;

		/// <summary>A new game in the same process (EngineLoop.Reset): no rooms and no clients are left from the last one.</summary>
		internal static void Clear() { Rooms.Clear(); Clients.Clear(); PhotonServiceRunner.Clear(); }
		public static void AddClient(LoadBalancingClient c) { if (!Clients.Contains(c)) Clients.Add(c); }
		public static void RemoveClient(LoadBalancingClient c) { Clients.Remove(c); }
		public static bool SameLobby(TypedLobby a, TypedLobby b) { return (a.Name ?? "") == (b.Name ?? "") && a.Type == b.Type; }

		static Hashtable GameProps(CloudRoom r, bool lobbyOnly)
		{
			Hashtable h = new Hashtable();
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)r.Props)
				if (!lobbyOnly || Array.IndexOf(r.LobbyProps, kv.Key) >= 0) h[kv.Key] = kv.Value;
			h[GamePropertyKey.MaxPlayers] = r.MaxPlayers;
			h[GamePropertyKey.IsOpen] = r.IsOpen;
			h[GamePropertyKey.IsVisible] = r.IsVisible;
			h[GamePropertyKey.PlayerCount] = (byte)r.Actors.Count;
			if (lobbyOnly) return h;
			h[GamePropertyKey.MasterClientId] = r.Master;
			h[GamePropertyKey.CleanupCacheOnLeave] = r.Cleanup;
			h[GamePropertyKey.PropsListedInLobby] = r.LobbyProps;
			if (r.ExpectedUsers != null) h[GamePropertyKey.ExpectedUsers] = r.ExpectedUsers;
			return h;
		}

		/// <summary>The lobby's room list (name → lobby properties); for one room only when given.</summary>
		public static Hashtable ListRooms(TypedLobby lobby, CloudRoom only)
		{
			Hashtable list = new Hashtable();
			if (only != null)
			{
				bool gone = !Rooms.Contains(only) || !only.IsVisible;
				list[only.Name] = gone ? new Hashtable { { GamePropertyKey.Removed, true } } : GameProps(only, true);
				return list;
			}
			foreach (CloudRoom r in Rooms) if (r.IsVisible && SameLobby(r.Lobby, lobby)) list[r.Name] = GameProps(r, true);
			return list;
		}

		/// <summary>
		/// Each change goes out at once as its own GameListUpdate. Photon's master server collects
		/// lobby changes and sends them at intervals.
		/// </summary>
		static void NotifyLobby(CloudRoom r)
		{
			foreach (LoadBalancingClient c in Clients.ToArray())
			{
				if (!c.ListensToLobby(r.Lobby)) continue;
				EventData e = new EventData { Code = EventCode.GameListUpdate };
				e[ParameterCode.GameList] = ListRooms(r.Lobby, r);
				LoadBalancingClient target = c;
				c.Enqueue(null, delegate { if (target.InLobby) target.ApplyRoomList(e, false); });
			}
		}

		static Hashtable Clean(Hashtable props)
		{
			Hashtable h = new Hashtable();
			if (props != null) foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)props) if (kv.Value != null) h[kv.Key] = Copy(kv.Value);
			return h;
		}

		/// <summary>What goes over the wire is a copy: tables and arrays are copied, other values are immutable or shared.</summary>
		static object Copy(object o)
		{
			Hashtable h = o as Hashtable;
			if (h != null) { Hashtable n = new Hashtable(); foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)h) n[kv.Key] = Copy(kv.Value); return n; }
			object[] oa = o as object[];
			if (oa != null) return oa.Select(Copy).ToArray();
			Array a = o as Array;
			// Any other object, including an instance of a mutable class, passes by reference and
			// is shared between clients. Photon serializes only its supported and registered types
			// and fails on others.
			return a != null ? a.Clone() : o;
		}

		static EventData CopyEvent(EventData e)
		{
			EventData n = new EventData { Code = e.Code };
			foreach (KeyValuePair<byte, object> kv in e.Parameters) n.Parameters[kv.Key] = Copy(kv.Value);
			return n;
		}

		static CloudRoom Find(string name) { return Rooms.Find(r => r.Name == name); }

		public static void TryJoin(LoadBalancingClient c, byte opCode, string name, RoomOptions options, TypedLobby lobby, string[] expectedUsers, bool create)
		{
			CloudRoom r = Find(name);
			if (r == null)
			{
				if (!create) { c.EnqueueResponse(opCode, ErrorCode.GameDoesNotExist, "Game does not exist"); return; }
				r = new CloudRoom
				{
					Name = name, Props = new Hashtable(), MaxPlayers = options.MaxPlayers, IsOpen = options.IsOpen, IsVisible = options.IsVisible,
					Cleanup = options.CleanupCacheOnLeave, LobbyProps = options.CustomRoomPropertiesForLobby ?? new string[0], ExpectedUsers = expectedUsers, Lobby = lobby
				};
				foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)Clean(options.CustomRoomProperties)) if (kv.Key is string) r.Props[kv.Key] = kv.Value;
				Rooms.Add(r);
			}
			else if (create) { c.EnqueueResponse(opCode, ErrorCode.GameIdAlreadyExists, "A game with the specified id already exist."); return; }
			else if (!r.IsOpen) { c.EnqueueResponse(opCode, ErrorCode.GameClosed, "Game closed"); return; }
			else if (r.MaxPlayers > 0 && r.Actors.Count >= r.MaxPlayers) { c.EnqueueResponse(opCode, ErrorCode.GameFull, "Game full"); return; }
			else if (r.Actors.Values.Any(a => c.UserId != null && (string)a[ActorProperties.UserId] == c.UserId)) { c.EnqueueResponse(opCode, ErrorCode.JoinFailedPeerAlreadyJoined, "Peer already joined"); return; }
			Join(c, r, opCode);
		}

		public static void JoinRandom(LoadBalancingClient c, Hashtable expected, byte maxPlayers, MatchmakingMode mode, TypedLobby lobby, string[] expectedUsers)
		{
			List<CloudRoom> fit = Rooms.Where(r => SameLobby(r.Lobby, lobby) && r.IsOpen && r.IsVisible && (r.MaxPlayers == 0 || r.Actors.Count < r.MaxPlayers)
				&& (maxPlayers == 0 || r.MaxPlayers == maxPlayers) && Matches(r, expected)).ToList();
			if (fit.Count == 0) { c.EnqueueResponse(OperationCode.JoinRandomGame, ErrorCode.NoRandomMatchFound, "No match found"); return; }
			CloudRoom pick = mode == MatchmakingMode.RandomMatching ? fit[random.Next(fit.Count)] : mode == MatchmakingMode.SerialMatching ? fit[serial++ % fit.Count] : fit[0];
			Join(c, pick, OperationCode.JoinRandomGame);
		}

		static bool Matches(CloudRoom r, Hashtable expected)
		{
			if (expected == null) return true;
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)expected)
			{
				// Any of the room's custom properties can be matched here. Photon's master server
				// knows, and so can match, only the properties listed for the lobby.
				if (kv.Key is byte && (byte)kv.Key == GamePropertyKey.MaxPlayers) { if (Convert.ToInt32(kv.Value) != r.MaxPlayers) return false; }
				else if (!Equals(r.Props[kv.Key], kv.Value)) return false;
			}
			return true;
		}

		static void Join(LoadBalancingClient c, CloudRoom r, byte opCode)
		{
			int nr = ++r.Next;
			Hashtable props = Clean(c.LocalPlayer.AllProperties);
			props[ActorProperties.UserId] = c.UserId;
			r.Actors[nr] = props;
			r.Peers[nr] = c;
			if (r.Master == 0 || !r.Actors.ContainsKey(r.Master)) r.Master = nr;
			c.cloudRoom = r;
			c.cloudActorNr = nr;
			c.State = ClientState.Joining;
			Dictionary<int, Hashtable> actors = r.Actors.ToDictionary(a => a.Key, a => (Hashtable)Copy(a.Value));
			RoomOptions view = new RoomOptions { MaxPlayers = r.MaxPlayers, IsOpen = r.IsOpen, IsVisible = r.IsVisible, CleanupCacheOnLeave = r.Cleanup, CustomRoomPropertiesForLobby = r.LobbyProps };
			c.EnqueueJoined(r, opCode, view, (Hashtable)Copy(GameProps(r, false)), actors, nr, r.Master);
			EventData e = new EventData { Code = EventCode.Join };
			e[ParameterCode.ActorNr] = nr;
			e[ParameterCode.PlayerProperties] = props;
			e[ParameterCode.ActorList] = r.Actors.Keys.ToArray();
			foreach (LoadBalancingClient p in r.Peers.Values) p.EnqueueEvent(r, CopyEvent(e));
			foreach (EventData cached in r.Cache) c.EnqueueEvent(r, CopyEvent(cached));
			NotifyLobby(r);
		}

		public static void Leave(LoadBalancingClient c)
		{
			CloudRoom r = c.cloudRoom;
			if (r == null) return;
			int nr = c.cloudActorNr;
			c.DropRoomMessages(r);
			c.cloudRoom = null;
			c.cloudActorNr = 0;
			r.Actors.Remove(nr);
			r.Peers.Remove(nr);
			if (r.Actors.Count == 0) { Rooms.Remove(r); NotifyLobby(r); return; }
			if (r.Cleanup) r.Cache.RemoveAll(x => x.Sender == nr);
			if (r.Master == nr) r.Master = r.Actors.Keys.First();
			EventData e = new EventData { Code = EventCode.Leave };
			e[ParameterCode.ActorNr] = nr;
			e[ParameterCode.ActorList] = r.Actors.Keys.ToArray();
			e[ParameterCode.MasterClientId] = r.Master;
			foreach (LoadBalancingClient p in r.Peers.Values) p.EnqueueEvent(r, CopyEvent(e));
			NotifyLobby(r);
		}

		public static void Raise(LoadBalancingClient c, byte code, object content, RaiseEventOptions opt)
		{
			CloudRoom r = c.cloudRoom;
			int sender = c.cloudActorNr;
			EventData e = new EventData { Code = code };
			e[ParameterCode.Data] = Copy(content);
			e[ParameterCode.ActorNr] = sender;
			switch (opt.CachingOption)
			{
				case EventCaching.AddToRoomCache: r.Cache.Add(e); break;
				case EventCaching.AddToRoomCacheGlobal: { EventData g = CopyEvent(e); g[ParameterCode.ActorNr] = 0; r.Cache.Add(g); break; }
				case EventCaching.RemoveFromRoomCache: r.Cache.RemoveAll(x => (code == 0 || x.Code == code) && x.Sender == sender); return;
				case EventCaching.RemoveFromRoomCacheForActorsLeft: r.Cache.RemoveAll(x => x.Sender != 0 && !r.Actors.ContainsKey(x.Sender)); return;
			}
			IEnumerable<int> targets;
			if (opt.TargetActors != null) targets = opt.TargetActors;
			else if (opt.Receivers == ReceiverGroup.All) targets = r.Peers.Keys;
			else if (opt.Receivers == ReceiverGroup.MasterClient) targets = new[] { r.Master };
			else targets = r.Peers.Keys.Where(k => k != sender);
			foreach (int t in targets.Distinct().ToArray())
			{
				LoadBalancingClient p;
				if (r.Peers.TryGetValue(t, out p)) p.EnqueueEvent(r, CopyEvent(e));
			}
		}

		/// <summary>Room (target 0) or actor properties; with expected values a check-and-swap, then everyone gets PropertiesChanged.</summary>
		public static void SetProperties(LoadBalancingClient c, int target, Hashtable props, Hashtable expected)
		{
			CloudRoom r = c.cloudRoom;
			Hashtable actor = null;
			if (target != 0 && !r.Actors.TryGetValue(target, out actor)) { c.EnqueueResponse(OperationCode.SetProperties, ErrorCode.InvalidOperation, "No actor " + target); return; }
			Hashtable current = target == 0 ? GameProps(r, false) : actor;
			bool cas = expected != null && expected.Count > 0;
			if (cas)
				foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)expected)
					if (!Equals(current[kv.Key], kv.Value)) { c.EnqueueResponse(OperationCode.SetProperties, ErrorCode.InvalidOperation, "CAS update failed: property not equal to expected value"); return; }
			bool listed = false;
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)props)
			{
				object v = Copy(kv.Value);
				if (target != 0) { if (v == null) actor.Remove(kv.Key); else actor[kv.Key] = v; continue; }
				if (kv.Key is byte)
				{
					listed = true;
					switch ((byte)kv.Key)
					{
						case GamePropertyKey.IsOpen: r.IsOpen = (bool)v; break;
						case GamePropertyKey.IsVisible: r.IsVisible = (bool)v; break;
						case GamePropertyKey.MaxPlayers: r.MaxPlayers = Convert.ToByte(v); break;
						case GamePropertyKey.PropsListedInLobby: r.LobbyProps = (string[])v ?? new string[0]; break;
						case GamePropertyKey.ExpectedUsers: r.ExpectedUsers = (string[])v; break;
					}
				}
				else
				{
					if (Array.IndexOf(r.LobbyProps, kv.Key) >= 0) listed = true;
					if (v == null) r.Props.Remove(kv.Key); else r.Props[kv.Key] = v;
				}
			}
			if (!cas && c.CurrentRoom != null)
			{
				if (target == 0) c.CurrentRoom.InternalCacheProperties((Hashtable)Copy(props));
				else { Player p = c.CurrentRoom.GetPlayer(target); if (p != null) p.InternalCacheProperties((Hashtable)Copy(props)); }
			}
			EventData e = new EventData { Code = EventCode.PropertiesChanged };
			e[ParameterCode.TargetActorNr] = target;
			e[ParameterCode.Properties] = props;
			e[ParameterCode.ActorNr] = c.cloudActorNr;
			foreach (KeyValuePair<int, LoadBalancingClient> p in r.Peers) if (cas || p.Value != c) p.Value.EnqueueEvent(r, CopyEvent(e));
			c.EnqueueResponse(OperationCode.SetProperties, ErrorCode.Ok, null);
			if (listed) NotifyLobby(r);
		}
	}

	/// <summary>Hidden object that calls Service() once a frame for every client with something to dispatch that the game did not service itself.</summary>
	internal class PhotonServiceRunner : UnityEngine.MonoBehaviour
	{
		static PhotonServiceRunner instance;
		static readonly List<LoadBalancingClient> waiting = new List<LoadBalancingClient>();

		internal static int Frame { get { return UnityEngine.Time.frameCount; } }
		internal static void Clear() { waiting.Clear(); instance = null; }

		internal static void Ensure(LoadBalancingClient c)
		{
			if (!waiting.Contains(c)) waiting.Add(c);
			if (instance != null) return;
			UnityEngine.GameObject go = new UnityEngine.GameObject("PhotonServiceRunner");
			UnityEngine.Object.DontDestroyOnLoad(go);
			instance = go.AddComponent<PhotonServiceRunner>();
		}

		void LateUpdate()
		{
			foreach (LoadBalancingClient c in waiting.ToArray())
			{
				if (c.lastServiceFrame != Frame) c.Service();
				if (c.incoming.Count == 0) waiting.Remove(c);
			}
		}
	}
}
