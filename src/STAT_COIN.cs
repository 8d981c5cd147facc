/// <summary>
/// Paid items for analytics, 0-10 in APvDZ_ITEM's order; SUPER (7) is the full-version upgrade.
/// </summary>
public enum STAT_COIN
{
	UNDEFINED = -1,
	HANDFUL,
	POUCH,
	POT,
	CHEST,
	HEAP,
	DONATE_3,
	DONATE_5,
	SUPER,
	SECRET_1,
	SECRET_2,
	SECRET_3,
}
