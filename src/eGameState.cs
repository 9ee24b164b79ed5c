/*
 * In-game, paused and mission-over states, numbered 0 to 2.
 */
using UnityEngine;

public enum eGameState
{
	GS_INGAME = 0,
	GS_PAUSE_MENU,
	GS_MISSION_OVER
};
