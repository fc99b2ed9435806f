// Stand-in for the Unity engine (UnityEngine): attributes, Debug, Application, PlayerPrefs, Input, Screen, SystemInfo, Handheld, Network, Resources, JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	/// <summary>
	/// Imitates engine-wide services so the game can run without the engine: logging goes to
	/// standard error, player preferences persist as a JSON file under persistentDataPath, input
	/// comes from test hooks that take effect at each frame's BeginFrame, and resources come from
	/// an in-memory registry instead of asset files.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }

	public class UnityException : Exception
	{
		public UnityException() { }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }
	public interface ILogger
	{
		bool logEnabled { get; set; }
	}
	public sealed class Logger : ILogger
	{
		public bool logEnabled { get; set; } = true;
		public LogType filterLogType { get; set; } = LogType.Log;
		public void Log(LogType logType, object message)
		{
			if (!logEnabled || logType > filterLogType && logType != LogType.Exception) return;
			string p = logType == LogType.Log ? "" : logType == LogType.Warning ? "[warning] " : "[" + logType.ToString().ToLowerInvariant() + "] ";
			Console.Error.WriteLine(p + (message ?? "Null"));
		}
	}

	/// <summary>Writes to standard error unless Debug.unityLogger.logEnabled is false.</summary>
	public static class Debug
	{
		static readonly Logger s_logger = new Logger();
		public static ILogger unityLogger => s_logger;
		public static void Log(object message) { s_logger.Log(LogType.Log, message); }
		public static void LogFormat(string format, params object[] args) { s_logger.Log(LogType.Log, string.Format(format, args)); }
		public static void LogWarning(object message) { s_logger.Log(LogType.Warning, message); }
		public static void LogError(object message) { s_logger.Log(LogType.Error, message); }
		public static void LogException(Exception exception) { s_logger.Log(LogType.Exception, exception); }
	}

	public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		static string s_path = Path.Combine(Path.GetTempPath(), "unity-standin");
		/// <summary>Settable: the start and tests choose the folder; PlayerPrefs are loaded from it when it is set.</summary>
		public static string persistentDataPath { get { return s_path; } set { s_path = value; PlayerPrefs.LoadFrom(value); } }
		/// <summary>
		/// Fixed to Android, unlike Unity, which reports the platform the game is actually running
		/// on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isEditor => false;
		public static int targetFrameRate { get; set; } = -1;
		public static string identifier { get; set; } = "com.example.carrom";
		public static bool isQuitting { get; private set; }
		public static event Action quitting;
		/// <summary>The last URL the game opened (nothing is opened; tests read it).</summary>
		public static string lastOpenedURL;
		public static void OpenURL(string url) { lastOpenedURL = url; Console.Error.WriteLine("[Application.OpenURL] " + url); }
		/// <summary>
		/// Sends OnApplicationQuit, saves PlayerPrefs and raises quitting only once until
		/// ResetQuit; unlike Unity, the process is not ended.
		/// </summary>
		public static void Quit()
		{
			if (isQuitting) return;
			isQuitting = true;
			EngineLoop.SendToAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
			quitting?.Invoke();
		}
		internal static void ResetQuit() { isQuitting = false; }
		/// <summary>
		/// Writes no file, unlike Unity, which saves a screenshot under the given name.
		/// </summary>
		public static void CaptureScreenshot(string filename) { }
	}

	/// <summary>Stores int/float/string values; Save() writes them to playerprefs.json under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();
		const string FileName = "playerprefs.json";
		internal static void LoadFrom(string dir)
		{
			s_values.Clear();
			try
			{
				string f = Path.Combine(dir ?? "", FileName);
				if (!File.Exists(f)) return;
				using JsonDocument d = JsonDocument.Parse(File.ReadAllText(f));
				foreach (JsonProperty p in d.RootElement.EnumerateObject())
				{
					JsonElement e = p.Value;
					string type = e.GetProperty("t").GetString();
					JsonElement v = e.GetProperty("v");
					s_values[p.Name] = type == "i" ? v.GetInt32() : type == "f" ? (object)v.GetSingle() : v.GetString();
				}
			}
			catch (Exception e) { Console.Error.WriteLine("[PlayerPrefs] could not load: " + e.Message); }
		}
		public static void Save()
		{
			try
			{
				Directory.CreateDirectory(Application.persistentDataPath);
				var o = new Dictionary<string, Dictionary<string, object>>();
				foreach (var kv in s_values) o[kv.Key] = new Dictionary<string, object> { { "t", kv.Value is int ? "i" : kv.Value is float ? "f" : "s" }, { "v", kv.Value } };
				File.WriteAllText(Path.Combine(Application.persistentDataPath, FileName), JsonSerializer.Serialize(o));
			}
			catch (Exception e) { Console.Error.WriteLine("[PlayerPrefs] could not save: " + e.Message); }
		}
		public static void SetInt(string key, int value) { s_values[key] = value; }
		public static void SetFloat(string key, float value) { s_values[key] = value; }
		public static void SetString(string key, string value) { s_values[key] = value ?? ""; }
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => s_values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) => s_values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => s_values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => key != null && s_values.ContainsKey(key);
		public static void DeleteKey(string key) { if (key != null) s_values.Remove(key); }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2
	}
	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	/// <summary>Input is driven by the stand-in hooks PressKey, SetMouse and SetTouches.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> s_pending = new HashSet<KeyCode>(), s_down = new HashSet<KeyCode>(), s_up = new HashSet<KeyCode>();
		static Vector3 s_mouse, s_prevMouse, s_frameMouse;
		static bool s_held, s_wasHeld, s_heldNow, s_downNow, s_upNow;
		static Touch[] s_touches = new Touch[0];
		/// <summary>Stand-in hook: GetKeyDown/GetKey of that key are true during the next frame only.</summary>
		public static void PressKey(KeyCode key) { s_pending.Add(key); }
		/// <summary>Stand-in hook: moves the mouse / first finger and holds or releases the button from the next frame on.</summary>
		public static void SetMouse(Vector3 position, bool pressed) { s_mouse = position; s_held = pressed; }
		/// <summary>Stand-in hook: the finger lifts as after a tap; GetMouseButtonUp(0) is true during the next frame.</summary>
		public static void Tap() { s_held = false; s_wasHeld = true; }
		internal static void BeginFrame()
		{
			s_up.Clear(); s_up.UnionWith(s_down); s_down.Clear(); s_down.UnionWith(s_pending); s_pending.Clear();
			s_up.ExceptWith(s_down);
			s_prevMouse = s_frameMouse; s_frameMouse = s_mouse;
			s_downNow = s_held && !s_wasHeld; s_upNow = !s_held && s_wasHeld; s_heldNow = s_held; s_wasHeld = s_held;
		}
		internal static void ResetState() { s_pending.Clear(); s_down.Clear(); s_up.Clear(); s_held = s_wasHeld = s_heldNow = s_downNow = s_upNow = false; s_touches = new Touch[0]; }
		public static bool GetKeyDown(KeyCode key) => s_down.Contains(key) || (key == KeyCode.Mouse0 && s_downNow);
		public static Vector3 mousePosition => s_frameMouse;
		/// <summary>
		/// Only button 0 is tracked, so any other button always gives false here, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && s_heldNow;
		public static bool GetMouseButtonUp(int button) => button == 0 && s_upNow;
		public static float GetAxis(string axisName) => axisName == "Mouse X" ? (s_frameMouse.x - s_prevMouse.x) * 0.1f : axisName == "Mouse Y" ? (s_frameMouse.y - s_prevMouse.y) * 0.1f : 0f;
		public static int touchCount => s_touches.Length;
		public static Touch GetTouch(int index) => s_touches[index];
	}

	public enum ScreenOrientation { Unknown = 0, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	/// <summary>Screen size defaults to 1280x720 and is settable.</summary>
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		/// <summary>
		/// Always the whole screen, unlike Unity, which can report a smaller area on devices with
		/// display cutouts.
		/// </summary>
		public static Rect safeArea => new Rect(0, 0, width, height);
	}

	public static class SystemInfo
	{
		/// <summary>
		/// A fixed, settable value, unlike Unity, where it is read-only and comes from the device.
		/// </summary>
		public static string deviceUniqueIdentifier { get; set; } = "0123456789abcdef";
		public static bool supportsVibration { get; set; } = true;
	}
	public static class Handheld
	{
		public static int VibrationCount { get; private set; }
		/// <summary>
		/// Only counts calls and no device vibrates, unlike Unity.
		/// </summary>
		public static void Vibrate() { VibrationCount++; }
	}
	public struct NetworkPlayer
	{
		public string ipAddress => Network.LocalAddress();
	}
	/// <summary>Only the local player's address (first non-loopback IPv4, else 127.0.0.1).</summary>
	public static class Network
	{
		public static NetworkPlayer player => new NetworkPlayer();
		internal static string LocalAddress()
		{
			try
			{
				foreach (var ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
				{
					if (ni.OperationalStatus != System.Net.NetworkInformation.OperationalStatus.Up || ni.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback) continue;
					foreach (var a in ni.GetIPProperties().UnicastAddresses)
						if (a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) return a.Address.ToString();
				}
			}
			catch (Exception) { }
			return "127.0.0.1";
		}
	}

	/// <summary>
	/// No asset files exist. Stand-in API: Register(path, asset) makes an object loadable by that path; a registered GameObject becomes a
	/// prefab asset (in no scene: never awoken, updated or found, kept across scene loads, copied by Instantiate with its own active flag).
	/// Unregistered: Load(path) gives null, Load with a type a blank object of that type when it is not a component.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
		public static void Register(string path, Object asset)
		{
			s_assets[path] = asset;
			GameObject g = asset as GameObject ?? (asset as Component)?.gameObject;
			if (g == null) return;
			g.m_tr.root.gameObject.m_scene = UnityEngine.SceneManagement.SceneManager.AssetHandle;
			EngineLoop.RefreshTree(g.m_tr.root.gameObject);
		}
		internal static void ResetState() { s_assets.Clear(); }
		public static Object Load(string path) => s_assets.TryGetValue(path, out Object o) && o != null ? o : null;
		/// <summary>
		/// Unloads nothing and returns a new AsyncOperation, unlike Unity, which frees assets that
		/// are no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
	}

	/// <summary>JSON of public and [SerializeField] fields (no properties), via System.Text.Json.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions s_opts = MakeOptions(false), s_pretty = MakeOptions(true);
		static JsonSerializerOptions MakeOptions(bool pretty)
		{
			var resolver = new DefaultJsonTypeInfoResolver();
			resolver.Modifiers.Add(ti =>
			{
				if (ti.Kind != JsonTypeInfoKind.Object) return;
				for (int i = ti.Properties.Count - 1; i >= 0; i--)
				{
					if (!(ti.Properties[i].AttributeProvider is FieldInfo f) || f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute), false)) ti.Properties.RemoveAt(i);
				}
				foreach (FieldInfo f in ti.Type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				{
					if (!f.IsDefined(typeof(SerializeField), true)) continue;
					JsonPropertyInfo p = ti.CreateJsonPropertyInfo(f.FieldType, f.Name);
					FieldInfo ff = f;
					p.Get = o => ff.GetValue(o);
					p.Set = (o, v) => ff.SetValue(o, v);
					ti.Properties.Add(p);
				}
			});
			var opts = new JsonSerializerOptions { IncludeFields = true, WriteIndented = pretty, TypeInfoResolver = resolver, NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString };
			opts.Converters.Add(new TextOfAnyValue());
			return opts;
		}
		/// <summary>Like the engine, a string field also takes a number or true/false as its text.</summary>
		sealed class TextOfAnyValue : System.Text.Json.Serialization.JsonConverter<string>
		{
			public override string Read(ref Utf8JsonReader r, Type t, JsonSerializerOptions o) => r.TokenType == JsonTokenType.String ? r.GetString() : System.Text.Encoding.UTF8.GetString(r.ValueSpan);
			public override void Write(Utf8JsonWriter w, string v, JsonSerializerOptions o) => w.WriteStringValue(v);
		}
		public static string ToJson(object obj) => ToJson(obj, false);
		public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? s_pretty : s_opts);
		public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
			try { return JsonSerializer.Deserialize(json, type, s_opts); }
			catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
		}
	}
}
