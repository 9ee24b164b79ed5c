using System;
using UnityEngine;

public static class ResolutionProcessor
{
	// the layouts the menu and HUD prefabs are made for, "<width>_<height>" in landscape
	static readonly int[,] m_resolutions = { {480, 320}, {854, 480}, {960, 640}, {1024, 768}, {1136, 640}, {1024, 600}, {1184, 720}, {1280, 752}, {1280, 800} };
	
	public static bool bResProcessorInitiated = false;
	public static string resolution_suffix = "960_640";
	
	// Picks the layout of the screen: the same size if there is one, else the nearest in shape, then in size.
	public static void init_resolution_Suffix()
	{
		float w = Mathf.Max(Screen.width, Screen.height);
		float h = Mathf.Min(Screen.width, Screen.height);
		float bestScore = float.MaxValue;
		for(int i = 0; i < m_resolutions.GetLength(0); i++)
		{
			float rw = m_resolutions[i, 0], rh = m_resolutions[i, 1];
			float score = 4.0f * Mathf.Abs(Mathf.Log((w / h) / (rw / rh))) + Mathf.Abs(Mathf.Log(h / rh));
			if(score < bestScore)
			{
				bestScore = score;
				resolution_suffix = m_resolutions[i, 0] + "_" + m_resolutions[i, 1];
			}
		}
		bResProcessorInitiated = true;
		Globals.DEBUG_LOG("Resolution " + Screen.width + "x" + Screen.height + " uses layout " + resolution_suffix);
	}
	
	// moves a position measured on this screen to the same place on the layout's screen
	public static void add_res_offset(ref float x, ref float y)
	{
		string[] size = resolution_suffix.Split('_');
		x *= Convert.ToSingle(size[0]) / Mathf.Max(Screen.width, Screen.height);
		y *= Convert.ToSingle(size[1]) / Mathf.Min(Screen.width, Screen.height);
	}
}
