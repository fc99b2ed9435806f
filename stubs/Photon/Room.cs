// Stand-in for Photon LoadBalancing (ExitGames.Client.Photon.LoadBalancing): RoomInfo, Room and Player as a client sees them.
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon.LoadBalancing
{
	/// <summary>A room as listed in the lobby.</summary>
	public class RoomInfo
	{
		public bool RemovedFromList;
		protected Hashtable customProperties = new Hashtable();
		protected byte maxPlayers;
		protected bool isOpen = true;
		protected bool isVisible = true;
		protected string name;
		protected int masterClientId;

		public RoomInfo(string roomName, Hashtable roomProperties)
		{
			name = roomName;
			InternalCacheProperties(roomProperties);
		}

		public Hashtable CustomProperties { get { return customProperties; } }
		public string Name { get { return name; } }
		public int PlayerCount { get; protected set; }
		public bool IsLocalClientInside { get; set; }

		/// <summary>Merges changed properties in: byte keys are the well-known ones (GamePropertyKey), string keys custom; a null value removes.</summary>
		public virtual void InternalCacheProperties(Hashtable propertiesToCache)
		{
			if (propertiesToCache == null) return;
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)propertiesToCache)
			{
				if (kv.Key is byte)
				{
					switch ((byte)kv.Key)
					{
						// A true Removed flag does not stop this loop, so the other keys in the
						// same table are still applied. Photon's own RoomInfo returns as soon as
						// it reads a Removed flag of true.
						case GamePropertyKey.Removed: RemovedFromList = kv.Value is bool && (bool)kv.Value; break;
						case GamePropertyKey.MaxPlayers: maxPlayers = Convert.ToByte(kv.Value); break;
						case GamePropertyKey.IsOpen: isOpen = (bool)kv.Value; break;
						case GamePropertyKey.IsVisible: isVisible = (bool)kv.Value; break;
						case GamePropertyKey.PlayerCount: PlayerCount = Convert.ToInt32(kv.Value); break;
						case GamePropertyKey.MasterClientId: masterClientId = (int)kv.Value; break;
					}
				}
				else if (kv.Key is string)
				{
					if (kv.Value == null) customProperties.Remove(kv.Key);
					else customProperties[kv.Key] = kv.Value;
				}
			}
		}

		public override bool Equals(object other) { RoomInfo r = other as RoomInfo; return r != null && Name == r.name; }
		public override int GetHashCode() { return name == null ? 0 : name.GetHashCode(); }
		public override string ToString() { return string.Format("Room: '{0}' {1},{2} {4}/{3} players.", name, isVisible ? "visible" : "hidden", isOpen ? "open" : "closed", maxPlayers, PlayerCount); }
	}

	/// <summary>The room this client is in, with its players.</summary>
	public class Room : RoomInfo
	{
		public LoadBalancingClient LoadBalancingClient { get; set; }
		public Dictionary<int, Player> Players { get; private set; }

		public Room(string roomName, RoomOptions options) : base(roomName, options != null ? options.CustomRoomProperties : null)
		{
			Players = new Dictionary<int, Player>();
			if (options != null)
			{
				isVisible = options.IsVisible;
				isOpen = options.IsOpen;
				maxPlayers = options.MaxPlayers;
			}
		}

		public new int PlayerCount { get { return Players.Count; } }
		public int MasterClientId { get { return masterClientId; } }

		public bool IsVisible
		{
			get { return isVisible; }
			set { if (value != isVisible) SetWellKnown(GamePropertyKey.IsVisible, value); isVisible = value; }
		}

		void SetWellKnown(byte key, object value)
		{
			if (InRoom) LoadBalancingClient.OpSetPropertiesOfRoom(new Hashtable { { key, value } }, null, null);
		}

		bool InRoom { get { return LoadBalancingClient != null && LoadBalancingClient.CurrentRoom == this && LoadBalancingClient.State == ClientState.Joined; } }

		/// <summary>Sets custom room properties: locally at once (without expected values) and for the other players through the server.</summary>
		public virtual bool SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedProperties = null, WebFlags webFlags = null)
		{
			if (propertiesToSet == null) return false;
			Hashtable custom = new Hashtable();
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)propertiesToSet) if (kv.Key is string) custom[kv.Key] = kv.Value;
			if (!InRoom)
			{
				InternalCacheProperties(custom);
				return true;
			}
			return LoadBalancingClient.OpSetPropertiesOfRoom(custom, expectedProperties, webFlags);
		}

		public virtual void AddPlayer(Player player)
		{
			Players[player.ID] = player;
			player.RoomReference = this;
		}

		public virtual void RemovePlayer(int id)
		{
			Player p;
			if (Players.TryGetValue(id, out p)) { Players.Remove(id); p.RoomReference = null; }
		}

		public virtual Player GetPlayer(int id)
		{
			Player p;
			return Players.TryGetValue(id, out p) ? p : null;
		}

		internal void SetMasterClient(int id) { masterClientId = id; }

		public override string ToString() { return string.Format("Room: '{0}' {1},{2} {4}/{3} players.", name, isVisible ? "visible" : "hidden", isOpen ? "open" : "closed", maxPlayers, PlayerCount); }
	}

	/// <summary>A player (actor) in a room; the local client's player exists outside rooms too (ID -1).</summary>
	public class Player
	{
		protected internal Room RoomReference { get; set; }
		public int ID { get; protected internal set; }
		public readonly bool IsLocal;
		public bool IsInactive { get; set; }
		public Hashtable CustomProperties { get; private set; }
		public string UserId { get; internal set; }
		string nickName;

		public Player(string nickName, int actorID, bool isLocal, Hashtable actorProperties = null)
		{
			this.nickName = nickName ?? string.Empty;
			ID = actorID;
			IsLocal = isLocal;
			CustomProperties = new Hashtable();
			InternalCacheProperties(actorProperties);
		}

		public string NickName
		{
			get { return nickName; }
			set
			{
				if (string.Equals(value, nickName)) return;
				nickName = value;
				if (IsLocal && RoomReference != null && RoomReference.LoadBalancingClient != null && RoomReference.LoadBalancingClient.State == ClientState.Joined)
					RoomReference.LoadBalancingClient.OpSetPropertiesOfActor(ID, new Hashtable { { ActorProperties.PlayerName, value } }, null, null);
			}
		}

		/// <summary>Custom properties plus the name (key ActorProperties.PlayerName).</summary>
		public Hashtable AllProperties
		{
			get
			{
				Hashtable h = (Hashtable)CustomProperties.Clone();
				h[ActorProperties.PlayerName] = nickName;
				if (UserId != null) h[ActorProperties.UserId] = UserId;
				return h;
			}
		}

		public virtual void InternalCacheProperties(Hashtable properties)
		{
			if (properties == null) return;
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)properties)
			{
				if (kv.Key is byte)
				{
					if ((byte)kv.Key == ActorProperties.PlayerName) nickName = (string)kv.Value ?? string.Empty;
					else if ((byte)kv.Key == ActorProperties.UserId) UserId = (string)kv.Value;
					else if ((byte)kv.Key == ActorProperties.IsInactive) IsInactive = kv.Value is bool && (bool)kv.Value;
				}
				else if (kv.Key is string)
				{
					if (kv.Value == null) CustomProperties.Remove(kv.Key);
					else CustomProperties[kv.Key] = kv.Value;
				}
			}
		}

		/// <summary>Sets custom player properties: locally at once, for the others through the server when in a room.</summary>
		public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, WebFlags webFlags = null)
		{
			if (propertiesToSet == null) return;
			Hashtable custom = new Hashtable();
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)propertiesToSet) if (kv.Key is string) custom[kv.Key] = kv.Value;
			LoadBalancingClient c = RoomReference != null ? RoomReference.LoadBalancingClient : null;
			if (c == null || c.State != ClientState.Joined || c.CurrentRoom != RoomReference) { InternalCacheProperties(custom); return; }
			c.OpSetPropertiesOfActor(ID, custom, expectedValues, webFlags);
		}

		public override string ToString() { return "#" + ID.ToString("00") + " '" + nickName + "'"; }
		public override bool Equals(object p) { Player o = p as Player; return o != null && o.ID == ID; }
		public override int GetHashCode() { return ID; }
	}
}
