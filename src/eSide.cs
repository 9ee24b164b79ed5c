/// <summary>
/// Names three directions, left, right and forward, valued zero to two.
/// </summary>
public enum eSide
{
	SIDE_LEFT,
	SIDE_RIGHT,
	SIDE_FORWARD
}
