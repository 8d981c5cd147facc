/// <summary>
/// Comic text identifiers, with UNKNOWN at -1 and ALL as their count.
/// </summary>
public enum COMICS_TEXT
{
	UNKNOWN = -1,
	KABOOM,
	GODLIKE,
	SMASHED,
	CLINK,
	POW,
	FLASH,
	FREEZE,
	STUN,
	POISON,
	SEEDS,
	ROCKS,
	COINS_SILVER,
	COINS_GOLD,
	ATTACK,
	ALL,
}
