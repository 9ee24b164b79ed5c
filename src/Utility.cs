using System;
using UnityEngine;

public static class Utility
{
	// the quality settings the game starts with
	public class InitialConfig
	{
		public bool AntiAliasingEnabled = false;
	}
	public static InitialConfig initial_config = new InitialConfig();
	
	// medals won in each fantasy (MedalController)
	public static int[] MedalCount = new int[(int)eFantasy.MAX_FANTASY];
	
	// Loads an asset by its resource path, from the bundle when there is one, else from Resources.
	public static UnityEngine.Object LoadResource(string path, AssetBundle bundle)
	{
		return LoadResource(path, bundle, null);
	}
	
	public static UnityEngine.Object LoadResource(string path, AssetBundle bundle, Type type)
	{
		UnityEngine.Object asset = null;
		if(bundle != null)
		{
			asset = type == null ? bundle.Load(path) : bundle.Load(path, type);
		}
		if(asset == null)
		{
			asset = type == null ? Resources.Load(path) : Resources.Load(path, type);
		}
		return asset;
	}
	
	// Depth-first search below root, inactive children included, for the object of that name.
	public static Transform FindTransform(Transform root, string name, bool flag = false)
	{
		if(root == null)
		{
			return null;
		}
		foreach(Transform child in root)
		{
			if(child.name == name)
			{
				return child;
			}
			Transform found = FindTransform(child, name, flag);
			if(found != null)
			{
				return found;
			}
		}
		return null;
	}
	
	public static Transform FindTransform(GameObject root, string name, bool flag)
	{
		return FindTransform(root.transform, name, flag);
	}
	
	public static void Log(object msg)
	{
		Globals.DEBUG_LOG(msg);
	}
	
	public static void GetMenuSettingData()
	{
		if( PlayerPrefs.HasKey("sound_volume") ) {
			Globals.gSoundVol = PlayerPrefs.GetFloat("sound_volume");
			Globals.gMusicVol = PlayerPrefs.GetFloat("music_volume");
			Globals.gMouseSensitivity = PlayerPrefs.GetFloat("mouse_sensitivity");
		}
		else {
			Globals.gSoundVol = 0.5f;
			Globals.gMusicVol = 0.5f;
			Globals.gMouseSensitivity = Globals.gDefaultMouseSensitivity;
		}
		if( PlayerPrefs.HasKey("AutoAimOn") ) {
			Globals.gIsAutoAimOn = PlayerPrefs.GetInt("AutoAimOn") == 1;
		}
	}
}
