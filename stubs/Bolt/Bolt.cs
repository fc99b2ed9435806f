// Stand-in for Photon Bolt (Bolt, BoltInternal, BoltNetwork, BoltLauncher): LAN play between in-process peers, events routed to their listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Bolt;
using BoltInternal;
using UdpKit;
using UnityEngine;

/// <summary>Marks a listener that Bolt adds by itself (to a hidden object) when it starts and removes at shutdown.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class BoltGlobalBehaviourAttribute : Attribute
{
	public BoltGlobalBehaviourAttribute() { }
}

public class BoltEntity : MonoBehaviour { }

/// <summary>A connection to another peer.</summary>
public class BoltConnection
{
	internal readonly BoltPeer Owner, Remote;
	public UdpEndPoint RemoteEndPoint { get; private set; }
	internal BoltConnection(BoltPeer owner, BoltPeer remote, UdpEndPoint remoteEndPoint) { Owner = owner; Remote = remote; RemoteEndPoint = remoteEndPoint; }
	public override string ToString() { return "[Connection " + RemoteEndPoint + "]"; }
}

public static class BoltLauncher
{
	/// <summary>Starts this peer as the server bound to the end point: BoltStartBegin, then BoltStartDone with BoltNetwork.isServer.</summary>
	public static void StartServer(UdpEndPoint endpoint) { BoltPeer.Current.Start(true, endpoint); }

	/// <summary>Starts this peer as a client: BoltStartBegin, then BoltStartDone with BoltNetwork.isClient.</summary>
	public static void StartClient() { BoltPeer.Current.Start(false, UdpEndPoint.Any); }

	/// <summary>Stops at once: the other side of every connection gets Disconnected, the session leaves the LAN.</summary>
	public static void Shutdown() { BoltPeer.Current.Shutdown(); }
}

public static class BoltNetwork
{
	public static bool isServer { get { return BoltPeer.Current.mode == BoltPeer.Mode.Server; } }
	public static bool isClient { get { return BoltPeer.Current.mode == BoltPeer.Mode.Client; } }
	public static bool server { get { return isServer; } }
	public static bool isConnected { get { return BoltPeer.Current.connections.Count > 0; } }

	/// <summary>The servers announced on the LAN (this peer must be running with LAN broadcast enabled).</summary>
	public static Map<Guid, UdpSession> SessionList { get { return BoltPeer.Current.Sessions(); } }

	public static void EnableLanBroadcast() { BoltPeer.Current.SetLan(true); }
	public static void DisableLanBroadcast() { BoltPeer.Current.SetLan(false); }
	public static void SetCanReceiveEntities(bool canReceiveEntities) { BoltPeer.Current.canReceiveEntities = canReceiveEntities; }

	/// <summary>Names this server's session (UdpSession.HostName).</summary>
	public static void SetServerInfo(string servername, IProtocolToken token)
	{
		BoltPeer p = BoltPeer.Current;
		if (p.session == null) { Debug.LogError("BoltNetwork.SetServerInfo: only a started server has a session"); return; }
		p.session.HostName = servername;
	}

	/// <summary>Connects this client to the server at the end point: Connected on both sides; a warning only if no server is there.</summary>
	public static void Connect(UdpEndPoint endpoint) { BoltPeer.Current.Connect(endpoint); }
}

namespace Bolt
{
	public interface IProtocolToken { }

	public enum GlobalTargets { Everyone, Others, OnlyServer, AllClients, OnlySelf }

	/// <summary>Base of the events that Bolt generates from the project's definitions.</summary>
	public abstract class Event
	{
		internal readonly GlobalTargets targets;
		protected Event(GlobalTargets targets) { this.targets = targets; }

		/// <summary>The connection it came through; null when raised on this peer.</summary>
		public BoltConnection RaisedBy { get; internal set; }

		/// <summary>Sends it to its targets; each receiving peer's listeners get it in OnEvent on a later frame.</summary>
		public void Send() { BoltPeer.Current.Raise(this); }

