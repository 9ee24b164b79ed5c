// Typed input, one line a person's action:
//   <name> [argument]   taps the active button of that name, or calls the handler of that name (with its
//                       argument) on the active script that has it, as a prefab button would
//   type <text>         types into the active text field
//   drag <name> <value> moves the active slider of that name to the value (0..1)
//   hold <name> <frames> keeps a finger on the active button of that name for that many frames
//   wait <frames>       lets frames pass
//   show <name>         prints what the active text of that name says, as a person reads the screen
using System;
using System.Globalization;
using System.Reflection;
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
		foreach(MonoBehaviour script in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			MethodInfo handler = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(handler == null || !script.enabled)
			{
				continue;
			}
			ParameterInfo[] parameters = handler.GetParameters();
			object[] values = parameters.Length == 0 ? new object[0]
				: new[] { Convert.ChangeType(argument ?? "0", parameters[0].ParameterType, CultureInfo.InvariantCulture) };
			try
			{
				handler.Invoke(script, values);
			}
			catch(TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return;
		}
		Console.WriteLine("nothing on screen answers " + name);
	}
}
