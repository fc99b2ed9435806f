// The start: does the engine's part (data folder, game-server stand-in, device answers, scenes, frames)
// and carries out the typed commands that README lists. Tests drive the same calls.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameStart
{
	public static GameWebServer Server;

	/// <summary>Sets the data folder, starts the game-server stand-in, fills the device answers and loads scene 0.</summary>
	public static void Boot(string dataPath)
	{
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		string stateFile = Path.Combine(dataPath, "gameserver.json");
		if (Server == null)
		{
			Server = new GameWebServer(GameServerState.Load(stateFile));
			Server.StartFromSettings();
			GameWebServer.DecryptPoints = Encryption.decryptPointsSystem;
			GameWebServer.EncryptPoints = Encryption.encryptPointsSystem;
		}
		Server.StateFile = stateFile;
		Server.PointGameServerVariable();
		FillDeviceAnswers(Environment.GetEnvironmentVariable("GAME_DEVICE"));
		GameScenes.Register();
		Phone.Connect();
		SceneManager.LoadScene(0);
	}

	/// <summary>The hand-over between the game-server stand-in and this phone: from its start on, the server's pushes to this
	/// phone's Android id reach Firebase Messaging, and the server's mails are printed.</summary>
	sealed class Phone : MonoBehaviour
	{
		int pushes, mails;

		public static void Connect()
		{
			var go = new GameObject("~Phone") { hideFlags = HideFlags.HideAndDontSave };
			DontDestroyOnLoad(go);
			Phone phone = go.AddComponent<Phone>();
			lock (Server.State.Sync) (phone.pushes, phone.mails) = (Server.State.Pushes.Count, Server.State.Mail.Count);
		}

		void Update()
		{
			string id = new AndroidJavaClass("android.provider.Settings$Secure").CallStatic<string>("getString");
			lock (Server.State.Sync)
			{
				for (; pushes < Server.State.Pushes.Count; pushes++)
					if (Server.State.Pushes[pushes].DeviceId == id)
						Firebase.Messaging.FirebaseMessaging.DeliverMessage("server", new System.Collections.Generic.Dictionary<string, string> { { "message", Server.State.Pushes[pushes].Data } });
				for (; mails < Server.State.Mail.Count; mails++)
					Console.Error.WriteLine("[mail] to " + Server.State.Mail[mails].Key + ": " + Server.State.Mail[mails].Value);
			}
		}
	}

	/// <summary>What the phone shows over the game: the native dialogs opened since the last look, the last toast.</summary>
	static void ShowPhone(TextWriter output)
	{
		foreach (string dialog in AndroidJavaObject.Dialogs) output.WriteLine("AlertDialog: " + dialog);
		AndroidJavaObject.Dialogs.Clear();
		if (AndroidJavaObject.OpenDialog != null) AndroidJavaObject.Dialogs.Add(AndroidJavaObject.OpenDialog);
		if (AndroidJavaObject.LastToast != null) output.WriteLine("Toast: " + AndroidJavaObject.LastToast);
	}

	/// <summary>Device answers: built-in defaults, then "name=value;name=value" from the setting.</summary>
	public static void FillDeviceAnswers(string setting)
	{
		var answers = AndroidJavaObject.DeviceAnswers;
		lock (answers)
		{
			// A new start is a new device: nothing is left from an earlier one.
			answers.Clear();
			AndroidJavaObject.Dialogs.Clear();
			AndroidJavaObject.OpenDialog = AndroidJavaObject.LastToast = null;
			answers["getString"] = "local-android-id";
			answers["isInternetOn"] = true;
			answers["SDK_INT"] = 22;
			answers["getTheCountryName"] = "India";
			answers["getTheWifiName"] = "None";
			answers["getNetworkClass"] = "4G";
			foreach (string pair in (setting ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries))
				SetDeviceAnswer(pair);
		}
	}

	/// <summary>One device answer from "name=value" (a number, true/false or text).</summary>
	static void SetDeviceAnswer(string pair)
	{
		string[] kv = pair.Split('=', 2);
		string v = kv.Length > 1 ? kv[1].Trim() : "";
		lock (AndroidJavaObject.DeviceAnswers)
			AndroidJavaObject.DeviceAnswers[kv[0].Trim()] = int.TryParse(v, out int i) ? i : bool.TryParse(v, out bool b) ? b : v;
		// Losing the network drops the phone's Photon connection.
		if (kv[0].Trim() == "isInternetOn" && v == "false")
			UnityEngine.Object.FindObjectOfType<PhotonMatchGui>()?.gameClientInstance?.DropConnection();
	}

	/// <summary>Carries out one command line; false after quit.</summary>
	public static bool Execute(string line, TextWriter output)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		switch (w[0])
		{
			case "click":
				Click(w[1], w.Length > 2 ? w[2] : "Untagged", w.Length > 3 ? w[3] : "Button", w.Length > 4 ? w[4] : null, output);
				// A tap: the finger is up on the next frame.
				Input.Tap();
				EngineLoop.Frame();
				break;
			case "touch":
				Input.SetMouse(new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0f), true);
				EngineLoop.Frame();
				break;
			case "release":
				Input.SetMouse(Input.mousePosition, false);
				EngineLoop.Frame();
				break;
			case "set":
				if (Set(w[1], line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries).Skip(2).FirstOrDefault()?.Trim() ?? "")) EngineLoop.Frame();
				else output.WriteLine("no widget " + w[1]);
				break;
			case "device":
				SetDeviceAnswer(w[1]);
				break;
			case "wait":
				EngineLoop.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "key":
				Input.PressKey(Enum.Parse<KeyCode>(w[1]));
				EngineLoop.Frame();
				break;
			case "show":
				foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
					if (!string.IsNullOrEmpty(label.text)) output.WriteLine(label.name + ": " + label.text);
				ShowPhone(output);
				break;
			case "prefs":
				output.WriteLine(w[1] + " = " + (PlayerPrefs.HasKey(w[1]) ? PlayerPrefs.GetString(w[1], null) ?? PlayerPrefs.GetInt(w[1], int.MinValue) switch
				{
					int.MinValue => PlayerPrefs.GetFloat(w[1]).ToString(System.Globalization.CultureInfo.InvariantCulture),
					int i => i.ToString()
				} : "(none)"));
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("unknown command: " + w[0]);
				break;
		}
		return true;
	}

	/// <summary>The live component "Type" (the first) or "Type[n]" (the n-th, in the order they were made); its type either way.</summary>
	static UnityEngine.Object Live(string spec, out Type type)
	{
		int bracket = spec.IndexOf('[');
		type = typeof(GameScenes).Assembly.GetType(bracket < 0 ? spec : spec.Substring(0, bracket));
		int n = bracket < 0 ? 0 : int.Parse(spec.Substring(bracket + 1, spec.Length - bracket - 2));
		return type == null ? null : UnityEngine.Object.FindObjectsOfType(type).Skip(n).FirstOrDefault();
	}

	/// <summary>What the player types into or drags on the widget at Component.field[.field…][[i]]; false when the path reaches none.</summary>
	static bool Set(string path, string text)
	{
		string[] parts = path.Split('.');
		object value = Live(parts[0], out _);
		foreach (string part in parts.Skip(1))
		{
			if (value == null) return false;
			int bracket = part.IndexOf('[');
			FieldInfo field = value.GetType().GetField(bracket < 0 ? part : part.Substring(0, bracket), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			value = field?.GetValue(value);
			if (bracket >= 0)
			{
				int i = int.Parse(part.Substring(bracket + 1, part.Length - bracket - 2));
				value = value is IList list && i < list.Count ? list[i] : null;
			}
		}
		switch (value)
		{
			case UIInput input: input.value = text; return true;
			case UILabel label: label.text = text; return true;
			case UIProgressBar bar: bar.value = float.Parse(text, CultureInfo.InvariantCulture); return true;
			case UIToggle toggle: toggle.value = bool.Parse(text); return true;
			default: return false;
		}
	}

	/// <summary>
	/// What an NGUI button does: the selected object is a button with that tag and name ("parent/name": a child of an
	/// object of that name), then the live component's public method runs, parameterless or with the button's argument.
	/// </summary>
	public static void Click(string target, string tag, string name, string argument, TextWriter output)
	{
		int dot = target.LastIndexOf('.');
		UnityEngine.Object component = Live(target.Substring(0, dot), out Type type);
		MethodInfo[] methods = type == null ? new MethodInfo[0] : type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
			.Where(m => m.Name == target.Substring(dot + 1) && (m.GetParameters().Length == 0 || (m.GetParameters().Length == 1 && new[] { typeof(int), typeof(float), typeof(bool), typeof(string) }.Contains(m.GetParameters()[0].ParameterType))))
			.OrderBy(m => m.GetParameters().Length).ToArray();
		MethodInfo method = methods.FirstOrDefault();
		if (method == null || (component == null && !method.IsStatic))
		{
			output.WriteLine("no live " + target);
			return;
		}
		object[] args = null;
		if (method.GetParameters().Length == 1)
		{
			Type parameter = method.GetParameters()[0].ParameterType;
			args = new[] { argument != null ? Convert.ChangeType(argument, parameter, CultureInfo.InvariantCulture) : parameter == typeof(string) ? "" : Activator.CreateInstance(parameter) };
		}
		int slash = name.LastIndexOf('/');
		GameObject button = new GameObject(name.Substring(slash + 1)) { tag = tag };
		if (slash >= 0) button.transform.parent = new GameObject(name.Substring(0, slash)).transform;
		UICamera.selectedObject = button;
		UICamera.hoveredObject = button;
		UICamera.currentTouch = new UICamera.MouseOrTouch { current = button, pressed = button };
		// A button's method that returns a coroutine is started, as NGUI's EventDelegate does.
		try { if (method.Invoke(method.IsStatic ? null : component, args) is IEnumerator routine) ((MonoBehaviour)component).StartCoroutine(routine); }
		finally { UnityEngine.Object.Destroy(button.transform.root.gameObject); }
	}

	public static int Main(string[] args)
	{
		string data = Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Path.GetTempPath(), "carrom-data");
		Boot(data);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Execute(line, Console.Out)) break;
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
		PlayerPrefs.Save();
		Server.Stop();
		return 0;
	}
}
