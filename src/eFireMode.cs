/*
 * Weapon fire modes from semi to shock; nothing is another name for none.
 */
using UnityEngine;
 
public enum eFireMode
{
	none 		= 0,
	semi,
	auto,
	burst,
	launcher,
	spray,
	machine,
	shock,
	nothing = none,
}
