using UnityEngine;
using Xunit;

// A mission as the player loads it (Levels/Mission and Levels/GameMainScene), played through its HUD.
public abstract class LevelTest : EngineTest
{
	protected static void StartMission(string scene)
	{
		EngineLoop.SceneLoader = Scenes.Create;
		EngineLoop.LoadScene(scene);
		// 1.2 s covers the start fader: the player appears at about 1.05 s and the load finishes
		// by 1.2 s.
		EngineLoop.RunSeconds(1.2f);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static void Tap(string button)
	{
		Taps.Do(button);
		// One step lets the tap take effect before the caller checks.
		EngineLoop.Step(1);
	}

	// a finger on the fire button for that long
	protected static void HoldFire(float seconds)
	{
		UIButton fire = Find<UIButton>("FireButton");
		fire.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
		EngineLoop.RunSeconds(seconds);
		fire.SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}

	protected static void RunUntil(System.Func<bool> done, float seconds)
	{
		for(float t = 0f; t < seconds && !done(); t += Time.deltaTime)
		{
			EngineLoop.Step(1);
		}
		// The check after the loop fails the test if the time ran out first.
		Assert.True(done());
	}
}
