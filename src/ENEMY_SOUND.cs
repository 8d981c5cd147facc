/// <summary>
/// Enemy sound kinds, numbered from zero.
/// </summary>
public enum ENEMY_SOUND
{
	DEATH = 0,
	ATTACK,
}
