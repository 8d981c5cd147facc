/// <summary>
/// Bomber animation indices; NO is -1 and ALL counts the rest.
/// </summary>
public enum BOMBER_ANIM
{
	NO = -1,
	MOVE,
	ATTACK,
	DEATH_START,
	DEATH_LOOP,
	ALL,
}
