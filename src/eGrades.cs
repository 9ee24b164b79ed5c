/*
 * Grades D to A plus numbered 0 to 4; NONE is -1 and TOTAL_GRADES is five.
 */
using UnityEngine;

public enum eGrades
{
	NONE = -1,
	GRADE_D = 0,
	GRADE_C ,
	GRADE_B ,
	GRADE_A ,
	GRADE_A_PLUS ,
	TOTAL_GRADES
};
