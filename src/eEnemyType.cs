/*
 * Ten enemy kinds numbered 0 to 9; ENEMY_TYPE_COUNT equals ten.
 */
using UnityEngine;

public enum eEnemyType
{
	WhiteSynth 			= 0,
	BlackSynth,
	GreySynth,
	
	Lori,

	BlackCop,
	WhiteCop,

	Cohegan,

	RedSynth,
	GreyCop,
	RedCop,


	ENEMY_TYPE_COUNT
}
