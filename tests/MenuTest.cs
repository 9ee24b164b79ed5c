using UnityEngine;

// The menu scene as the player starts it, walked by typed taps and read as a person reads the screen.
public abstract class MenuTest : EngineTest
{
	protected static void StartMenu()
	{
		EngineLoop.SceneLoader = Scenes.Create;
		EngineLoop.LoadScene(Scenes.Menu);
		// Five frames let the menu scene run its first updates before any tap is read.
		EngineLoop.Step(5);
	}

	protected static void Tap(string what)
	{
		Taps.Do(what);
		// Every tap is followed by the same frame gap, so screens opened by one tap are up before
		// the next.
		EngineLoop.Step(Taps.FramesBetweenTaps);
	}

	protected static Transform Find(string name)
	{
		return Utility.FindTransform(GameObject.Find("menu").transform, name);
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<SpriteText>().Text;
	}

	protected static bool Shown(string name)
	{
		return Find(name).gameObject.active;
	}

	protected static bool PopupShows(string key)
	{
		// The popup counts only while it is shown and holds the text for that key.
		return Shown("NotificationPopUp") && Text("notification_msg_text") == Globals.gtxtRresources[key];
	}
}
