// Stand-in for the Facebook SDK for Unity (Facebook.Unity): init and login succeed for a local player from settings (FB_USER_ID, FB_USER_NAME, FB_FRIENDS), Graph API calls answer from that data, dialogs (app requests, share, app links) call back on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using StandIns;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET }
	public enum OGActionType { SEND }

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}
	public interface ILoginResult : IResult { }
	public interface IGraphResult : IResult { }
	public interface IAppRequestResult : IResult { }
	public interface IAppLinkResult : IResult { string Url { get; } string TargetUrl { get; } string Ref { get; } IDictionary<string, object> Extras { get; } }
	public interface IShareResult : IResult { }

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string TokenString { get; private set; }
		public string UserId { get; private set; }
		public DateTime ExpirationTime { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }
		internal AccessToken(string token, string userId, IEnumerable<string> permissions)
		{
			// The expiry is fixed at 60 days from creation; in the real SDK it comes with the
			// token Facebook issues at login.
			TokenString = token; UserId = userId; Permissions = permissions; ExpirationTime = DateTime.UtcNow.AddDays(60);
		}
	}

	sealed class FBResult : ILoginResult, IGraphResult, IAppRequestResult, IAppLinkResult, IShareResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
		public bool Cancelled { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; }
		public AccessToken AccessToken { get; set; }
		public IList<object> ResultList { get; set; }
		public string RequestID { get; set; }
		public IEnumerable<string> To { get; set; }
		public string Url { get; set; }
		public string TargetUrl { get; set; }
		public string Ref { get; set; }
		public IDictionary<string, object> Extras { get; set; }

		internal static FBResult Of(JSONNode json)
		{
			var r = new FBResult { RawResult = json.ToString(), ResultDictionary = ToDictionary(json) };
			if (json is JSONClass && json.HasKey("data") && json["data"] is JSONArray) r.ResultList = json["data"].Children.Select(ToObject).ToList();
			return r;
		}
		internal static FBResult Failed(string error) { return new FBResult { Error = error, RawResult = "{\"error\":" + new JSONString(error).ToString() + "}", ResultDictionary = new Dictionary<string, object>() }; }

		static object ToObject(JSONNode n)
		{
			switch (n.Tag)
			{
				case JSONNodeType.Object: return ToDictionary(n);
				case JSONNodeType.Array: return n.Children.Select(ToObject).ToList();
				case JSONNodeType.Number: return n.Value.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0 ? (object)n.AsDouble : n.AsLong;
				case JSONNodeType.Bool: return n.AsBool;
				case JSONNodeType.String: return n.Value;
				default: return null;
			}
		}
		static Dictionary<string, object> ToDictionary(JSONNode n)
		{
			var d = new Dictionary<string, object>();
			foreach (string k in n.Keys) d[k] = ToObject(n[k]);
			return d;
		}
		public override string ToString() { return RawResult; }
	}

	public static class FB
	{
		static readonly List<string> grantedPermissions = new List<string>();
		static int requestCount;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }
		public static string AppId { get; private set; } = "";

		/// <summary>The local player (settings FB_USER_ID, FB_USER_NAME).</summary>
		static string UserId { get { return ServiceCallbacks.Setting("FB_USER_ID", "100000000000001"); } }
		static string UserName { get { return ServiceCallbacks.Setting("FB_USER_NAME", "Local Player"); } }

		/// <summary>The local player's friends: setting FB_FRIENDS, "id:name" entries separated by commas.</summary>
		static List<KeyValuePair<string, string>> Friends
		{
			get
			{
				var list = new List<KeyValuePair<string, string>>();
				foreach (string entry in ServiceCallbacks.Setting("FB_FRIENDS", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int colon = entry.IndexOf(':');
					string id = (colon < 0 ? entry : entry.Substring(0, colon)).Trim();
					if (id.Length > 0) list.Add(new KeyValuePair<string, string>(id, colon < 0 ? id : entry.Substring(colon + 1).Trim()));
				}
				return list;
			}
		}

		static void Later<T>(FacebookDelegate<T> callback, FBResult result) where T : IResult
		{
			if (callback != null) ServiceCallbacks.After(1, () => callback((T)(IResult)result));
		}

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			// The real SDK takes the app id from its settings asset here; this stub reuses the
			// current AppId, which stays empty until the other overload sets one, and ignores
			// authResponse.
			Init(AppId, onInitComplete, onHideUnity);
		}
		/// <summary>
		/// onHideUnity is never called in this stub, whereas the real SDK calls it when its own
		/// views cover or uncover the game.
		/// </summary>
		public static void Init(string appId, InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
		{
			AppId = appId ?? "";
			ServiceCallbacks.After(1, () => { IsInitialized = true; onInitComplete?.Invoke(); });
		}

		/// <summary>
		/// Does nothing here; the real SDK logs an app activation event to Facebook.
		/// </summary>
		public static void ActivateApp() { }

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null) { LogIn(permissions, callback); }

		static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			if (!IsInitialized) { Later(callback, FBResult.Failed("The SDK has not been initialized, call FB.Init() first.")); return; }
			// No login dialog is shown and the player cannot decline: each requested permission is
			// granted and kept for later logins, where the real SDK grants only what the user
			// accepts.
			foreach (string p in permissions ?? new[] { "public_profile" }) if (!grantedPermissions.Contains(p)) grantedPermissions.Add(p);
			var token = new AccessToken("local-" + UserId + "-" + Guid.NewGuid().ToString("N"), UserId, grantedPermissions.ToArray());
			AccessToken.CurrentAccessToken = token;
			var json = new JSONClass();
			json.Add("user_id", UserId);
			json.Add("access_token", token.TokenString);
			json.Add("granted_permissions", string.Join(",", grantedPermissions));
			FBResult result = FBResult.Of(json);
			result.AccessToken = token;
			Later(callback, result);
		}

		/// <summary>Answers /me (the local player), /me/friends and /me/invitable_friends (the settings' friends); other queries fail.</summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			if (!IsLoggedIn) { Later(callback, FBResult.Failed("An active access token must be used to query information about the current user.")); return; }
			string path = (query ?? "").Split('?')[0].Trim('/');
			if (path == "me" || path == UserId)
			{
				var me = new JSONClass();
				me.Add("id", UserId);
				me.Add("name", UserName);
				string[] parts = UserName.Split(new[] { ' ' }, 2);
				me.Add("first_name", parts[0]);
				me.Add("last_name", parts.Length > 1 ? parts[1] : "");
				Later(callback, FBResult.Of(me));
			}
			else if (path == "me/friends" || path == "me/invitable_friends")
			{
				var data = new JSONArray();
				foreach (var f in Friends)
				{
					var item = new JSONClass();
					item.Add("id", f.Key);
					item.Add("name", f.Value);
					var pic = new JSONClass();
					pic.Add("url", "");
					var picture = new JSONClass();
					picture.Add("data", pic);
					item.Add("picture", picture);
					data.Add(item);
				}
				var answer = new JSONClass();
				answer.Add("data", data);
				var summary = new JSONClass();
				summary.Add("total_count", new JSONNumber(data.Count));
				answer.Add("summary", summary);
				Later(callback, FBResult.Of(answer));
			}
			else Later(callback, FBResult.Failed("(#803) Unsupported query: " + query));
		}

		/// <summary>The request dialog sends to the given recipients, or to all of the player's friends; with nobody to send to it is cancelled.</summary>
		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			if (!IsInitialized) { Later(callback, FBResult.Failed("The SDK has not been initialized, call FB.Init() first.")); return; }
			// The message, filters, data and title are ignored here; the real SDK shows them in a
			// request dialog where the player picks the recipients.
			List<string> recipients = (to ?? Friends.Select(f => f.Key)).Where(id => excludeIds == null || !excludeIds.Contains(id)).ToList();
			if (maxRecipients.HasValue && recipients.Count > maxRecipients.Value) recipients = recipients.Take(maxRecipients.Value).ToList();
			if (recipients.Count == 0)
			{
				var cancel = new JSONClass();
				cancel.Add("cancelled", new JSONBool(true));
				FBResult cancelled = FBResult.Of(cancel);
				cancelled.Cancelled = true;
				Later(callback, cancelled);
				return;
			}
			string requestId = (++requestCount).ToString() + DateTime.UtcNow.Ticks.ToString().Substring(8);
			var json = new JSONClass();
			json.Add("request", requestId);
			var toArray = new JSONArray();
			foreach (string id in recipients) toArray.Add(id);
			json.Add("to", toArray);
			FBResult result = FBResult.Of(json);
			result.RequestID = requestId;
			result.To = recipients;
			Later(callback, result);
		}

		/// <summary>The app was not opened from a link: the answer completes with no URL.</summary>
		public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback) { Later(callback, NoAppLink()); }

		static FBResult NoAppLink()
		{
			var json = new JSONClass();
			json.Add("did_complete", new JSONBool(true));
			FBResult result = FBResult.Of(json);
			result.Url = ""; result.TargetUrl = ""; result.Ref = ""; result.Extras = new Dictionary<string, object>();
			return result;
		}

		public static class Mobile
		{
			/// <summary>
			/// Always empty here; the real SDK asks Facebook for a link that led to the app's first
			/// install.
			/// </summary>
			public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback = null) { Later(callback, NoAppLink()); }
		}
	}
}
