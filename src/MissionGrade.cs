using UnityEngine;

// The grades the mission objectives ask for, by their medal names.
public static class MissionGrade
{
	public const eGrades SilverB = eGrades.GRADE_B;
	public const eGrades GoldA = eGrades.GRADE_A;
	public const eGrades PlatinumAPlus = eGrades.GRADE_A_PLUS;
	public const eGrades DiamondS = eGrades.GRADE_A_PLUS;
}
