using UnityEngine;

public static class MyUtility
{
	public static Transform FindTransform(GameObject root, string name, bool flag)
	{
		return Utility.FindTransform(root, name, flag);
	}
}
