// Each test starts on an empty scene, a fresh clock and saved data of its own.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
	protected EngineTest()
	{
		EngineLoop.Reset();
		// A fixed seed makes enemy timings and hits repeat from run to run.
		UnityEngine.Random.seed = 0;
		Debug.Echo = false;
		Screen.width = 960;
		Screen.height = 640;
		// Every test uses the same file, so DeleteAll is what keeps one test's saves out of the
		// next.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "unity-game-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		ForgetSingletons();
		// a purchase armed by one test does not pay in the next
		typeof(IABAndroid).GetField("s_succeedNext", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
	}

	// A fresh start of the game: what is saved is read again from the file.
	protected static void Restart()
	{
		EngineLoop.Reset();
		// Unlike the constructor, nothing is deleted, so saved data survives.
		PlayerPrefs.Reload();
		ForgetSingletons();
	}

	// The game's data singletons live as long as the process: a new start builds them again.
	static void ForgetSingletons()
	{
		foreach(Type type in new[] { typeof(PlayerData), typeof(Weapon), typeof(Items), typeof(Bank), typeof(Packs), typeof(storyboardData) })
		{
			// With the instance cleared, the next Instance call builds the data again from
			// PlayerPrefs.
			type.GetField("m_Instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}
		Globals.gLevelsUnlocked = 1;
		Globals.gCurrentLevelNo = 0;
		Globals.gIsAutoAimOn = true;
		Globals.eGameMode = GameMode.NORMAL_MODE;
		Globals.moveToLevelSectionScreen = false;
		// the layout of the 960x640 screen, as a new start has it before the menu picks one
		ResolutionProcessor.bResProcessorInitiated = false;
		ResolutionProcessor.resolution_suffix = "960_640";
		Globals.isHDScreen = true;
	}
}
