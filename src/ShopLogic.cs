/*
 * Runs the shop: it spends coins on plant upgrades, super upgrades and special charges, shows a
 * success or not-enough-coins popup, and grants store purchases. When coins fall short, BuyPlant,
 * BuySuper and BuySpec record the attempt in notEnoughtGroup and notEnoughtValue and point the
 * popup at a coin pack. BuyCoin then asks the store for an item, BuyCallback receives the result,
 * and BuyCoins grants it and replays the recorded buy. ShopStat is told of each step for
 * analytics, and notEnoughtGroup returns to zero once a store result is handled.
 */
using UnityEngine;

public class ShopLogic
{
	/// <summary>
	/// Maps an upgrade index 0..6 to its display slot, which picks the stat item, the ShopDesc
	/// entry and a success icon; e.g. index 2 maps to slot 5. It has seven entries, so callers must
	/// pass 0..6.
	/// </summary>
	static int[] _plantOrder = new int[]{
		0,
		1,
		5,
		3,
		4,
		2,
		6,
	};

	/// <summary>
	/// Set when a buy fails for lack of coins, so that BuyCoins can resume that buy once coins
	/// arrive. BuyCoin also sets 5, 6 or 7 for store items, and clears it when the not-enough popup
	/// is not showing.
	/// </summary>
	public static int notEnoughtGroup = 0;// 0-notUpdrade 1-buyPlant 2-buySpec 3-buySpecMore 4-buySuper 5-buyUpgrade 6-donate 7-buySecret
	/// <summary>
	/// Argument of the buy that ran short; BuyCoins passes it back to BuyPlant, BuySpec, BuySuper
	/// or the Click handler.
	/// </summary>
	public static int notEnoughtValue = 0;

