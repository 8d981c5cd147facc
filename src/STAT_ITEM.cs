/// <summary>
/// Shop items for analytics. 0-13 are the plant ranks by shop place * 2 + level (shop places:
/// sunflower, tomato, pumpkin, peas, cucumber, corn, pepper), 14-20 the seven charge packs in
/// ShopLogic.BuySpec's order, 21-22 the two supers. The names appear in the event texts.
/// </summary>
public enum STAT_ITEM
{
	UNDEFINED = -1,
	SUNFLOWER_1,
	SUNFLOWER_2,
	TOMATO_1,
	TOMATO_2,
	PUMPKIN_1,
	PUMPKIN_2,
	PEAS_1,
	PEAS_2,
	CUCUMBER_1,
	CUCUMBER_2,
	CORN_1,
	CORN_2,
	PEPPER_1,
	PEPPER_2,
	FIRST_AID_1,
	FIRST_AID_3,
	UNTOUCHABLE_1,
	UNTOUCHABLE_3,
	AIRSTRIKE_1,
	AIRSTRIKE_3,
	ALL_CHARGES_5,
	SUPER_RANK,
	SUPER_RELOAD,
}
