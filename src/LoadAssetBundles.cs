using UnityEngine;

// The asset bundles the menu prefabs and the game's resources may come from; none is downloaded in this
// build, so Utility.LoadResource reads from Resources.
public static class LoadAssetBundles
{
	public static AssetBundle abMenuPrefabs = null;
	public static AssetBundle abResources = null;
}
