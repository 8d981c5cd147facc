/// <summary>
/// Bonus kinds from zero, with AEROBOMB at -1 and TOTAL as the count of the rest.
/// </summary>
public enum BONUS_TYPE
{
	AEROBOMB = -1,
	RELOAD = 0,
	HEALTH,
	FROZE,
	SLOW,
	COIN_SILVER,
	COIN_GOLD,
	POISON,
	EARTHQUAKE,
	TOTAL,
}
