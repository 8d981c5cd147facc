/// <summary>
/// Dracula phases, with NO at -1 and ALL as the count of the rest.
/// </summary>
public enum DRACULA_PHASE
{
	NO = -1,
	IDLE,
	IDLE_1,
	IDLE_2,
	IDLE_3,
	IDLE_4,
	DEATH,
	DEATH_END,
	ALL,
}
