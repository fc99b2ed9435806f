// Stand-in for Photon Bolt's transport library (UdpKit): addresses, end points, LAN sessions and the session map.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UdpKit
{
	public struct UdpIPv4Address : IEquatable<UdpIPv4Address>
	{
		public readonly uint Packed;

		public static readonly UdpIPv4Address Any = new UdpIPv4Address(0u);
		public static readonly UdpIPv4Address Localhost = new UdpIPv4Address(127, 0, 0, 1);
		public static readonly UdpIPv4Address Broadcast = new UdpIPv4Address(255, 255, 255, 255);

		public UdpIPv4Address(uint packed) { Packed = packed; }
		public UdpIPv4Address(byte a, byte b, byte c, byte d) { Packed = ((uint)a << 24) | ((uint)b << 16) | ((uint)c << 8) | d; }

		public static UdpIPv4Address Parse(string address)
		{
			string[] p = (address ?? "").Trim().Split('.');
			if (p.Length != 4) throw new FormatException("Not an IPv4 address: " + address);
			return new UdpIPv4Address(byte.Parse(p[0]), byte.Parse(p[1]), byte.Parse(p[2]), byte.Parse(p[3]));
		}

		public bool Equals(UdpIPv4Address other) { return Packed == other.Packed; }
		public override bool Equals(object obj) { return obj is UdpIPv4Address && Equals((UdpIPv4Address)obj); }
		public override int GetHashCode() { return (int)Packed; }
		public static bool operator ==(UdpIPv4Address a, UdpIPv4Address b) { return a.Packed == b.Packed; }
		public static bool operator !=(UdpIPv4Address a, UdpIPv4Address b) { return a.Packed != b.Packed; }
		public override string ToString() { return (Packed >> 24) + "." + ((Packed >> 16) & 255) + "." + ((Packed >> 8) & 255) + "." + (Packed & 255); }
	}

	public struct UdpEndPoint : IEquatable<UdpEndPoint>
	{
		public static readonly UdpEndPoint Any = new UdpEndPoint(UdpIPv4Address.Any, 0);
		public readonly UdpIPv4Address Address;
		public readonly ushort Port;

		public UdpEndPoint(UdpIPv4Address address, ushort port) { Address = address; Port = port; }

		/// <summary>"a.b.c.d:port" (the port may be left out); FormatException otherwise.</summary>
		public static UdpEndPoint Parse(string endpoint)
		{
			string s = (endpoint ?? "").Trim();
			int colon = s.IndexOf(':');
			if (colon < 0) return new UdpEndPoint(UdpIPv4Address.Parse(s), 0);
			return new UdpEndPoint(UdpIPv4Address.Parse(s.Substring(0, colon)), ushort.Parse(s.Substring(colon + 1)));
		}

		public bool Equals(UdpEndPoint other) { return Address == other.Address && Port == other.Port; }
		public override bool Equals(object obj) { return obj is UdpEndPoint && Equals((UdpEndPoint)obj); }
		public override int GetHashCode() { return (int)Address.Packed ^ (Port << 16); }
		public override string ToString() { return Address + ":" + Port; }
	}

	/// <summary>A server announced on the LAN.</summary>
	public class UdpSession
	{
		internal Guid Id = Guid.NewGuid();
		internal UdpEndPoint EndPoint;
		public string HostName { get; internal set; }
		public int ConnectionsMax { get; internal set; }
		public int ConnectionsCurrent { get; internal set; }
		public override string ToString() { return "[Session " + HostName + " " + EndPoint + " " + ConnectionsCurrent + "/" + ConnectionsMax + "]"; }
	}

	/// <summary>NAT probe result (only the type is used: no NAT probing on the in-process LAN).</summary>
	public class NatFeatures { }

	/// <summary>Read-only map, as UdpKit hands out the session list.</summary>
	public class Map<K, V> : IEnumerable<KeyValuePair<K, V>>
	{
		readonly Dictionary<K, V> items;
		public Map() { items = new Dictionary<K, V>(); }
		internal Map(Dictionary<K, V> items) { this.items = items; }
		public int Count { get { return items.Count; } }
		public IEnumerator<KeyValuePair<K, V>> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
	}
}