		/// <summary>Calls the listener's OnEvent overload for this event type (generated code).</summary>
		protected abstract void Dispatch(GlobalEventListenerBase listener);

		internal void DispatchTo(GlobalEventListenerBase listener) { Dispatch(listener); }

		internal Event Copy(BoltConnection raisedBy) { Event e = (Event)MemberwiseClone(); e.RaisedBy = raisedBy; return e; }
	}
}

namespace BoltInternal
{
	/// <summary>The callbacks Bolt gives its listeners (the generated Bolt.GlobalEventListener adds OnEvent for each event).</summary>
	public abstract class GlobalEventListenerBase : MonoBehaviour
	{
		public virtual void BoltStartBegin() { }
		public virtual void BoltStartDone() { }
		public virtual void Connected(BoltConnection connection) { }
		public virtual void Disconnected(BoltConnection connection) { }
		public virtual void SessionListUpdated(Map<Guid, UdpSession> sessionList) { }
		public virtual void SessionConnectFailed(UdpSession session, IProtocolToken token) { }
		public virtual void SceneLoadLocalDone(string map) { }
		public virtual void SceneLoadRemoteDone(BoltConnection connection) { }
		public virtual void EntityAttached(BoltEntity entity) { }
		public virtual void EntityDetached(BoltEntity entity) { }
		public virtual void EntityFrozen(BoltEntity entity) { }
		public virtual void EntityReceived(BoltEntity entity) { }
		public virtual void EntityThawed(BoltEntity entity) { }
		public virtual void ControlOfEntityGained(BoltEntity entity) { }
		public virtual void ControlOfEntityLost(BoltEntity entity) { }
		public virtual void ZeusConnected(UdpEndPoint endpoint) { }
		public virtual void ZeusConnectFailed(UdpEndPoint endpoint) { }
		public virtual void ZeusDisconnected(UdpEndPoint endpoint) { }
		public virtual void ZeusNatProbeResult(NatFeatures features) { }
	}

	/// <summary>
	/// One device on the in-process LAN. The game's own device is BoltPeer.Local, whose listeners are the live
	/// GlobalEventListenerBase components (those not given to another peer). Another device (for example a test's
	/// opponent) is a new BoltPeer with its own listeners; code run inside peer.Run(...) acts as that device
	/// (BoltLauncher / BoltNetwork / Event.Send use BoltPeer.Current).
	/// </summary>
	public sealed class BoltPeer
	{
		internal enum Mode { None, Starting, Server, Client }

		static BoltPeer local, current;
		static readonly List<BoltPeer> others = new List<BoltPeer>();
		static readonly List<BoltPeer> running = new List<BoltPeer>();
		static ushort nextPort = 50000;
		const int ConnectionsMax = 4;

		readonly IList<GlobalEventListenerBase> own;
		internal Mode mode;
		internal bool lan, canReceiveEntities;
		internal UdpEndPoint endPoint;
		internal UdpSession session;
		internal readonly List<BoltConnection> connections = new List<BoltConnection>();
		GameObject globalBehaviours;
		int generation;

		public static BoltPeer Local { get { return local ?? (local = new BoltPeer()); } }
		public static BoltPeer Current { get { return current ?? Local; } }

		BoltPeer() { }

		public BoltPeer(IList<GlobalEventListenerBase> listeners)
		{
			own = listeners ?? new List<GlobalEventListenerBase>();
			others.Add(this);
		}

		public void Run(Action action)
		{
			BoltPeer previous = current;
			current = this;
			try { action(); }
			finally { current = previous; }
		}

		IEnumerable<GlobalEventListenerBase> Listeners()
		{
			if (own != null) return own.Where(l => l != null && l.isActiveAndEnabled).ToArray();
			return UnityEngine.Object.FindObjectsOfType<GlobalEventListenerBase>().Where(l => l.isActiveAndEnabled && !others.Any(o => o.own.Contains(l))).ToArray();
		}

