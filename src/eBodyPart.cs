/*
 * Three body parts numbered from zero; COUNT equals three, their number.
 */
using UnityEngine;

public enum eBodyPart
{
	HEAD = 0,
	BODY,
	GROIN,
	COUNT
}
