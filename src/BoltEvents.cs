// The project's Bolt events, as Bolt generates them from the event definitions: each has Create(), Send() and its data property,
// and Bolt.GlobalEventListener gets an OnEvent overload for each.
using Bolt;
using BoltInternal;

/// <summary>
/// Sent to every peer, because the private constructor fixes the target to GlobalTargets.Everyone;
/// Create is the only way to make one.
/// </summary>
public class CarromServerToClients : Bolt.Event
{
	public string carromdata { get; set; }

	CarromServerToClients() : base(GlobalTargets.Everyone) { }

	public static CarromServerToClients Create() { return new CarromServerToClients(); }

	protected override void Dispatch(GlobalEventListenerBase listener)
	{
		// The as-cast gives null for a listener that only derives from GlobalEventListenerBase, so
		// such a listener is skipped instead of throwing.
		GlobalEventListener l = listener as GlobalEventListener;
		// Overload resolution picks OnEvent by the static type of this, so each event class
		// reaches only its own handler.
		if (l != null) l.OnEvent(this);
	}
}

/// <summary>
/// This is built like CarromServerToClients, with the same Everyone target, so in OnEvent only the
/// type tells the two directions apart.
/// </summary>
public class CarromClientsToServer : Bolt.Event
{
	public string carromdata { get; set; }

	CarromClientsToServer() : base(GlobalTargets.Everyone) { }

	public static CarromClientsToServer Create() { return new CarromClientsToServer(); }

	protected override void Dispatch(GlobalEventListenerBase listener)
	{
		GlobalEventListener l = listener as GlobalEventListener;
		if (l != null) l.OnEvent(this);
	}
}

/// <summary>
/// The profile-picture pair follows the same pattern, with its payload in pictureData.
/// </summary>
public class ServerToClientsProfilePicture : Bolt.Event
{
	public string pictureData { get; set; }

	ServerToClientsProfilePicture() : base(GlobalTargets.Everyone) { }

	public static ServerToClientsProfilePicture Create() { return new ServerToClientsProfilePicture(); }

	protected override void Dispatch(GlobalEventListenerBase listener)
	{
		GlobalEventListener l = listener as GlobalEventListener;
		if (l != null) l.OnEvent(this);
	}
}

public class ClientsToServerProfilePicture : Bolt.Event
{
	public string pictureData { get; set; }

	ClientsToServerProfilePicture() : base(GlobalTargets.Everyone) { }

	public static ClientsToServerProfilePicture Create() { return new ClientsToServerProfilePicture(); }

	protected override void Dispatch(GlobalEventListenerBase listener)
	{
		GlobalEventListener l = listener as GlobalEventListener;
		if (l != null) l.OnEvent(this);
	}
}

namespace Bolt
{
	/// <summary>
	/// Each OnEvent is an empty virtual, so a listener overrides only the events it handles and the
	/// rest do nothing.
	/// </summary>
	public class GlobalEventListener : GlobalEventListenerBase
	{
		public virtual void OnEvent(CarromServerToClients evnt) { }
		public virtual void OnEvent(CarromClientsToServer evnt) { }
		public virtual void OnEvent(ServerToClientsProfilePicture evnt) { }
		public virtual void OnEvent(ClientsToServerProfilePicture evnt) { }
	}
}