		/// <summary>Calls every listener of this peer, as this peer; an exception is logged, as the engine does.</summary>
		void Call(Action<GlobalEventListenerBase> callback)
		{
			Run(delegate
			{
				foreach (GlobalEventListenerBase l in Listeners())
				{
					try { callback(l); }
					catch (Exception e) { Debug.LogException(e); }
				}
			});
		}

		/// <summary>Runs the callback on a later frame, unless this peer shuts down (or restarts) first.</summary>
		void Later(float seconds, Action<GlobalEventListenerBase> callback)
		{
			int g = generation;
			BoltRunner.Schedule(seconds, delegate { if (g == generation) Call(callback); });
		}

		internal void Start(bool asServer, UdpEndPoint bind)
		{
			if (mode != Mode.None) { Debug.LogError("Bolt is already running"); return; }
			if (asServer && running.Any(p => p.mode == Mode.Server && p.endPoint.Port == bind.Port && (p.endPoint.Address == bind.Address || p.endPoint.Address == UdpIPv4Address.Any || bind.Address == UdpIPv4Address.Any)))
			{
				Debug.LogError("Bolt could not bind " + bind + ": the address is in use");
				return;
			}
			generation++;
			mode = Mode.Starting;
			endPoint = asServer ? bind : new UdpEndPoint(UdpIPv4Address.Localhost, nextPort++);
			running.Add(this);
			if (own == null) AddGlobalBehaviours();
			Later(0f, l => l.BoltStartBegin());
			int g = generation;
			BoltRunner.Schedule(0.1f, delegate
			{
				if (g != generation) return;
				mode = asServer ? Mode.Server : Mode.Client;
				if (asServer) session = new UdpSession { EndPoint = endPoint, ConnectionsMax = ConnectionsMax };
				Call(l => l.BoltStartDone());
			});
		}

		void AddGlobalBehaviours()
		{
			globalBehaviours = new GameObject("BoltGlobalBehaviours");
			UnityEngine.Object.DontDestroyOnLoad(globalBehaviours);
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				foreach (Type t in types)
					if (!t.IsAbstract && typeof(MonoBehaviour).IsAssignableFrom(t) && t.IsDefined(typeof(BoltGlobalBehaviourAttribute), false))
						globalBehaviours.AddComponent(t);
			}
		}

		internal void Shutdown()
		{
			if (mode == Mode.None) return;
			generation++;
			foreach (BoltConnection c in connections.ToArray()) Drop(c);
			mode = Mode.None;
			lan = false;
			session = null;
			running.Remove(this);
			if (globalBehaviours != null) UnityEngine.Object.Destroy(globalBehaviours);
			globalBehaviours = null;
		}

		void Drop(BoltConnection c)
		{
			connections.Remove(c);
			BoltPeer r = c.Remote;
			BoltConnection back = r.connections.FirstOrDefault(x => x.Remote == this);
			if (back == null) return;
			r.connections.Remove(back);
			if (r.session != null) r.session.ConnectionsCurrent = r.connections.Count;
			r.Later(0.05f, l => l.Disconnected(back));
		}

		internal void SetLan(bool on)
		{
			lan = on;
			if (on) BoltRunner.Ensure();
		}

		internal Map<Guid, UdpSession> Sessions()
		{
			Dictionary<Guid, UdpSession> d = new Dictionary<Guid, UdpSession>();
			if (lan && mode != Mode.None)
				foreach (BoltPeer p in running)
					if (p != this && p.mode == Mode.Server && p.lan && p.session != null) d[p.session.Id] = p.session;
			return new Map<Guid, UdpSession>(d);
		}

		/// <summary>Called by the runner once a second: a running client with LAN broadcast hears the servers' announcements.</summary>
		internal static void Announce()
		{
			foreach (BoltPeer p in running.ToArray())
				if (p.mode == Mode.Client && p.lan)
				{
					Map<Guid, UdpSession> list = p.Sessions();
					p.Call(l => l.SessionListUpdated(list));
				}
		}

