using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests : EngineTest
{
	static void StartMenuScene()
	{
		ResolutionProcessor.bResProcessorInitiated = false;
		EngineLoop.SceneLoader = Scenes.Create;
		EngineLoop.LoadScene(Scenes.Menu);
		EngineLoop.Step(2);
	}

	[Fact]
	public void InitMenuPicksThePrefabOfTheResolutionAndLoadsTheSavedSettings()
	{
		PlayerPrefs.SetFloat("sound_volume", 0.2f);
		PlayerPrefs.SetFloat("music_volume", 0.7f);
		PlayerPrefs.SetFloat("mouse_sensitivity", 0.9f);
		PlayerPrefs.SetInt("AutoAimOn", 0);
		Screen.width = 480;
		Screen.height = 320;
		StartMenuScene();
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

		EngineLoop.Reset();
		Screen.width = 960;
		Screen.height = 640;
		StartMenuScene();
		Assert.Contains("MenuPrefab/Menu_HD", Resources.Requested);
		Assert.True(Globals.isHDScreen);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void WithNothingSavedTheSettingsAreTheDefaults()
	{
		StartMenuScene();
		Assert.Equal(0.5f, Globals.gSoundVol);
		Assert.Equal(0.5f, Globals.gMusicVol);
		Assert.Equal(Globals.gDefaultMouseSensitivity, Globals.gMouseSensitivity);
	}

	[Theory]
	[InlineData(960, 640, "960_640")]
	[InlineData(640, 1136, "1136_640")]
	[InlineData(800, 480, "854_480")]
	[InlineData(2048, 1536, "1024_768")]
	[InlineData(1920, 1080, "1136_640")]
	public void ResolutionProcessorPicksTheNearestLayout(int width, int height, string suffix)
	{
		Screen.width = width;
		Screen.height = height;
		ResolutionProcessor.init_resolution_Suffix();
		Assert.Equal(suffix, ResolutionProcessor.resolution_suffix);
		Assert.True(ResolutionProcessor.bResProcessorInitiated);
	}

	[Fact]
	public void LoadTextResourceFillsTheTextsOfTheLanguageAsked()
	{
		Globals.LoadTextResource(Languages.French);
		string text;
		Assert.True(Globals.gtxtRresources.TryGetValue("on_txt", out text));
		Assert.Equal("OUI", text);
		Globals.LoadTextResource((Languages)0);
		Assert.Equal("ON", Globals.gtxtRresources["on_txt"]);
		Globals.LoadTextResource(Languages.Language5);
		Assert.Equal("ON", Globals.gtxtRresources["on_txt"]);
		Assert.False(Globals.gtxtRresources.TryGetValue("no_such_key", out text));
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
		Assert.Equal(24, frames);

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
