using System;
using UnityEngine;
using System.Runtime.InteropServices;

public class InitMenu : MonoBehaviour
{
	
	/// <summary>
	/// Resource path of the menu prefab picked in Start; it stays empty until Start runs.
	/// </summary>
	string MenuPrefab_name = string.Empty;
	string currentMenuName = string.Empty;
	
	/// <summary>
	/// Runs once at start: picks a menu prefab that matches the screen resolution and spawns it,
	/// then spawns the in-app purchase objects and, if enabled, the PlayHaven requester.
	/// </summary>
	void Start () 
	{
		Globals.DEBUG_LOG("****************************Device Miodel *********************"+SystemInfo.deviceModel + " name : " + SystemInfo.deviceName + "type : " + SystemInfo.deviceType +"*****************");
		// Selecting Menu Prefab depending upon the device type with help of "Resolution_Suffix"
		 	
		if(!ResolutionProcessor.bResProcessorInitiated)
		ResolutionProcessor.init_resolution_Suffix();
		
		// The suffix must be set before this check, which is why the init guard comes first. For
		// example, "854_480" gives "MenuPrefab_854_480/Menu_HD", and any suffix that is not listed
		// falls through to the last branch.
		if(ResolutionProcessor.resolution_suffix.Equals("480_320"))
		{
			currentMenuName = "Menu_LD";
			MenuPrefab_name = "MenuPrefab_LD/Menu_LD";
		}
		else if(ResolutionProcessor.resolution_suffix.Equals("854_480"))
		{
			currentMenuName = "Menu_HD";
			MenuPrefab_name = "MenuPrefab_854_480/Menu_HD";
		}
		else
		{
			// for Super HD 
			currentMenuName = "Menu_HD";
			MenuPrefab_name = "MenuPrefab/Menu_HD";
		}
		Globals.InitScreen();
			
		// The chosen path is loaded with the menu bundle passed in, and the instance is renamed to
		// "menu" so its name does not depend on which prefab was chosen.
		GameObject goMenu = (GameObject)Instantiate(Utility.LoadResource(MenuPrefab_name,LoadAssetBundles.abMenuPrefabs));
		goMenu.name = "menu";
		
		Utility.GetMenuSettingData();
		
		// In-App code for Android Specific
		Debug.Log ("Initiating Android In-App prefabs..............!");

		// The listener and manager are renamed so that each has a fixed name.
		GameObject goIABListner = Instantiate(Utility.LoadResource("SDK_Prefabs/IABAndroidEventListener_res",LoadAssetBundles.abResources)) as GameObject;
		Debug.Log("goIABListner :" + goIABListner.name);
		goIABListner.name = "IABAndroidEventListener";
		
		GameObject goIABManger = Instantiate(Utility.LoadResource("SDK_Prefabs/IABAndroidManager_res",LoadAssetBundles.abResources)) as GameObject;
		Debug.Log("goIABManger :" + goIABManger.name);
		goIABManger.name = "IABAndroidManager";
		
		Debug.LogWarning("Globals.gPlayheaven :" + Globals.gPlayheaven);
		// The requester is created only when the global flag is set.
		if(Globals.gPlayheaven)
		{
			Debug.LogWarning("SDK_Prefabs/PlayHavenContentRequester...............................!");
			GameObject goPlayHavenContentRequester = Instantiate(Utility.LoadResource("SDK_Prefabs/PlayHavenContentRequester_res",LoadAssetBundles.abResources)) as GameObject;
			Debug.Log("goPlayHavenContentRequester : " + goPlayHavenContentRequester.name);
			goPlayHavenContentRequester.name = "PlayHavenContentRequester";
		}
		// Placed after all the spawning, so that loaded assets that are no longer referenced can
		// be released.
		Resources.UnloadUnusedAssets();

		Globals.DEBUG_LOG("At the end of INIT MENU script................................!");
	}
}
