/*
 * Three fantasy entries numbered 0 to 2; MAX_FANTASY equals three.
 */
using UnityEngine;

public enum eFantasy
{
	FANTASY_1=0,
	FANTASY_2,
	FANTASY_3,
	MAX_FANTASY
}
