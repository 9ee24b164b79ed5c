/*
 * Names a single tutorial screen, the main menu's, as zero.
 */
using UnityEngine;

public enum eTutorialScreens
{
	TUTORIAL_MAINMENU = 0
}
