/*
 * Tracks one shop purchase for analytics in three static fields and logs events through
 * FlurryBinding.LogEvent. ShopLogic sets the source and item with Start and the coin pack with
 * NotEnough or TryBuy. BuyOK, CloseNotEnough or BuyResult then closes the record, and each of them
 * resets all three fields to UNDEFINED. Event names embed the enum names, e.g. "Buy_" plus the
 * item name plus "_from_Shop".
 */
using UnityEngine;

public enum STAT_START
{
	UNDEFINED = -1,
	SHOP_1_2 = 0,
	MORE_CHARGES = 1,
	SHOP_3 = 2,
}

public class ShopStat
{
	public static STAT_START start = STAT_START.UNDEFINED;
	public static STAT_ITEM item = STAT_ITEM.UNDEFINED;
	public static STAT_COIN coin = STAT_COIN.UNDEFINED;

	private static void Reset ()
	{
		start = STAT_START.UNDEFINED;
		item = STAT_ITEM.UNDEFINED;
		coin = STAT_COIN.UNDEFINED;
	}

	public static void Start (STAT_START start, STAT_ITEM item)
	{
		ShopStat.start = start;
		ShopStat.item = item;
	}

	public static void BuyOK ()
	{
		// Logs only when neither NotEnough nor TryBuy has set a coin since the last reset.
		if (coin == STAT_COIN.UNDEFINED) {
			if (start == STAT_START.SHOP_1_2)
				FlurryBinding.LogEvent ("Buy_" + item + "_from_Shop");
			if (start == STAT_START.MORE_CHARGES)
				FlurryBinding.LogEvent ("Buy_" + item + "_from_More_Charges");
		}
		Reset ();
	}

	public static void NotEnough (STAT_COIN coin)
	{
		ShopStat.coin = coin;
	}

	public static void CloseNotEnough ()
	{
		if (start == STAT_START.SHOP_1_2)
			FlurryBinding.LogEvent ("Cancel_Buy_Coins_Buy_" + item + "_from_Shop");
		if (start == STAT_START.MORE_CHARGES)
			FlurryBinding.LogEvent ("Cancel_Buy_Coins_Buy_" + item + "_from_More_Charges");
		Reset ();
	}

	public static void TryBuy (STAT_COIN coin)
	{
		// With no Start before it, this is a direct coin-shop purchase, so the record becomes
		// SHOP_3 with this coin. Otherwise only a click is logged, and the coin set earlier by
		// NotEnough is kept.
		if (start == STAT_START.UNDEFINED) {
			start = STAT_START.SHOP_3;
			ShopStat.coin = coin;
		} else {
			if (start == STAT_START.SHOP_1_2)
				FlurryBinding.LogEvent ("Click_Buy_Coins_Buy_" + item + "_from_Shop");
			if (start == STAT_START.MORE_CHARGES)
				FlurryBinding.LogEvent ("Click_Buy_Coins_Buy_" + item + "_from_More_Charges");
		}
	}

   public static void BuyResult (bool result) {
		if (start == STAT_START.SHOP_3) {
			// SHOP_3 purchases of the SUPER coin are not logged.
			if (coin != STAT_COIN.SUPER) {
				if (result)
					FlurryBinding.LogEvent ("Buy_" + coin + "_from_Shop");
				else
					FlurryBinding.LogEvent ("Fail_Buy_" + coin + "_from_Shop");
			}
		} else {
			// Any other source means the pack was bought from the not-enough popup; item events
			// are added on success.
			if (result)
				FlurryBinding.LogEvent ("Buy_" + coin + "_from_Shop_Not_enought");
			else
				FlurryBinding.LogEvent ("Fail_Buy_" + coin + "_from_Shop_Not_enought");
			
			if (start == STAT_START.SHOP_1_2) {
				if (result)
					FlurryBinding.LogEvent ("Buy_Coins_Buy_" + item + "_from_Shop");
			}
			if (start == STAT_START.MORE_CHARGES) {
				if (result)
					FlurryBinding.LogEvent ("Buy_Coins_Buy_" + item + "_from_More_Charges");
			}
		}
		Reset ();
	}
}
