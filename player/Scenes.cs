// The scenes' root objects that the game's code finds by name, each with the game's component the code
// expects on it. Scenes themselves (geometry, art) are not written.
using UnityEngine;

public static class Scenes
{
	public const string Menu = "MenuSystem";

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
		default:
			Debug.LogWarning("The player has no scene " + scene);
			break;
		}
	}
}
