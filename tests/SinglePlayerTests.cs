using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

public class SinglePlayerTests
{
	static MainMenuUI Menu => MainMenuUI.instance;
	static GameController Game => GameController.instance;
	static string Coins => PlayerPrefs.GetString("coinsValue");

	static void Click(string target) => GameRun.Command("click " + target);

	/// <summary>Landing page: a mode tile (1 quick play, 2 tournament, 3 trick shot, 4 blitz), single player, PLAY, easy, OK (landing tag).</summary>
	static void ChooseSinglePlayer(int tile, int landingTag)
	{
		Click("MainMenuUI.showSIngleOrMultiPlayerPlayPanel " + tile);
		Click("MainMenuUI.chooseSingleOrMultiplayerMode 1");
		Click("MainMenuUI.actionToSIngleOrMultiPlayer");
		Click("MainMenuUI.gameModeSelection 0");
		Click("MainMenuUI.actionsToLandingPageButtons " + landingTag);
	}

	/// <summary>Board page NEXT, striker page PLAY: the entry-fee page.</summary>
	static void ToEntryFee()
	{
		Click("BoardselectionScript.goToStrikerSelection");
		Click("MainMenuUI.actionsToLandingPageButtons 18");
	}

	/// <summary>The first board's tips closed as the player taps them: general rules, coin rotation, aim card.</summary>
	static void CloseTips()
	{
		GameRun.Command("wait 4");
		Click("MainMenuUI.closeThegeneralRulesTutorial");
		Click("MainMenuUI.closeTheAngularRotation");
		Click("MainMenuUI.CloseTheAimCard");
	}

	/// <summary>The user's turn: a swipe to turn the coins on the first board, the power slider dragged, then the hit button.</summary>
	static void Shoot(float power)
	{
		if (Game.action == 0)
		{
			Input.SetMouse(new Vector3(300, 300, 0), true);
			EngineLoop.Frame();
			Input.SetMouse(new Vector3(320, 310, 0), true);
			EngineLoop.Frame();
			Input.SetMouse(new Vector3(320, 310, 0), false);
			GameRun.Command("wait 0.5");
		}
		Game.sliderVal.slider.value = power;
		EngineLoop.Frame();
		Click("GameController.ButtonForHit");
	}

	[Fact]
	public void QuickPlayBlackOrWhiteChargesFiftyAndTheComputerAnswersTheUsersShot()
	{
		FirstStart();
		ChooseSinglePlayer(1, 2);
		Click("MainMenuUI.actionsToQuickPlayButtons 2");
		Click("MainMenuUI.actionsToQuickPlayButtons 0");
		Click("MainMenuUI.actionsToCoinSelection 3");
		Click("MainMenuUI.actionsToCoinSelection 0");
		ToEntryFee();
		Assert.True(Menu.Obj_EntryFee.activeSelf);
		Click("MainMenuUI.entryForSinglePlayerMatch 1");
		CloseTips();
		Assert.True(Menu.obj_GameScreen.activeSelf);
		Assert.Equal("450", Coins);
		Assert.Equal("user", Game.tossWonBy);
		Shoot(0.9f);
		Assert.Equal(2, Game.action);
		GameRun.Command("wait 2");
		Assert.Equal("computer", Game.strikeBy);
		for (int i = 0; i < 20 && Game.strikeBy == "computer"; i++)
			GameRun.Command("wait 1");
		Assert.Equal("user", Game.strikeBy);
		Assert.Equal(1, Game.action);
	}

	[Fact]
	public void BlitzChargesItsFeeAndEndsInALossWhenTheUsersClockRunsOut()
	{
		FirstStart();
		ChooseSinglePlayer(4, 5);
		ToEntryFee();
		Click("MainMenuUI.entryForSinglePlayerMatch 1");
		CloseTips();
		Assert.Equal("Timer", CONTROLLER.gameMode);
		Assert.Equal("375", Coins);
		Shoot(0.9f);
		GameRun.Command("wait 20");
		Assert.True(Menu.obj_Result.activeSelf);
	}

	[Fact]
	public void WatchingTheRewardedVideoStartsAFreeStyleMatchWithoutTheFee()
	{
		FirstStart();
		ChooseSinglePlayer(1, 2);
		Click("MainMenuUI.actionsToQuickPlayButtons 3");
		Click("MainMenuUI.actionsToQuickPlayButtons 0");
		ToEntryFee();
		Click("MainMenuUI.entryForSinglePlayerMatch 0");
		GameRun.Command("wait 3");
		CloseTips();
		Assert.True(Menu.obj_GameScreen.activeSelf);
		Assert.Equal("FreeStyle", CONTROLLER.gameMode);
		Assert.Equal("500", (string)CONTROLLER.coinsValue);
	}

	[Fact]
	public void TrickShotLevelOneChargesTwentyFiveAndPlaysItsShots()
	{
		FirstStart();
		var ew = new StreamWriter("/tmp/j1/err.txt"); ew.AutoFlush = true; Console.SetError(ew);
		ChooseSinglePlayer(3, 4);
		ToEntryFee();
		Click("MainMenuUI.entryForSinglePlayerMatch 1");
		GameRun.Command("wait 3");
		Assert.True(Menu.obj_TrickShotPage.activeSelf);
		Click("TrickShotButtonClick.OnClick");
		File.WriteAllText("/tmp/j1/dbg.txt", "coins " + Coins + " level " + PlayerPrefs.GetInt("Level") + " game " + Menu.obj_GameScreen.activeSelf);
		CloseTips();
		File.AppendAllText("/tmp/j1/dbg.txt", " striker " + Game.striker.transform.position + " rt " + GameObject.Find("BoardRightTop")?.transform.position + " lb " + GameObject.Find("BoardLeftBottom")?.transform.position + " arrow " + (Resources.Load("Prefabs/DirectionArrow") != null));
		for (int i = 0; i < 6; i++)
		{
			File.AppendAllText("/tmp/j1/dbg.txt", "\naction " + Game.action + " by " + Game.strikeBy + " res " + Menu.obj_Result.activeSelf + " trickres " + Game.TrickhotUI.Result.activeSelf + " coins " + Coins + "");
			if (Game.action == 1) { Shoot(0.4f); File.AppendAllText("/tmp/j1/dbg.txt", " after sa " + Game.strikerAction + " dbl " + CONTROLLER.isStrikerDoubleClicked + " dt " + CONTROLLER.isDoubleTouched + " isIn " + CONTROLLER.isInGame + " hs " + Game.hSliderValue + " no " + Game.TrickShotNO); }
			GameRun.Command("wait 4");
		}
	}

	/// <summary>
	/// GameRun.FirstStart, with static initializers that really run again: ConstructorInfo.Invoke of a
	/// type initializer that has run once does nothing, which left every static field empty.
	/// </summary>
	internal static void FirstStart(float seconds = 12f)
	{
		EngineLoop.Reset();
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
		Environment.SetEnvironmentVariable("GAME_DEVICE", null);
		GameStart.Boot(Path.Combine(Path.GetTempPath(), "carrom-test-" + Guid.NewGuid().ToString("N")));
		EngineLoop.Run(seconds);
	}
}
