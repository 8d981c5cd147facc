/// <summary>
/// Bird enemy phases, with NO at -1 and ALL as the count of the rest.
/// </summary>
public enum BIRD_ENEMY_PHASE
{
	NO = -1,
	MOVE,
	MOVE_2,
	SPECIAL_START,
	SPECIAL_LOOP,
	SPECIAL_END,
	ATTACK_START,
	ATTACK_LOOP,
	DEATH,
	PREPEAR_FALL,
	START_FALL,
	FALL,
	ALL,
}
