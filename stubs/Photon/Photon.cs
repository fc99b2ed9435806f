// Stand-in for Photon's client library (ExitGames.Client.Photon): Hashtable, event/response containers, status codes.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	/// <summary>Photon's Hashtable: a Dictionary that answers null for a missing key.</summary>
	public class Hashtable : Dictionary<object, object>
	{
		public new object this[object key]
		{
			get { object v; return key != null && TryGetValue(key, out v) ? v : null; }
			set { base[key] = value; }
		}

		public object Clone()
		{
			Hashtable h = new Hashtable();
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)this) h.Add(kv.Key, kv.Value);
			return h;
		}

		public override string ToString()
		{
			List<string> s = new List<string>();
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)this) s.Add("(" + (kv.Key == null ? "null" : kv.Key.GetType().Name) + ")" + kv.Key + "=" + kv.Value);
			return "{" + string.Join(", ", s.ToArray()) + "}";
		}
	}

	/// <summary>
	/// Only a few of Photon's status codes are defined here.
	/// </summary>
	public enum StatusCode
	{
		ExceptionOnConnect = 1023, Connect = 1024, Disconnect = 1025, Exception = 1026, TimeoutDisconnect = 1040, DisconnectByServer = 1041
	}

	/// <summary>
	/// Only ERROR and WARNING exist here. Photon's DebugLevel also has OFF, INFO and ALL.
	/// </summary>
	public enum DebugLevel : byte { ERROR = 1, WARNING = 2 }

	/// <summary>
	/// Only UDP exists here. Photon also offers TCP and WebSocket protocols.
	/// </summary>
	public enum ConnectionProtocol : byte { Udp = 0 }

	/// <summary>An event from the server: code plus parameters (ParameterCode keys).</summary>
	public class EventData
	{
		public byte Code;
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();

		public object this[byte key]
		{
			get { object v; return Parameters.TryGetValue(key, out v) ? v : null; }
			set { Parameters[key] = value; }
		}

		/// <summary>Actor number of the sender (ParameterCode.ActorNr), -1 if none.</summary>
		public int Sender { get { object v = this[254]; return v is int ? (int)v : -1; } }

		public override string ToString() { return "Event " + Code + " (" + Parameters.Count + " params)"; }
	}

	/// <summary>The server's answer to an operation.</summary>
	public class OperationResponse
	{
		public byte OperationCode;
		public short ReturnCode;
		public string DebugMessage;
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();

		public object this[byte key]
		{
			get { object v; return Parameters.TryGetValue(key, out v) ? v : null; }
			set { Parameters[key] = value; }
		}

		public override string ToString() { return "OperationResponse " + OperationCode + ": ReturnCode: " + ReturnCode + " (" + DebugMessage + ")"; }
	}

	public interface IPhotonPeerListener
	{
		void DebugReturn(DebugLevel level, string message);
		void OnOperationResponse(OperationResponse operationResponse);
		void OnStatusChanged(StatusCode statusCode);
		void OnEvent(EventData eventData);
	}
}
