using UnityEngine;

public enum eInfoScreen
{
	INFO_ABOUT = 0,
	INFO_CREDITS,
}
