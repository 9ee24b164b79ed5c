/*
 * Tests of the start menu's setup. One starts the menu at a small screen size with saved
 * preferences and checks the chosen prefab, the spawned objects and the loaded globals. One
 * switches the text language, and one steps the engine loop to time Waiter and TimeRange.
 */
using UnityEngine;
using Xunit;

public class StartTests : MenuTest
{
	[Fact]
	public void InitMenuPicksThePrefabOfTheResolutionAndLoadsTheSavedSettings()
	{
		PlayerPrefs.SetFloat("sound_volume", 0.2f);
		PlayerPrefs.SetFloat("music_volume", 0.7f);
		PlayerPrefs.SetFloat("mouse_sensitivity", 0.9f);
		PlayerPrefs.SetInt("AutoAimOn", 0);
		// A 480 by 320 screen is expected to select the LD menu prefab and leave isHDScreen false.
		Screen.width = 480;
		Screen.height = 320;
		StartMenu();
		Assert.Contains("MenuPrefab_LD/Menu_LD", Resources.Requested);
		Assert.False(Globals.isHDScreen);
		Assert.NotNull(GameObject.Find("menu"));
		Assert.NotNull(GameObject.Find("IABAndroidEventListener"));
		Assert.NotNull(GameObject.Find("IABAndroidManager"));
		Assert.NotNull(GameObject.Find("PlayHavenContentRequester"));
		Assert.Equal(0.2f, Globals.gSoundVol);
		Assert.Equal(0.7f, Globals.gMusicVol);
		Assert.Equal(0.9f, Globals.gMouseSensitivity);
		Assert.False(Globals.gIsAutoAimOn);
		Assert.Contains("At the end of INIT MENU script................................!", Debug.Lines);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void LoadTextResourceFillsTheTextsOfTheLanguageAsked()
	{
		Globals.LoadTextResource(Languages.French);
		string text;
		Assert.True(Globals.gtxtRresources.TryGetValue("on_txt", out text));
		Assert.Equal("OUI", text);
		// Loading a second language replaces the French value held under the same key.
		Globals.LoadTextResource(Languages.Language5);
		Assert.Equal("ON", Globals.gtxtRresources["on_txt"]);
		Assert.False(Globals.gtxtRresources.TryGetValue("no_such_key", out text));
		// Dictionary TryGetValue sets the out string to null when the key is missing.
		Assert.Null(text);
	}

	[Fact]
	public void WaiterAndTimeRangeCountTheFrames()
	{
		Waiter waiter = new Waiter();
		waiter.Set(0.5f);
		int frames = 0;
		while(!waiter.Update())
		{
			EngineLoop.Step();
			frames++;
		}
		// The count is the number of steps taken before Update reports done, so it depends on the
		// frame time each EngineLoop.Step advances.
		Assert.Equal(24, frames);

		// GetStart is expected to return the second argument, 1, and the current value lies
		// between the two arguments. The summed frame time may fall one frame short of 1.
		TimeRange range = new TimeRange(2f, 1f);
		Assert.Equal(1f, range.GetStart());
		Assert.InRange(range.GetCurrentValue(), 1f, 2f);
		float seconds = 0f;
		while(!range.Update())
		{
			EngineLoop.Step();
			seconds += Time.deltaTime;
		}
		Assert.InRange(seconds, 1f - Time.deltaTime, 2f);
	}
}
