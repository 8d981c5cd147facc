/// <summary>
/// Click actions passed to IF_Interface.Click. NO and NONE are one value, -1: a NOT_ENOUGH_OK
/// button whose value is -1 re-dispatches nothing.
/// </summary>
public enum IF_ACTION
{
	NO = -1,
	NONE = NO,
	NEXT_LEVEL,
	SHOP,
	ANIMATION,
	/// <summary>
	/// 3: ShopLogic gives the not-enough popup of the charge menu the value 3, which NOT_ENOUGH_OK
	/// re-dispatches as an action with value 1, the same pair the fail popup uses there.
	/// </summary>
	START_LEVEL = 3,
	BACK_SHOP,
	BUY_PLANT,
	BUY_SPEC,
	BUY_SUPER,
	BUY_COIN,
	/// <summary>
	/// The not-enough popup's buy button: the same action as BUY_COIN (the handlers route only that
	/// name to ShopLogic.BuyCoin, with the pack as value).
	/// </summary>
	BUY_COINS = BUY_COIN,
	NOT_ENOUGH_OK,
	SELECT_1,
	SELECT_2,
	SELECT_3,
	CHEAT,
	CAPTAIN_BUY,
	UPGRADE_BUY,
	FAILED_BONUS_YES
}
