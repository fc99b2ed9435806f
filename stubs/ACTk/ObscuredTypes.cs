// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredInt and ObscuredString keep their value XOR-masked in memory.
using System;
using System.Globalization;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>An int kept masked with a per-value key; converts to and from int implicitly.</summary>
	[Serializable]
	public struct ObscuredInt : IEquatable<ObscuredInt>, IComparable<ObscuredInt>
	{
		static readonly Random keys = new Random();
		int hidden, key;

		public ObscuredInt(int value)
		{
			lock (keys) key = keys.Next(1, int.MaxValue);
			hidden = value ^ key;
		}

		/// <summary>
		/// Reading the value here only unmasks it, with no check. The Anti-Cheat Toolkit's
		/// ObscuredInt also keeps a second copy and, while ObscuredCheatingDetector runs, reports a
		/// stored value that was changed in memory.
		/// </summary>
		int Plain { get { return hidden ^ key; } }

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt value) { return value.Plain; }

		public static ObscuredInt operator -(ObscuredInt a) { return -a.Plain; }
		public static ObscuredInt operator +(ObscuredInt a, ObscuredInt b) { return a.Plain + b.Plain; }
		public static ObscuredInt operator -(ObscuredInt a, ObscuredInt b) { return a.Plain - b.Plain; }
		public static ObscuredInt operator *(ObscuredInt a, ObscuredInt b) { return a.Plain * b.Plain; }
		public static ObscuredInt operator /(ObscuredInt a, ObscuredInt b) { return a.Plain / b.Plain; }
		public static bool operator <(ObscuredInt a, ObscuredInt b) { return a.Plain < b.Plain; }
		public static bool operator >(ObscuredInt a, ObscuredInt b) { return a.Plain > b.Plain; }

		public bool Equals(ObscuredInt other) { return Plain == other.Plain; }
		public int CompareTo(ObscuredInt other) { return Plain.CompareTo(other.Plain); }
		public override bool Equals(object obj) { return obj is ObscuredInt o ? Plain == o.Plain : obj is int i && Plain == i; }
		public override int GetHashCode() { return Plain.GetHashCode(); }
		public override string ToString() { return Plain.ToString(CultureInfo.InvariantCulture); }
	}

	/// <summary>A string kept masked with a per-value key; converts to and from string implicitly (null stays null).</summary>
	[Serializable]
	public sealed class ObscuredString : IEquatable<ObscuredString>
	{
		static readonly Random keys = new Random();
		readonly char[] hidden;
		readonly char key;

		ObscuredString(string value)
		{
			lock (keys) key = (char)keys.Next(1, char.MaxValue);
			hidden = value.ToCharArray();
			for (int i = 0; i < hidden.Length; i++) hidden[i] ^= key;
		}

		/// <summary>
		/// Like the int, this only unmasks, while the toolkit's ObscuredString reports a changed
		/// value to ObscuredCheatingDetector.
		/// </summary>
		string Plain
		{
			get
			{
				var c = (char[])hidden.Clone();
				for (int i = 0; i < c.Length; i++) c[i] ^= key;
				return new string(c);
			}
		}

		public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString(value); }
		public static implicit operator string(ObscuredString value) { return value?.Plain; }

		public static bool operator ==(ObscuredString a, ObscuredString b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (a is null || b is null) return false;
			return a.Plain == b.Plain;
		}
		public static bool operator !=(ObscuredString a, ObscuredString b) { return !(a == b); }

		public bool Equals(ObscuredString other) { return this == other; }
		public override bool Equals(object obj) { return obj is ObscuredString o ? this == o : obj is string s && Plain == s; }
		public override int GetHashCode() { return Plain.GetHashCode(); }
		public override string ToString() { return Plain; }
	}
}
