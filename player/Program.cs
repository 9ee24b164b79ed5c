// The start: plays the part of the Unity player for the game's scripts. For the scene it starts with and
// each scene the game loads by name it creates the root objects the game's code finds by name (Scenes.cs),
// runs the player loop frame by frame and prints the game's log. Then it reads typed taps from standard
// input, one a line, as a person's finger (Taps.cs), and runs frames between them.
//   dotnet run --project player [frames] [scene to start with]
using System;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 100;
		EngineLoop.SceneLoader = Scenes.Create;
		string scene = args.Length > 1 ? args[1] : Scenes.Menu;
		Scenes.SelectLevel(scene);
		EngineLoop.LoadScene(scene);
		EngineLoop.Step(frames);
		string line;
		while((line = Console.ReadLine()) != null)
		{
			if(line.Trim().Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line);
			Taps.Do(line.Trim());
			EngineLoop.Step(Taps.FramesBetweenTaps);
		}
		Console.WriteLine("-- " + Time.frameCount + " frames, scene " + Application.loadedLevelName + ", " + EngineLoop.Errors.Count + " errors");
		return EngineLoop.Errors.Count == 0 ? 0 : 1;
	}
}
