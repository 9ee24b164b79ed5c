/// <summary>
/// Tracer kinds for enemy and player; TT_COUNT equals two, their count.
/// </summary>
public enum eTracerType
{
	TT_ENEMY = 0,
	TT_PLAYER = 1,
	TT_COUNT = 2
}
