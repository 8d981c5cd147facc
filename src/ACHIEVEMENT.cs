/// <summary>
/// Achievement identifiers numbered from zero, with NO at -1 meaning none and ALL after the last
/// entry as their count; ACHIEVEMENT_TYPE gives three kinds.
/// </summary>
public enum ACHIEVEMENT
{
	NO = -1,
	TOMATO,
	PUMPKIN,
	CUCUMBER,
	CORN,
	CAPTAIN,
	ZOMBOPOLEON,
	DYSON,
	KING,
	DRACULA,
	BONUS,
	PEAS_AMMO,
	EARTHQUAKE,
	RED_PUMPKIN,
	HEALTH,
	INFANTRY_GRENADE,
	PILOT_SLOW,
	GODLIKE,
	LAST_HERO,
	INVINCIBLE,
	FAST_JACKSON,
	CUT_LIANE,
	DESCENT,
	NOSEDIVE,
	POISON,
	CEMETERY,
	THRILLER,
	FIREWORK,
	ICE_GRAVE,
	SLOW_QUICK,
	PRIDE,
	WICK,
	POLKAN,
	ALL,
}

public enum ACHIEVEMENT_TYPE
{
	INSTANT,
	LEVEL,
	GAME,
}
