// The scenes' root objects that the game's code finds by name, each with the game's component the code
// expects on it. Scenes themselves (geometry, art) are not written: a level's objects come from the view
// files Levels/Mission (Levels/CarChase for a chase, Levels/TimeAttack for a time-attack level) and
// Levels/GameMainScene, whose children become the scene's roots.
using System;
using UnityEngine;

public static class Scenes
{
	public const string Menu = "MenuSystem";
	// the chases among the missions (Highway_Chase, Night_Chase)
	public static readonly string[] CarLevels = { "Mission3", "Mission7" };

	public static void Create(string scene)
	{
		switch(scene)
		{
		case Menu:
			new GameObject("MainMenuCamera").AddComponent<Camera>();
			new GameObject("music").AddComponent<MusicController>();
			new GameObject("SoundManager").AddComponent<SoundManager>();
			new GameObject("DVDLaunch").AddComponent<DVDLaunch>();
			new GameObject("InitMenu").AddComponent<InitMenu>();
			break;
		case "Loading":
			new GameObject("LevelLoader").AddComponent<LevelLoader>();
			break;
		case "StoryBoard":
			new GameObject("StoryBoard").AddComponent<StoryBoard>();
			break;
		case "GameMainScene":
			Unpack("Levels/GameMainScene");
			break;
		default:
			if(Array.IndexOf(CarLevels, scene) >= 0)
			{
				Unpack("Levels/CarChase");
			}
			else if(Array.IndexOf(Globals.LevelNames, scene) >= 0)
			{
				Unpack("Levels/Mission");
			}
			else if(Array.IndexOf(Globals.TimeTrialLevelNames, scene) >= 0)
			{
				Unpack("Levels/TimeAttack");
			}
			else
			{
				Debug.LogWarning("The player has no scene " + scene);
			}
			break;
		}
	}

	// A level started by name gets what the menu's level selection sets for it (MenuController's
	// SetLevelParameter): story mode and its mission number, or arcade mode for a time-attack level.
	public static void SelectLevel(string scene)
	{
		int story = Array.IndexOf(Globals.LevelNames, scene);
		int arcade = Array.IndexOf(Globals.TimeTrialLevelNames, scene);
		if(story < 0 && arcade < 0)
		{
			return;
		}
		Globals.eGameMode = arcade >= 0 ? GameMode.ARCADE_MODE : GameMode.NORMAL_MODE;
		Globals.gCurrentLevelNo = Math.Max(story, 0);
		PlayerData.Instance.SetFantasyNo(arcade >= 0 ? 1 : 0);
		PlayerData.Instance.SetMissionNo(arcade >= 0 ? arcade : story);
	}

	// the view's children become roots of the scene
	static void Unpack(string view)
	{
		GameObject container = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(view));
		foreach(Transform root in container.transform)
		{
			root.parent = null;
		}
		UnityEngine.Object.DestroyImmediate(container);
	}
}
