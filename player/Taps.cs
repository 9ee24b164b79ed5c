// Typed input, one line a person's action:
//   <name> [argument]   taps the active button of that name, or the active button that calls the handler of
//                       that name (with the argument as its methodIndex), as a finger can
//   swipe <dx> <dy> <frames>  a finger moving across the screen that many pixels a frame
//   tilt <x> <y> <z>    holds the device so that Input.acceleration reads that
//   type <text>         types into the active text field
//   drag <name> <value> moves the active slider of that name to the value (0..1)
//   hold <name> <frames> keeps a finger on the active button of that name for that many frames
//   wait <frames>       lets frames pass
//   show <name>         prints what the active text of that name says, as a person reads the screen
using System;
using System.Globalization;
using UnityEngine;

public static class Taps
{
	public const int FramesBetweenTaps = 10;

	public static void Do(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 2);
		string name = words[0];
		string argument = words.Length > 1 ? words[1] : null;
		switch(name)
		{
		case "wait":
			EngineLoop.Step(int.Parse(argument));
			return;
		case "type":
			foreach(UITextField field in UnityEngine.Object.FindObjectsOfType(typeof(UITextField)))
			{
				field.Text = argument ?? "";
				return;
			}
			Console.WriteLine("no text field on screen");
			return;
		case "show":
			foreach(SpriteText text in UnityEngine.Object.FindObjectsOfType(typeof(SpriteText)))
			{
				if(text.name == argument)
				{
					Console.WriteLine(argument + ": " + text.Text);
				}
			}
			return;
		case "hold":
			string[] hold = argument.Split(' ');
			foreach(UIButton button in UnityEngine.Object.FindObjectsOfType(typeof(UIButton)))
			{
				if(button.name == hold[0])
				{
					button.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
					EngineLoop.Step(int.Parse(hold[1]));
					button.SetControlState(UIButton.CONTROL_STATE.NORMAL);
					return;
				}
			}
			Console.WriteLine("no button " + hold[0] + " on screen");
			return;
		case "swipe":
			string[] swipe = argument.Split(' ');
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(Screen.width / 2, Screen.height / 2), deltaTime = Time.deltaTime,
				deltaPosition = new Vector2(float.Parse(swipe[0], CultureInfo.InvariantCulture), float.Parse(swipe[1], CultureInfo.InvariantCulture)) } };
			EngineLoop.Step(int.Parse(swipe[2]));
			Input.touches = new Touch[0];
			return;
		case "tilt":
			string[] tilt = argument.Split(' ');
			Input.acceleration = new Vector3(float.Parse(tilt[0], CultureInfo.InvariantCulture), float.Parse(tilt[1], CultureInfo.InvariantCulture), float.Parse(tilt[2], CultureInfo.InvariantCulture));
			return;
		case "drag":
			string[] slider = argument.Split(' ');
			foreach(UISlider bar in UnityEngine.Object.FindObjectsOfType(typeof(UISlider)))
			{
				if(bar.name == slider[0])
				{
					bar.Value = float.Parse(slider[1], CultureInfo.InvariantCulture);
					return;
				}
			}
			Console.WriteLine("no slider " + slider[0] + " on screen");
			return;
		}
		foreach(AutoSpriteControlBase control in UnityEngine.Object.FindObjectsOfType(typeof(AutoSpriteControlBase)))
		{
			if(control.name == name && control.Tap())
			{
				return;
			}
		}
		// the handler form: a control on screen that calls this handler, with this argument as its index
		int index;
		bool indexed = int.TryParse(argument, out index);
		foreach(AutoSpriteControlBase control in UnityEngine.Object.FindObjectsOfType(typeof(AutoSpriteControlBase)))
		{
			if(control.methodToInvoke == name && control.scriptWithMethodToInvoke != null && control.scriptWithMethodToInvoke.enabled
				&& (argument == null || (indexed && control.methodIndex == index)) && control.Tap())
			{
				return;
			}
		}
		Console.WriteLine("nothing on screen answers " + line);
	}
}
