/// <summary>
/// Store item indices from zero; ShopLogic handles 5–6, 7 and 8–10 specially, and ALL is their
/// count.
/// </summary>
public enum APvDZ_ITEM
{
	HANDFUL = 0,
	POUCH,
	POT,
	CHEST,
	HEAP,
	DONATE_3,
	DONATE_5,
	UPGRADE,
	SECRET_1,
	SECRET_2,
	SECRET_3,
	ALL
}
