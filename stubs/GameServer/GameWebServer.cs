// Stand-in for the game's web server (PHP endpoints): an HttpListener on 127.0.0.1 that answers each posted action from stored state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
	/// <summary>One request: the form fields (url-encoded, multipart or the query), or the JSON body.</summary>
	public sealed class GameRequest
	{
		public string Method = "GET", Path = "/", Body = "";
		public readonly Dictionary<string, string> Form = new Dictionary<string, string>();
		public JsonNode Json;
		public string this[string key] { get { return Form.TryGetValue(key, out string v) ? v ?? "" : ""; } }
		public string Action { get { return this["action"]; } }
	}

	/// <summary>
	/// The game-server stand-in. Start it, then point the environment variable GAME_SERVER at <see cref="BaseUrl"/>
	/// (<see cref="PointGameServerVariable"/>); the engine stand-in's WWW sends every request there, keeping path and query.
	/// POSTs are told apart by their "action" field (InApp: by the JSON body's "action"); GETs by path:
	/// "/gameon_rc.json" is the contest config, "/img/..." (or any .png/.jpg) an image, "/" the country look-up.
	/// </summary>
	public sealed partial class GameWebServer : IDisposable
	{
		/// <summary>Hook set by the start and tests to the game's Encryption.decryptPointsSystem(cipher, key). Unset: the cipher is read as a plain number.</summary>
		public static Func<string, int, string> DecryptPoints;
		/// <summary>Hook set to the game's Encryption.encryptPointsSystem(value, key), used where an answer carries encrypted points (SC). Unset: plain number.</summary>
		public static Func<long, int, string> EncryptPoints;

		/// <summary>Test-only switch: when true, InApp purchase checks whose encrypted coins match are answered verified. Default: never verified.</summary>
		public bool VerifyInAppPurchases;
		/// <summary>Optional request log (one line per request).</summary>
		public Action<string> Log;
		/// <summary>The file of the data folder that <see cref="Stop"/> saves the state to (none when null).</summary>
		public string StateFile;

		public GameServerState State { get; }
		public int Port { get; private set; }
		public string BaseUrl { get { return "http://127.0.0.1:" + Port.ToString(CultureInfo.InvariantCulture); } }
		public bool IsRunning { get { return listener != null && listener.IsListening; } }

		HttpListener listener;
		readonly Dictionary<string, Func<GameRequest, JsonNode>> actions = new Dictionary<string, Func<GameRequest, JsonNode>>(StringComparer.Ordinal);
		static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGM4ceLEfwAIDANYH/+28wAAAABJRU5ErkJggg==");

		public GameWebServer(GameServerState state = null)
		{
			State = state ?? new GameServerState();
			AddAccountActions();
			AddFriendActions();
			AddShareCoinActions();
			AddContestActions();
		}

		/// <summary>Starts listening on 127.0.0.1:port; port 0 picks a free port. Returns the base URL.</summary>
		public string Start(int port = 0)
		{
			if (IsRunning) return BaseUrl;
			for (int attempt = 0; ; attempt++)
			{
				int p = port;
				if (p == 0)
				{
					var probe = new TcpListener(IPAddress.Loopback, 0);
					probe.Start();
					p = ((IPEndPoint)probe.LocalEndpoint).Port;
					probe.Stop();
				}
				var l = new HttpListener();
				l.Prefixes.Add("http://127.0.0.1:" + p.ToString(CultureInfo.InvariantCulture) + "/");
				try { l.Start(); }
				catch (HttpListenerException) when (port == 0 && attempt < 5) { l.Close(); continue; }
				listener = l;
				Port = p;
				break;
			}
			lock (State.Sync) State.ImageBase = BaseUrl;
			var t = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
			t.Start(listener);
			return BaseUrl;
		}

		/// <summary>Starts on the port given by the setting GAME_SERVER_PORT (default 0 = free port).</summary>
		public string StartFromSettings()
		{
			int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int port);
			return Start(port);
		}

		/// <summary>Sets GAME_SERVER for this process to <see cref="BaseUrl"/>.</summary>
		public void PointGameServerVariable() { Environment.SetEnvironmentVariable("GAME_SERVER", BaseUrl); }

		public void Stop()
		{
			var l = listener;
			listener = null;
			if (l == null) return;
			try { l.Stop(); l.Close(); } catch (ObjectDisposedException) { }
			if (StateFile != null) State.Save(StateFile);
		}

		public void Dispose() { Stop(); }

		void Loop(object o)
		{
			var l = (HttpListener)o;
			while (l.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = l.GetContext(); }
				catch (Exception) { break; }
				Task.Run(() => Serve(ctx));
			}
		}

		void Serve(HttpListenerContext ctx)
		{
			int code = 200;
			string type = "application/json; charset=utf-8";
			byte[] body;
			GameRequest req = null;
			try
			{
				req = Read(ctx.Request);
				body = Answer(req, ref code, ref type);
			}
			catch (Exception e)
			{
				code = 500;
				type = "text/plain; charset=utf-8";
				body = Encoding.UTF8.GetBytes("server error: " + e.Message);
			}
			Log?.Invoke(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + (req != null && req.Action.Length > 0 ? " action=" + req.Action : "") + " -> " + code);
			try
			{
				ctx.Response.StatusCode = code;
				ctx.Response.ContentType = type;
				ctx.Response.ContentLength64 = body.Length;
				ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			}
			catch (Exception) { }
		}

		/// <summary>Answers one request without HTTP (also used by the listener).</summary>
		public byte[] Answer(GameRequest req, ref int code, ref string type)
		{
			string path = req.Path.ToLowerInvariant();
			if (req.Method == "GET" && req.Action.Length == 0)
			{
				if (path.StartsWith("/img/") || path.EndsWith(".png") || path.EndsWith(".jpg"))
				{
					type = "image/png";
					return Png;
				}
				JsonNode n;
				lock (State.Sync) n = path.EndsWith("gameon_rc.json") ? ContestConfigJson() : path == "/" || path.Length == 0 ? CountryJson() : null;
				if (n == null) { code = 404; type = "text/plain"; return Encoding.UTF8.GetBytes("not found"); }
				return Encoding.UTF8.GetBytes(n.ToJsonString(JsonOut));
			}
			string action = req.Action;
			if (!actions.TryGetValue(action, out var handler))
			{
				code = 404;
				type = "text/plain";
				return Encoding.UTF8.GetBytes("unknown action: " + action);
			}
			JsonNode result;
			lock (State.Sync)
			{
				foreach (string k in new[] { "userid", "uid", "user_id" })
				{
					User u = State.Find(req[k]);
					if (u != null) u.LastSeen = DateTime.UtcNow;
				}
				result = handler(req);
			}
			return Encoding.UTF8.GetBytes(result.ToJsonString(JsonOut));
		}

		static GameRequest Read(HttpListenerRequest r)
		{
			var req = new GameRequest { Method = r.HttpMethod.ToUpperInvariant(), Path = r.Url.AbsolutePath };
			ParseUrlEncoded(r.Url.Query.TrimStart('?'), req.Form);
			byte[] raw;
			using (var ms = new MemoryStream()) { r.InputStream.CopyTo(ms); raw = ms.ToArray(); }
			string ct = r.ContentType ?? "";
			req.Body = Encoding.UTF8.GetString(raw);
			if (ct.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
				ParseMultipart(raw, ct, req.Form);
			else if (ct.StartsWith("application/json", StringComparison.OrdinalIgnoreCase) || req.Body.TrimStart().StartsWith("{"))
			{
				try { req.Json = JsonNode.Parse(req.Body); } catch (JsonException) { }
				if (req.Json is JsonObject o)
					foreach (var kv in o)
						if (kv.Value is JsonValue v) req.Form[kv.Key] = v.ToString();
			}
			else
				ParseUrlEncoded(req.Body, req.Form);
			return req;
		}

		static void ParseUrlEncoded(string s, Dictionary<string, string> form)
		{
			if (string.IsNullOrEmpty(s)) return;
			foreach (string pair in s.Split('&'))
			{
				if (pair.Length == 0) continue;
				int eq = pair.IndexOf('=');
				string k = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				form[k] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
		}

		static void ParseMultipart(byte[] raw, string contentType, Dictionary<string, string> form)
		{
			int bi = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (bi < 0) return;
			string boundary = "--" + contentType.Substring(bi + 9).Trim().Trim('"');
			// latin-1 keeps one char per byte, so the parts can be cut by index and re-read as UTF-8
			string all = Encoding.Latin1.GetString(raw);
			foreach (string part in all.Split(boundary))
			{
				int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				if (head < 0) continue;
				string headers = part.Substring(0, head);
				int ni = headers.IndexOf(" name=", StringComparison.OrdinalIgnoreCase);
				if (ni < 0) continue;
				string name = headers.Substring(ni + 6);
				int end = name.StartsWith("\"") ? name.IndexOf('"', 1) : name.IndexOfAny(new[] { ';', '\r', '\n' });
				name = name.StartsWith("\"") ? name.Substring(1, end - 1) : end < 0 ? name : name.Substring(0, end);
				string value = part.Substring(head + 4);
				if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
				form[name] = Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(value));
			}
		}

		// helpers for the action groups
		static JsonObject Wrap(string action, JsonObject inner) { return new JsonObject { [action] = inner }; }
		static JsonObject Status(string action, string status) { return Wrap(action, new JsonObject { ["status"] = status }); }
		static string S(long v) { return v.ToString(CultureInfo.InvariantCulture); }
		static long L(string s) { long.TryParse((s ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v); return v; }

		/// <summary>Reads points the client encrypted with the game's Encryption and the key beside them; null if unreadable.</summary>
		static long? Decrypt(string cipher, string key)
		{
			if (string.IsNullOrEmpty(cipher)) return null;
			try
			{
				string plain = DecryptPoints == null ? cipher : DecryptPoints(cipher, (int)L(key));
				return long.TryParse((plain ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : (long?)null;
			}
			catch (Exception) { return null; }
		}

		static string Encrypt(long value, int key) { return EncryptPoints == null ? S(value) : EncryptPoints(value, key); }
	}
}
