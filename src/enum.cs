/// <summary>
/// Int enums for source tools, capsule axes, vector blend and compare modes, and shape kinds, each
/// starting at 0.
/// </summary>
public enum DCCApplication : int
{
	Max = 0,
	Maya = 1,
	HumanIK = 2,
	Custom = 3,
}
public enum CapsuleDirection : int
{
	X = 0,
	Y = 1,
	Z = 2,
}
public enum VectorInterpolationMode : int
{
	Lerp = 0,
	Slerp = 1,
}
public enum VectorComparisonMode : int
{
	Dot = 0,
	Angle = 1,
}
public enum ShapeType : int
{
	None = 0,
	Box = 1,
	Capsule = 2,
	Sphere = 3,
}
