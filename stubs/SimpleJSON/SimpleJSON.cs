// Stand-in for the SimpleJSON library (namespace SimpleJSON): a small working JSON reader and writer (JSON.Parse, JSONNode, JSONArray, JSONClass).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public enum JSONNodeType { None, Null, String, Number, Bool, Array, Object }

	/// <summary>A JSON value. A key or index that is not there gives a "missing" node that
	/// compares equal to null, reads as the empty string and 0, and has no children.</summary>
	public abstract class JSONNode : IEnumerable<JSONNode>
	{
		/// <summary>
		/// One shared node stands for every missing key or index, and its indexer setters do
		/// nothing. Writing through it, as in node["a"]["b"] = x when "a" is absent, is silently
		/// dropped. SimpleJSON's lazy-creator nodes instead add the missing object to their parent
		/// on assignment.
		/// </summary>
		internal static readonly JSONNode Missing = new JSONMissing();

		public abstract JSONNodeType Tag { get; }
		public virtual string Value { get { return string.Empty; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual JSONNode this[string key] { get { return Missing; } set { } }
		public virtual JSONNode this[int index] { get { return Missing; } set { } }
		public virtual IEnumerable<JSONNode> Children { get { yield break; } }
		public virtual IEnumerable<string> Keys { get { yield break; } }
		public virtual bool HasKey(string key) { return false; }
		public virtual void Add(string key, JSONNode item) { }
		public void Add(JSONNode item) { Add(null, item); }
		public virtual JSONNode Remove(string key) { return Missing; }
		public bool IsNull { get { return Tag == JSONNodeType.Null || Tag == JSONNodeType.None; } }

		public int AsInt
		{
			get
			{
				string v = Value.Trim();
				if (int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
				return (int)AsDouble;
			}
		}
		public long AsLong
		{
			get
			{
				if (long.TryParse(Value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
				return (long)AsDouble;
			}
		}
		public double AsDouble
		{
			get { return double.TryParse(Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0.0; }
		}
		public bool AsBool
		{
			get
			{
				string v = Value.Trim();
				if (bool.TryParse(v, out bool b)) return b;
				return AsDouble != 0.0;
			}
		}

		public static JSONNode Parse(string text) { return JSON.Parse(text); }

		public IEnumerator<JSONNode> GetEnumerator() { return Children.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		public override string ToString() { var sb = new StringBuilder(); Write(sb); return sb.ToString(); }
		internal abstract void Write(StringBuilder sb);

		public static implicit operator string(JSONNode node) { return node is null ? null : node.Value; }
		public static implicit operator JSONNode(string s) { return s == null ? new JSONNull() : new JSONString(s); }

		/// <summary>
		/// Scalars are compared by their text here, so a string node "abc" equals "abc" and two
		/// number nodes written "1" are equal, while "1" and "1.0" are not. SimpleJSON's own
		/// operator and Equals treat only the same instance, or two null-like values, as equal.
		/// </summary>
		public static bool operator ==(JSONNode a, object b)
		{
			if (ReferenceEquals(a, b)) return true;
			bool aNull = a is null || a.IsNull;
			bool bNull = b is null || (b is JSONNode n && n.IsNull);
			if (aNull || bNull) return aNull && bNull;
			bool scalar = a.Tag != JSONNodeType.Array && a.Tag != JSONNodeType.Object;
			if (b is string s) return scalar && a.Value == s;
			if (b is JSONNode nb) return scalar && nb.Tag != JSONNodeType.Array && nb.Tag != JSONNodeType.Object && a.Value == nb.Value;
			return false;
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> list = new List<JSONNode>();
		public override JSONNodeType Tag { get { return JSONNodeType.Array; } }
		public override int Count { get { return list.Count; } }
		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < list.Count ? list[index] : Missing; }
			set
			{
				if (value is null) value = new JSONNull();
				if (index >= 0 && index < list.Count) list[index] = value; else list.Add(value);
			}
		}
		public override IEnumerable<JSONNode> Children { get { return list; } }
		public override void Add(string key, JSONNode item) { list.Add(item is null ? new JSONNull() : item); }
		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0) sb.Append(',');
				list[i].Write(sb);
			}
			sb.Append(']');
		}
	}

	/// <summary>A JSON object; keys keep their order.</summary>
	public class JSONClass : JSONNode
	{
		readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();
		public override JSONNodeType Tag { get { return JSONNodeType.Object; } }
		public override int Count { get { return items.Count; } }
		int IndexOf(string key)
		{
			for (int i = 0; i < items.Count; i++) if (items[i].Key == key) return i;
			return -1;
		}
		public override JSONNode this[string key]
		{
			get { int i = IndexOf(key); return i < 0 ? Missing : items[i].Value; }
			set { Add(key, value); }
		}
		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < items.Count ? items[index].Value : Missing; }
			set { if (index >= 0 && index < items.Count) items[index] = new KeyValuePair<string, JSONNode>(items[index].Key, value ?? new JSONNull()); }
		}
		public override bool HasKey(string key) { return IndexOf(key) >= 0; }
		public override void Add(string key, JSONNode item)
		{
			if (item is null) item = new JSONNull();
			if (key == null) key = Guid.NewGuid().ToString();
			int i = IndexOf(key);
			if (i >= 0) items[i] = new KeyValuePair<string, JSONNode>(key, item);
			else items.Add(new KeyValuePair<string, JSONNode>(key, item));
		}
		public override JSONNode Remove(string key)
		{
			int i = IndexOf(key);
			if (i < 0) return Missing;
			JSONNode n = items[i].Value;
			items.RemoveAt(i);
			return n;
		}
		public override IEnumerable<JSONNode> Children { get { foreach (var kv in items) yield return kv.Value; } }
		public override IEnumerable<string> Keys { get { foreach (var kv in items) yield return kv.Key; } }
		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) sb.Append(',');
				WriteString(sb, items[i].Key);
				sb.Append(':');
				items[i].Value.Write(sb);
			}
			sb.Append('}');
		}
	}

	public class JSONString : JSONNode
	{
		string data;
		public JSONString(string s) { data = s ?? string.Empty; }
		public override JSONNodeType Tag { get { return JSONNodeType.String; } }
		public override string Value { get { return data; } set { data = value ?? string.Empty; } }
		internal override void Write(StringBuilder sb) { WriteString(sb, data); }
	}

	/// <summary>A number; keeps the text it was written with.</summary>
	public class JSONNumber : JSONNode
	{
		string text;
		public JSONNumber(string literal) { text = literal; }
		public JSONNumber(double d) { text = d.ToString("R", CultureInfo.InvariantCulture); }
		public override JSONNodeType Tag { get { return JSONNodeType.Number; } }
		public override string Value { get { return text; } set { text = value; } }
		internal override void Write(StringBuilder sb) { sb.Append(text); }
	}

	public class JSONBool : JSONNode
	{
		bool data;
		public JSONBool(bool b) { data = b; }
		public override JSONNodeType Tag { get { return JSONNodeType.Bool; } }
		public override string Value { get { return data ? "true" : "false"; } set { bool.TryParse(value, out data); } }
		internal override void Write(StringBuilder sb) { sb.Append(Value); }
	}

	public class JSONNull : JSONNode
	{
		public override JSONNodeType Tag { get { return JSONNodeType.Null; } }
		public override string Value { get { return "null"; } set { } }
		internal override void Write(StringBuilder sb) { sb.Append("null"); }
	}

	sealed class JSONMissing : JSONNode
	{
		public override JSONNodeType Tag { get { return JSONNodeType.None; } }
		internal override void Write(StringBuilder sb) { sb.Append("null"); }
	}

	public static class JSON
	{
		/// <summary>Parses JSON text; empty text gives null, text that is not JSON throws a FormatException.</summary>
		public static JSONNode Parse(string text)
		{
			if (string.IsNullOrEmpty(text) || text.Trim().Length == 0) return null;
			return new Parser(text).ReadValue();
		}

		sealed class Parser
		{
			readonly string s;
			int pos;
			public Parser(string text) { s = text; }

			public void SkipWs()
			{
				while (pos < s.Length && (char.IsWhiteSpace(s[pos]) || s[pos] == '\uFEFF')) pos++;
			}

			char Peek() { if (pos >= s.Length) throw new FormatException("unexpected end of JSON"); return s[pos]; }

			public JSONNode ReadValue()
			{
				SkipWs();
				char c = Peek();
				if (c == '{') return ReadObject();
				if (c == '[') return ReadArray();
				if (c == '"' || c == '\'') return new JSONString(ReadString());
				if (c == '-' || c == '+' || c == '.' || char.IsDigit(c)) return ReadNumber();
				if (Match("true")) return new JSONBool(true);
				if (Match("false")) return new JSONBool(false);
				if (Match("null")) return new JSONNull();
				throw new FormatException("unexpected character '" + c + "' at " + pos);
			}

			bool Match(string word)
			{
				if (string.CompareOrdinal(s, pos, word, 0, word.Length) != 0) return false;
				pos += word.Length;
				return true;
			}

			JSONClass ReadObject()
			{
				var obj = new JSONClass();
				pos++;
				SkipWs();
				if (Peek() == '}') { pos++; return obj; }
				while (true)
				{
					SkipWs();
					char c = Peek();
					string key;
					if (c == '"' || c == '\'') key = ReadString();
					else
					{
						int start = pos;
						while (pos < s.Length && s[pos] != ':' && !char.IsWhiteSpace(s[pos])) pos++;
						key = s.Substring(start, pos - start);
					}
					SkipWs();
					if (Peek() != ':') throw new FormatException("':' expected at " + pos);
					pos++;
					obj.Add(key, ReadValue());
					SkipWs();
					c = Peek();
					pos++;
					if (c == '}') return obj;
					if (c != ',') throw new FormatException("',' or '}' expected at " + (pos - 1));
				}
			}

			JSONArray ReadArray()
			{
				var arr = new JSONArray();
				pos++;
				SkipWs();
				if (Peek() == ']') { pos++; return arr; }
				while (true)
				{
					arr.Add(ReadValue());
					SkipWs();
					char c = Peek();
					pos++;
					if (c == ']') return arr;
					if (c != ',') throw new FormatException("',' or ']' expected at " + (pos - 1));
				}
			}

			string ReadString()
			{
				char quote = s[pos++];
				var sb = new StringBuilder();
				while (true)
				{
					char c = Peek();
					pos++;
					if (c == quote) return sb.ToString();
					if (c != '\\') { sb.Append(c); continue; }
					char e = Peek();
					pos++;
					switch (e)
					{
						case 'n': sb.Append('\n'); break;
						case 'r': sb.Append('\r'); break;
						case 't': sb.Append('\t'); break;
						case 'b': sb.Append('\b'); break;
						case 'f': sb.Append('\f'); break;
						case 'u':
							if (pos + 4 > s.Length) throw new FormatException("bad \\u escape");
							sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
							pos += 4;
							break;
						default: sb.Append(e); break;
					}
				}
			}

			JSONNumber ReadNumber()
			{
				int start = pos;
				while (pos < s.Length && "+-0123456789.eE".IndexOf(s[pos]) >= 0) pos++;
				string lit = s.Substring(start, pos - start);
				if (!double.TryParse(lit, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) throw new FormatException("bad number '" + lit + "'");
				return new JSONNumber(lit);
			}
		}
	}
}
