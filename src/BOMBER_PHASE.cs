/// <summary>
/// Bomber phases, with NO at -1 as the no-phase value.
/// </summary>
public enum BOMBER_PHASE
{
	NO = -1,
	MOVE,
	DESCENT,
	DEATH_START,
	DEATH_LOOP,
	ESCAPE,
}
