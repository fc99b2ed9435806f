// Starts the game as the start does, in a fresh data folder, for each test.
using System;
using System.IO;
using UnityEngine;

static class GameRun
{
	/// <summary>A first start: empty data folder, scene 0 loaded, then the given game time.</summary>
	public static void FirstStart(float seconds = 12f, string device = null)
	{
		EngineLoop.Reset();
		string dir = Path.Combine(Path.GetTempPath(), "carrom-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DEVICE", device);
		GameStart.Boot(dir);
		EngineLoop.Run(seconds);
	}

	/// <summary>Runs a typed command as the start does and returns what it printed.</summary>
	public static string Command(string line)
	{
		var output = new StringWriter();
		GameStart.Execute(line, output);
		return output.ToString();
	}
}
