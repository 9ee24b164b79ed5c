// Stand-in for Unity's immediate-mode GUI (OnGUI): drawing does nothing, and a button answers true only
// in the next frame's OnGUI after the host pressed the button with that text (GUI.Press).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour { }
	public class GUITexture : GUIElement { public Texture texture; public Color color = Color.gray; }
	public class GUIText : GUIElement { public string text = ""; }
	public class GUISkin : ScriptableObject { }
	public class GUIStyle { }
	public sealed class GUILayoutOption { }

	public static class GUI
	{
		static readonly HashSet<string> s_pressed = new HashSet<string>();
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin;
		public static bool enabled = true;

		public delegate void WindowFunction(int id);

		// The host presses the button with this text; it answers true in the next frame's OnGUI.
		public static void Press(string text) { s_pressed.Add(text); }

		internal static bool Pressed(string text) { return s_pressed.Contains(text); }

		internal static void EndFrame() { s_pressed.Clear(); }

		public static void DrawTexture(Rect position, Texture image) { }
		public static void Box(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return Pressed(text); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			func(id);
			return clientRect;
		}
	}

	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed(text); }
	}
}
