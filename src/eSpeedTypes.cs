/// <summary>
/// Movement speed kinds; ST_COUNT, valued three, counts the walk, run and crouch entries.
/// </summary>
public enum eSpeedTypes
{
	ST_WALK = 0,
	ST_RUN,
	ST_CROUCH,
	ST_COUNT
}