		internal void Connect(UdpEndPoint target)
		{
			if (mode != Mode.Client) { Debug.LogError("BoltNetwork.Connect: only a running client can connect"); return; }
			BoltPeer server = running.FirstOrDefault(p => p.mode == Mode.Server && p.endPoint.Port == target.Port && (p.endPoint.Address == target.Address || p.endPoint.Address == UdpIPv4Address.Any));
			if (server == null || server.connections.Count >= ConnectionsMax || connections.Any(c => c.Remote == server))
			{
				Debug.LogWarning("Bolt: no server accepts a connection at " + target);
				return;
			}
			BoltConnection mine = new BoltConnection(this, server, target);
			BoltConnection theirs = new BoltConnection(server, this, endPoint);
			connections.Add(mine);
			server.connections.Add(theirs);
			server.session.ConnectionsCurrent = server.connections.Count;
			server.Later(0.1f, l => l.Connected(theirs));
			Later(0.1f, l => l.Connected(mine));
		}

		/// <summary>Routes an event: Everyone / OnlySelf include this peer; a client's events go through the server to the other clients.</summary>
		internal void Raise(Bolt.Event e)
		{
			if (mode != Mode.Server && mode != Mode.Client) { Debug.LogError("Bolt is not running: event " + e.GetType().Name + " not sent"); return; }
			bool self = e.targets == GlobalTargets.Everyone || e.targets == GlobalTargets.OnlySelf || (e.targets == GlobalTargets.OnlyServer && mode == Mode.Server) || (e.targets == GlobalTargets.AllClients && mode == Mode.Client);
			if (self) Deliver(this, e.Copy(null));
			if (e.targets == GlobalTargets.OnlySelf) return;
			foreach (BoltConnection c in connections.ToArray())
			{
				BoltPeer r = c.Remote;
				BoltConnection back = r.connections.FirstOrDefault(x => x.Remote == this);
				if (mode == Mode.Server)
				{
					if (e.targets != GlobalTargets.OnlyServer) Deliver(r, e.Copy(back));
					continue;
				}
				if (e.targets != GlobalTargets.AllClients) Deliver(r, e.Copy(back));
				if (e.targets == GlobalTargets.OnlyServer) continue;
				foreach (BoltConnection relay in r.connections.ToArray())
					if (relay.Remote != this) Deliver(relay.Remote, e.Copy(relay.Remote.connections.FirstOrDefault(x => x.Remote == r)));
			}
		}

		static void Deliver(BoltPeer to, Bolt.Event e)
		{
			to.Later(0f, l => e.DispatchTo(l));
		}
	}

	/// <summary>Hidden object that runs Bolt's scheduled callbacks on their frame and the LAN announcements once a second.</summary>
	internal class BoltRunner : MonoBehaviour
	{
		static BoltRunner instance;
		static readonly List<KeyValuePair<float, Action>> due = new List<KeyValuePair<float, Action>>();
		float nextAnnounce;

		internal static void Ensure()
		{
			if (instance != null) return;
			GameObject go = new GameObject("BoltRunner");
			UnityEngine.Object.DontDestroyOnLoad(go);
			instance = go.AddComponent<BoltRunner>();
		}

		internal static void Schedule(float seconds, Action action)
		{
			Ensure();
			due.Add(new KeyValuePair<float, Action>(Time.unscaledTime + seconds, action));
		}

		void Update()
		{
			float now = Time.unscaledTime;
			KeyValuePair<float, Action>[] ready = due.Where(x => x.Key <= now).ToArray();
			due.RemoveAll(x => x.Key <= now);
			foreach (KeyValuePair<float, Action> a in ready) a.Value();
			if (now >= nextAnnounce)
			{
				nextAnnounce = now + 1f;
				BoltPeer.Announce();
			}
		}
	}
}