	/// <summary>
	/// Raises one plant's level by one if the coins cover the price for its current level;
	/// otherwise it opens the not-enough popup and returns false.
	/// </summary>
	public static bool BuyPlant (int value)
	{
		int plantLevel = Upgrade.GetValue ((UPGRADE_ENTITY)value);
		// PRICE_PLANT holds rows of 8 per level. Columns 0..6 are plants and column 7 is read by
		// BuySuper; e.g. plant 2 at level 1 reads index 1*8+2 = 10.
		int price = CONST.PRICE_PLANT [plantLevel * 8 + value];
		int strPlantsOrder = _plantOrder [value];
		// The stat item is two per display slot plus the current level, e.g. plant 2 (slot 5) at
		// level 1 gives 11.
		ShopStat.Start (STAT_START.SHOP_1_2, (STAT_ITEM)(strPlantsOrder * 2 + plantLevel));

		if (Upgrade.SpendCoins (price)) {
			ShopStat.BuyOK ();
			plantLevel++;
			Upgrade.SetValue ((UPGRADE_ENTITY)value, plantLevel);
			((InterfaceAPvDZ)InputManager.Interface).AfterUpgrade ();
			IF_Menu.Activate (IF_MENU_ID.SUCCESS_BUY, true);
			((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.SHOP_1;
			// ShopDesc has two entries per slot: the first upgrade (new level 1) uses slot*2, and
			// later ones use slot*2+1.
			int id = strPlantsOrder * 2;
			if (plantLevel > 1)
				id++;
			// The localized description must have at least two lines, shown in the first two
			// success texts.
			string[] splitText = ShopDesc.list [id].description [(int)Localization_APvDZ.language].Split ('\n');
			((InterfaceAPvDZ)InputManager.Interface).successText [0].SetText (splitText [0]);
			((InterfaceAPvDZ)InputManager.Interface).successText [1].SetText (splitText [1]);
			((InterfaceAPvDZ)InputManager.Interface).successText [2].SetText (ShopDesc.list [id].price);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [0].SetIndex (plantLevel);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [1].SetIndex (strPlantsOrder);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [2].SetIndex (10);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [3].SetIndex (6);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [4].SetIndex (0);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [5].SetIndex (2);
			InputManager.Interface.ClickSound (1);
			return true;
		} else {
			// Records this buy so that BuyCoins can retry it after coins are bought.
			notEnoughtGroup = 1;
			notEnoughtValue = value;
			IF_Menu.Activate (IF_MENU_ID.NOT_ENOUGH_COINS, true);

			if (APvDZ_Platform.isShopCoins) {
				
				{
					// Localized text 16 is split into at least four pieces, which wrap the
					// shortfall and the pack amount.
					string[] text = LocalizedTexts.values [16].values [(int)Localization_APvDZ.language].Split ('\n');
					// Coins still needed, e.g. a price of 300 with 120 held gives 180.
					int add = price - Upgrade.GetCoins ();
					((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.action = IF_ACTION.BUY_COINS;
					// Walks the packs from index 4 down. Each covering pack overwrites the button
					// value, the stat coin and the text, so the lowest index whose PRICE_COINS
					// value is at least the shortfall wins. If no pack covers it, the button keeps
					// its earlier value and the text is not set here.
					for (int i = 4 ; i >= 0 ; --i) {
						if (add <= CONST.PRICE_COINS [i]) {
							((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.value = i;
							ShopStat.NotEnough ((STAT_COIN)i);
							((InterfaceAPvDZ)InputManager.Interface).notEnoughText.SetText (text [0] + add.ToString () + text [1] + "\n" + text [2] + CONST.PRICE_COINS [i].ToString () + text [3]);
						}
					}
				}
			}
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.menuID = IF_MENU_ID.SHOP_1;
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.value = -1;
			((InterfaceAPvDZ)InputManager.Interface).ChangeBack (false);
		}
		return false;
	}

	/// <summary>
	/// Buys a super upgrade: value 0 sets all seven plants to level 2, and any other value calls
	/// AddDamage.
	/// </summary>
	public static bool BuySuper (int value)
	{
		// Column 7 of row value in PRICE_PLANT, e.g. value 1 reads index 15.
		int price = CONST.PRICE_PLANT [value * 8 + 7];
		// Stat items from 21 on belong to super upgrades.
		ShopStat.Start (STAT_START.SHOP_1_2, (STAT_ITEM)(21 + value));

		if (Upgrade.SpendCoins (price)) {
			ShopStat.BuyOK ();
			if (value == 0) {
				for (int i = 0; i < 7; ++i)
					Upgrade.SetValue ((UPGRADE_ENTITY)i, 2);
			} else
				Upgrade.AddDamage ();

			((InterfaceAPvDZ)InputManager.Interface).AfterUpgrade ();
			IF_Menu.Activate (IF_MENU_ID.SUCCESS_BUY, true);
			((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.SHOP_1;
			// Super upgrade descriptions start at ShopDesc entry 26.
			string[] splitText = ShopDesc.list [value + 26].description [(int)Localization_APvDZ.language].Split ('\n');
			((InterfaceAPvDZ)InputManager.Interface).successText [0].SetText (splitText [0]);
			((InterfaceAPvDZ)InputManager.Interface).successText [1].SetText (splitText [1]);
			((InterfaceAPvDZ)InputManager.Interface).successText [2].SetText (ShopDesc.list [value + 26].price);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [0].SetIndex (3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [1].SetIndex (7);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [2].SetIndex (10);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [3].SetIndex (6);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [4].SetIndex (0);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [5].SetIndex (value);
			InputManager.Interface.ClickSound (1);
			return true;
		} else {
			// Group 4 makes BuyCoins retry BuySuper with the same value.
			notEnoughtGroup = 4;
			notEnoughtValue = value;
			IF_Menu.Activate (IF_MENU_ID.NOT_ENOUGH_COINS, true);

			if (APvDZ_Platform.isShopCoins) {
				
				{
					string[] text = LocalizedTexts.values [16].values [(int)Localization_APvDZ.language].Split ('\n');
					int add = price - Upgrade.GetCoins ();
					((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.action = IF_ACTION.BUY_COINS;
					// Picks the pack the same way as BuyPlant: the lowest index that covers the
					// shortfall.
					for (int i = 4 ; i >= 0 ; --i) {
						if (add <= CONST.PRICE_COINS [i]) {
							((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.value = i;
							ShopStat.NotEnough ((STAT_COIN)i);
							((InterfaceAPvDZ)InputManager.Interface).notEnoughText.SetText (text [0] + add.ToString () + text [1] + "\n" + text [2] + CONST.PRICE_COINS [i].ToString () + text [3]);
						}
					}
				}
			}
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.menuID = IF_MENU_ID.SHOP_1;
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.value = -1;
		}

		return false;
	}

	/// <summary>
	/// Buys special charges; fromShop chooses the stat source and where the popups return, either
	/// the shop page or the charge menu.
	/// </summary>
	public static bool BuySpec (int value, bool fromShop)
	{
		// Stat items from 14 on belong to charges.
		ShopStat.Start (fromShop ? STAT_START.SHOP_1_2 : STAT_START.MORE_CHARGES, (STAT_ITEM)(14 + value));

		int price = CONST.PRICE_SPEC [value];
		if (Upgrade.SpendCoins (price)) {
			ShopStat.BuyOK ();
			// Values pair up per first AddSpec argument: 0 and 1 add 1 and 3 to 2, 2 and 3 add
			// them to 1, 4 and 5 add them to 0, and 6 adds 5 to all three.
			switch (value) {
			case 0:
				Upgrade.AddSpec (2, 1);
				break;
			case 1:
				Upgrade.AddSpec (2, 3);
				break;
			case 2:
				Upgrade.AddSpec (1, 1);
				break;
			case 3:
				Upgrade.AddSpec (1, 3);
				break;
			case 4:
				Upgrade.AddSpec (0, 1);
				break;
			case 5:
				Upgrade.AddSpec (0, 3);
				break;
			case 6:
				Upgrade.AddSpec (0, 5);
				Upgrade.AddSpec (1, 5);
				Upgrade.AddSpec (2, 5);
				break;
			}
			// Only a buy from the shop shows the success popup; from the charge menu the buy
			// completes with just AfterUpgrade and the sound.
			if (fromShop) {
				IF_Menu.Activate (IF_MENU_ID.SUCCESS_BUY, true);
				((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.SHOP_2;
				// Charge descriptions start at ShopDesc entry 14. The third icon maps value by
				// value/2*3 + value%2, e.g. 0→0, 1→1, 2→3, 5→7, 6→9.
				string[] splitText = ShopDesc.list [value + 14].description [(int)Localization_APvDZ.language].Split ('\n');
				((InterfaceAPvDZ)InputManager.Interface).successText [0].SetText (splitText [0]);
				((InterfaceAPvDZ)InputManager.Interface).successText [1].SetText (splitText [1]);
				((InterfaceAPvDZ)InputManager.Interface).successText [2].SetText (ShopDesc.list [value + 14].price);
				((InterfaceAPvDZ)InputManager.Interface).successIcon [0].SetIndex (3);
				((InterfaceAPvDZ)InputManager.Interface).successIcon [1].SetIndex (7);
				((InterfaceAPvDZ)InputManager.Interface).successIcon [2].SetIndex (value / 2 * 3 + value % 2);
				((InterfaceAPvDZ)InputManager.Interface).successIcon [3].SetIndex (6);
				((InterfaceAPvDZ)InputManager.Interface).successIcon [4].SetIndex (0);
				((InterfaceAPvDZ)InputManager.Interface).successIcon [5].SetIndex (2);
			}
			((InterfaceAPvDZ)InputManager.Interface).AfterUpgrade ();
			InputManager.Interface.ClickSound (1);
			return true;
		} else {
			// Group 2 retries BuySpec from the shop. Group 3 falls to the default branch of
			// BuyCoins, which sends a CHEAT click and opens the charge menu.
			notEnoughtGroup = (!fromShop) ? 3 : 2;
			notEnoughtValue = value;
			IF_Menu.Activate (IF_MENU_ID.NOT_ENOUGH_COINS, true);

			if (APvDZ_Platform.isShopCoins) {
				
				{
					string[] text = LocalizedTexts.values [16].values [(int)Localization_APvDZ.language].Split ('\n');
					int add = CONST.PRICE_SPEC [value] - Upgrade.GetCoins ();
					((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.action = IF_ACTION.BUY_COINS;
					// Same pack choice as in BuyPlant.
					for (int i = 4 ; i >= 0 ; --i) {
						if (add <= CONST.PRICE_COINS [i]) {
							((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.value = i;
							ShopStat.NotEnough ((STAT_COIN)i);
							((InterfaceAPvDZ)InputManager.Interface).notEnoughText.SetText (text [0] + add.ToString () + text [1] + "\n" + text [2] + CONST.PRICE_COINS [i].ToString () + text [3]);
						}
					}
				}
			}
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.menuID = !fromShop ? IF_MENU_ID.CHARGE : IF_MENU_ID.SHOP_2;
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.value = !fromShop ? 3 : -1;
			((InterfaceAPvDZ)InputManager.Interface).ChangeBack (!fromShop);
			return false;
		}
	}

	/// <summary>
	/// Starts a store purchase for an APvDZ_ITEM index. Items 7 and 8..10 that are already owned
	/// are granted at once through BuyCallback, without the store.
	/// </summary>
	public static void BuyCoin (int value)
	{
		ShopStat.TryBuy ((STAT_COIN)value);
		// Outside the not-enough popup a coin purchase counts as a plain shop buy, so no failed
		// buy is resumed.
		if (IF_Menu.activePopup == null || IF_Menu.activePopup.id != IF_MENU_ID.NOT_ENOUGH_COINS)
			notEnoughtGroup = 0;
		if (value == 7) {
			notEnoughtGroup = 5;
			bool wasUpgrade = APvDZ_Purchase.WasUpgrade ();
			Debug.Log ("APvDZ_Purchase.WasUpgrade() = " + wasUpgrade);
			if (wasUpgrade) {
				BuyCallback (true, value);
				return;
			}
		} else if (value >= 8 && value <= 10) {
			notEnoughtGroup = 7;
			if (AM_Purchase.WasBought ((APvDZ_ITEM)value)) {
				BuyCallback (true, value);
				return;
			}
		}
		// Items 5 and 6 use group 6, so a failure returns to the donate menu.
		if (value == 5 || value == 6)
			notEnoughtGroup = 6;
		// The SHOP_BUY popup stays up while the store works; BuyCallback runs when the deferred
		// result arrives.
		IF_Menu.Activate (IF_MENU_ID.SHOP_BUY, true);
		APvDZ_Purchase.BuyItem ((APvDZ_ITEM)value, new AM_Purchase.DeferredResultDelegate2 (BuyCallback));
	}

	public static void  CloseNotEnough () {
		ShopStat.CloseNotEnough ();
	}

	/// <summary>
	/// Maps a small index to a group: 0→1, 1→2, 2→0; any other index throws
	/// IndexOutOfRangeException. The parameter hides the field, so the assignment has to name the
	/// class.
	/// </summary>
	public static void RestoreUpgrade (int notEnoughtGroup)
	{
		ShopLogic.notEnoughtGroup = (new int[]{ 1, 2, 0 })[notEnoughtGroup];
		IF_Menu.Activate (IF_MENU_ID.SHOP_BUY, true);
	}

	/// <summary>
	/// Grants a successful store purchase by item index. For coin packs it also resumes the buy
	/// recorded in notEnoughtGroup.
	/// </summary>
	public static void BuyCoins (int value)
	{
		// Items 7 and 8..10 unlock content. The early return skips the coin grant and the group
		// reset; BuyCallback does the reset after this returns.
		if (value == 7 || (value >= 8 && value <= 10)) {
			IF_Interface.menuID = IF_MENU_ID.CRIMSON_ALTAR;
			IF_Menu.Activate (IF_MENU_ID.SUCCESS_BUY, true);
			((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.MENU_FLY;
			((InterfaceAPvDZ)InputManager.Interface).successBack.action = (value != 7) ? IF_ACTION.CAPTAIN_BUY : IF_ACTION.UPGRADE_BUY;
			if (value == 7) {
				((InterfaceAPvDZ)InputManager.Interface).successText [0].SetText (LocalizedTexts.values [56].values [(int)Localization_APvDZ.language]);
				((InterfaceAPvDZ)InputManager.Interface).successText [1].SetText (LocalizedTexts.values [58].values [(int)Localization_APvDZ.language]);
			} else {
				((InterfaceAPvDZ)InputManager.Interface).successText [0].SetText (LocalizedTexts.values [69].values [(int)Localization_APvDZ.language]);
				((InterfaceAPvDZ)InputManager.Interface).successText [1].SetText (LocalizedTexts.values [70].values [(int)Localization_APvDZ.language]);
			}
			((InterfaceAPvDZ)InputManager.Interface).successText [2].SetText (string.Empty);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [0].SetIndex (3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [1].SetIndex (7);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [2].SetIndex ((value != 7) ? 12 : 11);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [3].SetIndex (6);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [4].SetIndex (1);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [5].SetIndex (2);
			if (value == 7)
				Upgrade.Unlock ();
			else
				AllLevels.BuySecret ();
			return;
		}
		// Items 5 and 6 grant no coins, only a success popup that leads back to DONATE_BUY.
		if (value == 5 || value == 6) {
			IF_Menu.Activate (IF_MENU_ID.SUCCESS_BUY, true);
			((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.DONATE_BUY;
			((InterfaceAPvDZ)InputManager.Interface).successBack.action = IF_ACTION.NONE;
			((InterfaceAPvDZ)InputManager.Interface).successText [0].SetText (LocalizedTexts.values [65].values [(int)Localization_APvDZ.language]);
			((InterfaceAPvDZ)InputManager.Interface).successText [1].SetText (LocalizedTexts.values [66].values [(int)Localization_APvDZ.language]);
			((InterfaceAPvDZ)InputManager.Interface).successText [2].SetText (string.Empty);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [0].SetIndex (3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [1].SetIndex (7);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [2].SetIndex (9);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [3].SetIndex (6);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [4].SetIndex (1);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [5].SetIndex (2);
			return;
		}

		// For coin packs 0..4, PRICE_COINS also gives the amount granted, which is the same figure
		// the not-enough text offered.
		int price = CONST.PRICE_COINS [value];
		Upgrade.AddCoins (price);
		// Group 0 is a plain shop buy, so it shows the pack's success popup from ShopDesc entry
		// value+21. Other groups replay the recorded buy, which spends the new coins and shows its
		// own popup.
		if (notEnoughtGroup == 0) {
			IF_Menu.Activate (IF_MENU_ID.SUCCESS_BUY, true);
			((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.SHOP_3;
			string[] splitText = ShopDesc.list [value + 21].description [(int)Localization_APvDZ.language].Split ('\n');
			((InterfaceAPvDZ)InputManager.Interface).successText [0].SetText (splitText [0]);
			((InterfaceAPvDZ)InputManager.Interface).successText [1].SetText (splitText [1]);
			((InterfaceAPvDZ)InputManager.Interface).successText [2].SetText (string.Empty);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [0].SetIndex (3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [1].SetIndex (7);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [2].SetIndex (10);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [3].SetIndex (value);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [4].SetIndex (1);
			((InterfaceAPvDZ)InputManager.Interface).successIcon [5].SetIndex (2);
		} else if (notEnoughtGroup == 1)
			BuyPlant (notEnoughtValue);
		else if (notEnoughtGroup == 2)
			BuySpec (notEnoughtValue, true);
		else if (notEnoughtGroup == 4)
			BuySuper (notEnoughtValue);
		else {
			// Remaining groups, such as 3 from BuySpec outside the shop, send a CHEAT click with
			// the stored value if a handler is set, then open the charge menu.
			if (IF_Interface.Click != null)
				IF_Interface.Click (IF_ACTION.CHEAT, notEnoughtValue);
			IF_Menu.Activate (IF_MENU_ID.CHARGE);
		}
		// Cleared after the replay, so the next coin purchase starts from group 0.
		notEnoughtGroup = 0;
		((InterfaceAPvDZ)InputManager.Interface).ChangeBack (false);
	}

	/// <summary>
	/// Receives the store result. BuyResult must log before BuyCoins, because a replayed buy calls
	/// ShopStat.Start and BuyOK, which overwrite and reset the stat state.
	/// </summary>
	public static void BuyCallback (bool success, int value)
	{
		ShopStat.BuyResult (success);
		if (success == true) {
			// Sets the apvdz_was_cheat flag in PlayerPrefs on every success, including items
			// granted without the store.
			PlayerPrefs.SetInt ("apvdz_was_cheat", 1);
			BuyCoins (value);
		} else {
			// On failure, shows the fail popup and routes its back button by notEnoughtGroup, the
			// group that chose the buy.
			IF_Menu.Activate (IF_MENU_ID.FAIL_TEXTS, true);
			((InterfaceAPvDZ)InputManager.Interface).failTexts [0].SetText (((InterfaceAPvDZ)InputManager.Interface).failTexts [0].text);
			((InterfaceAPvDZ)InputManager.Interface).failTexts [1].SetText (((InterfaceAPvDZ)InputManager.Interface).failTexts [1].text);
			((InterfaceAPvDZ)InputManager.Interface).failBack.popup = false;
			// Groups 0, 1 and 4, and 2 return to the shop page the buy came from. Group 6 returns
			// to the donate menu, and 7 to AM_ADD_CONTINUE as a popup. Any other group, such as 3,
			// goes to the charge menu with START_LEVEL and value 1.
			if (notEnoughtGroup == 0) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SHOP_3;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.NONE;
			} else if (notEnoughtGroup == 1 || notEnoughtGroup == 4) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SHOP_1;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.NONE;
			} else if (notEnoughtGroup == 2) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SHOP_2;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.NONE;
			} else if (notEnoughtGroup == 5) {
				// Group 5 depends on the open menu: from RESULT the back button goes to
				// FAILED_BONUS with FAILED_BONUS_YES, and from anywhere else to CRIMSON_ALTAR.
				if (IF_Menu.active.id != IF_MENU_ID.RESULT) {
					((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.CRIMSON_ALTAR;
					((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.NONE;
				} else {
					((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.FAILED_BONUS;
					((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.FAILED_BONUS_YES;
					((InterfaceAPvDZ)InputManager.Interface).failBack.value = 1;
				}
			}else if (notEnoughtGroup == 6) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.DONATE_BUY;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.NONE;
			}
			else if (notEnoughtGroup == 7) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.AM_ADD_CONTINUE;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.NONE;
				((InterfaceAPvDZ)InputManager.Interface).failBack.popup = true;
			} else {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.CHARGE;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.START_LEVEL;
				((InterfaceAPvDZ)InputManager.Interface).failBack.value = 1;
			}
		}
		// Reset on both outcomes, so the next store result is not tied to this buy.
		notEnoughtGroup = 0;
	}
}
