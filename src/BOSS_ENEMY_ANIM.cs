/// <summary>
/// Boss animation indices; NO is -1 and ALL counts the rest.
/// </summary>
public enum BOSS_ENEMY_ANIM
{
	NO = -1,
	IDLE,
	DAMAGE,
	PILOT,
	SPECIAL,
	DEATH,
	ALL,
}
