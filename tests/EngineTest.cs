// Each test starts on an empty scene, a fresh clock and saved data of its own.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
	protected EngineTest()
	{
		EngineLoop.Reset();
		Debug.Echo = false;
		Screen.width = 960;
		Screen.height = 640;
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "unity-game-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
	}

	// A fresh start of the game: what is saved is read again from the file.
	protected static void Restart()
	{
		EngineLoop.Reset();
		PlayerPrefs.Reload();
	}
}
