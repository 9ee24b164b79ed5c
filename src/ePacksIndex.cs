/*
 * Three packs numbered 0 to 2; MAX_PACKS_COUNT equals three.
 */
using UnityEngine;

public enum ePacksIndex
{
	PACK1 = 0,
	PACK2,
	PACK3,
	MAX_PACKS_COUNT
}
