// Starts the game as the start does, in a fresh data folder, for each test.
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

/// <summary>The tests' shared helpers (a test file uses them unqualified through <c>using static GameRun;</c>).</summary>
static class GameRun
{
	public static MainMenuUI Menu => MainMenuUI.instance;
	public static GameController Game => GameController.instance;
	public static GameServer.GameServerState Server => GameStart.Server.State;
	public static string Popup() => Menu.obj_PopUp.popUpTxt.text;
	/// <summary>The saved coins.</summary>
	public static string Coins => PlayerPrefs.GetString("coinsValue");
	/// <summary>Sets one of the device's answers (<c>isInternetOn</c>, …).</summary>
	public static void Device(string name, object value) { lock (AndroidJavaObject.DeviceAnswers) AndroidJavaObject.DeviceAnswers[name] = value; }
	/// <summary>This player on the game server.</summary>
	public static GameServer.User Me() { lock (Server.Sync) return Server.Find(CONTROLLER.solviraUserID); }

	/// <summary>A first start: empty data folder, scene 0 loaded, then the given game time.</summary>
	public static void FirstStart(float seconds = 12f, string device = null)
	{
		EngineLoop.Reset();
		ResetGameStatics();
		string dir = Path.Combine(Path.GetTempPath(), "carrom-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DEVICE", device);
		GameStart.Boot(dir);
		EngineLoop.Run(seconds);
	}

	/// <summary>
	/// The game's static state as a new process has it: every static field back to its initializer. The
	/// initializer is called through a dynamic method: ConstructorInfo.Invoke of a type initializer that
	/// has run once does nothing.
	/// </summary>
	internal static void ResetGameStatics()
	{
		foreach (Type type in typeof(MainMenuUI).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters) continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			if (type.TypeInitializer == null) continue;
			DynamicMethod init = new DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
			ILGenerator il = init.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			((Action)init.CreateDelegate(typeof(Action)))();
		}
	}

	/// <summary>Runs a typed command as the start does and returns what it printed.</summary>
	public static string Command(string line)
	{
		var output = new StringWriter();
		GameStart.Execute(line, output);
		return output.ToString();
	}

	/// <summary>Runs the commands, each one's target live, and returns what they printed.</summary>
	public static string Run(params string[] commands)
	{
		string output = "";
		foreach (string command in commands)
		{
			string said = Command(command);
			Assert.DoesNotContain("no live", said);
			output += said;
		}
		return output;
	}

	public static string Click(string target) => Run("click " + target);

	/// <summary>
	/// The Google sign-in button as that player (when null a new one: the game server is shared by every test), then
	/// that much game time; GPG_PLAYER_ID is cleared after. Returns whether the game is signed in.
	/// </summary>
	public static bool SignInToGoogle(string playerId = null, float seconds = 2f)
	{
		Environment.SetEnvironmentVariable("GPG_PLAYER_ID", playerId ?? "g" + Guid.NewGuid().ToString("N"));
		try { Run("click MainMenuUI.signInToGoogle", "wait " + seconds); }
		finally { Environment.SetEnvironmentVariable("GPG_PLAYER_ID", null); }
		return GoogleRealTime.isSigned;
	}

	/// <summary>What another phone posts to the game server: the form's fields as name, value, name, value…; the answer.</summary>
	public static string Post(params string[] fields)
	{
		var form = new System.Collections.Generic.Dictionary<string, string>();
		for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
		using var http = new System.Net.Http.HttpClient();
		var answer = http.PostAsync(GameStart.Server.BaseUrl + "/unity.php", new System.Net.Http.FormUrlEncodedContent(form)).Result;
		Assert.True(answer.IsSuccessStatusCode);
		return answer.Content.ReadAsStringAsync().Result;
	}
}
