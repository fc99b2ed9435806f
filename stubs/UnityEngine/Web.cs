// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm doing real HTTP; GAME_SERVER replaces scheme, host and port.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>Form data: url-encoded when it holds only fields, multipart/form-data once binary data is added (as the engine does).</summary>
	public class WWWForm
	{
		internal readonly List<(string name, byte[] data, string file, string mime)> m_fields = new List<(string, byte[], string, string)>();
		readonly string m_boundary = "----UnityFormBoundary" + Guid.NewGuid().ToString("N").Substring(0, 16);
		bool m_multipart;
		public void AddField(string fieldName, string value) { m_fields.Add((fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, "text/plain; charset=\"utf-8\"")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", m_multipart ? "multipart/form-data; boundary=\"" + m_boundary + "\"" : "application/x-www-form-urlencoded" } };
		public byte[] data
		{
			get
			{
				if (!m_multipart)
					return Encoding.ASCII.GetBytes(string.Join("&", m_fields.Select(f => WWW.EscapeURL(f.name) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(f.data)))));
				var ms = new System.IO.MemoryStream();
				void W(string s) { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
				foreach (var f in m_fields)
				{
					W("--" + m_boundary + "\r\n");
					W("Content-Type: " + f.mime + "\r\n");
					W("Content-disposition: form-data; name=\"" + f.name + "\"" + (f.file != null ? "; filename=\"" + f.file + "\"" : "") + "\r\n\r\n");
					ms.Write(f.data, 0, f.data.Length);
					W("\r\n");
				}
				W("--" + m_boundary + "--\r\n");
				return ms.ToArray();
			}
		}
	}

	/// <summary>Shared HTTP runner: requests run in the background; EngineLoop.Frame waits briefly for the ones in flight.</summary>
	internal static class WebRunner
	{
		/// <summary>
		/// The ten-second timeout, reported as "Request timeout", belongs to this stub; Unity's WWW
		/// has no timeout setting of its own.
		/// </summary>
		static readonly HttpClient s_client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = TimeSpan.FromSeconds(10) };
		internal sealed class Result { public volatile bool done; public byte[] bytes = new byte[0]; public string error; public long code; public Dictionary<string, string> headers = new Dictionary<string, string>(); }

		/// <summary>GAME_SERVER (e.g. http://127.0.0.1:8765), when set, replaces scheme, host and port of every URL; path and query are kept.</summary>
		internal static string Rewrite(string url)
		{
			string gs = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(gs) || !Uri.TryCreate(url, UriKind.Absolute, out Uri u) || !Uri.TryCreate(gs, UriKind.Absolute, out Uri g)) return url;
			if (u.Scheme != "http" && u.Scheme != "https") return url;
			return new UriBuilder(u) { Scheme = g.Scheme, Host = g.Host, Port = g.Port }.Uri.ToString();
		}
		internal static Result Start(string method, string url, byte[] body, IDictionary<string, string> headers)
		{
			Result r = new Result();
			Task t = Task.Run(async () =>
			{
				try
				{
					using HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), Rewrite(url));
					if (body != null) { req.Content = new ByteArrayContent(body); req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded"); }
					if (headers != null)
						foreach (var kv in headers)
						{
							if (req.Content != null && kv.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase)) { req.Content.Headers.Remove(kv.Key); req.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value); }
							else req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
						}
					using HttpResponseMessage resp = await s_client.SendAsync(req).ConfigureAwait(false);
					r.bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					r.code = (long)resp.StatusCode;
					foreach (var h in resp.Headers.Concat(resp.Content.Headers)) r.headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					r.headers["STATUS"] = "HTTP/1.1 " + r.code + " " + resp.ReasonPhrase;
					if (!resp.IsSuccessStatusCode) r.error = r.code + " " + resp.ReasonPhrase;
				}
				catch (TaskCanceledException) { r.error = "Request timeout"; }
				catch (Exception e) { r.error = e.InnerException?.Message ?? e.Message; }
				finally { r.done = true; }
			});
			lock (EngineLoop.s_web) EngineLoop.s_web.Add(t);
			return r;
		}
		internal static string Text(byte[] b)
		{
			if (b == null || b.Length == 0) return "";
			int o = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
			return Encoding.UTF8.GetString(b, o, b.Length - o);
		}
	}

	/// <summary>A coroutine can yield it until isDone.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly WebRunner.Result m_r;
		public string url { get; }
		public WWW(string url) { this.url = url; m_r = WebRunner.Start("GET", url, null, null); }
		public WWW(string url, WWWForm form) { this.url = url; m_r = WebRunner.Start("POST", url, form.data, form.headers); }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) { this.url = url; m_r = WebRunner.Start(postData == null ? "GET" : "POST", url, postData, headers); }
		public override bool keepWaiting => !m_r.done;
		public bool isDone => m_r.done;
		public string error => m_r.done ? m_r.error : null;
		public byte[] bytes => m_r.done ? m_r.bytes : new byte[0];
		public string text => m_r.done ? WebRunner.Text(m_r.bytes) : "";
		public void LoadImageIntoTexture(Texture2D tex) { if (tex != null) tex.LoadImage(bytes); }
		/// <summary>
		/// The empty body aborts nothing, unlike Unity, where disposing a WWW aborts a download
		/// still in progress.
		/// </summary>
		public void Dispose() { }
		public static string EscapeURL(string s) => EscapeURL(s, Encoding.UTF8);
		public static string EscapeURL(string s, Encoding e)
		{
			if (s == null) return null;
			StringBuilder sb = new StringBuilder();
			foreach (byte b in e.GetBytes(s))
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
				else if (c == ' ') sb.Append('+');
				else sb.Append('%').Append(b.ToString("x2"));
			}
			return sb.ToString();
		}
	}
}

namespace UnityEngine.Networking
{
	/// <summary>The game only names this namespace in using directives; a compiled assembly holds a namespace only through a type.</summary>
	public class UnityWebRequest { }
}
