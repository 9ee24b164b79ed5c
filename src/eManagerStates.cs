/*
 * Alive and dead manager states; MS_COUNT equals two.
 */
using UnityEngine;

public enum eManagerStates
{
	MS_ALIVE 				= 0,
	MS_DEAD,
	MS_COUNT
};
