// Starts the game as the start does, in a fresh data folder, for each test.
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

static class GameRun
{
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
	static void ResetGameStatics()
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
}
