using UnityEngine;

/// <summary>
/// A shop entry: its price text and description per language, whose lines, split by '\n', are the
/// caption, a short text and then the full text. Entries 0-13 are the plant ranks (shop place * 2 +
/// level: sunflower, tomato, pumpkin, peas, cucumber, corn, pepper), 14-20 the charge packs, 21-25
/// the coin packs, 26-27 the supers. Coin prices come from CONST, so the text and the charge agree.
/// </summary>
public class ShopDesc
{
	public string price;
	public string[] description;

	/// <summary>
	/// text is one English string, spread over every language.
	/// </summary>
	public ShopDesc( string price, string text )
	{
		this.price = price;
		description = new LocalizedText( text ).values;
	}

	public static ShopDesc[] list = new ShopDesc[]{
		// Plant ranks: the price of shop place p at level l is CONST.PRICE_PLANT[l * 8 + plant].
		new ShopDesc( CONST.PRICE_PLANT[0 * 8 + (int)UPGRADE_ENTITY.SUNFLOWER].ToString(), "Sunflower\nRank: Corporal\nShoots harder\nand reloads faster." ),
		new ShopDesc( CONST.PRICE_PLANT[1 * 8 + (int)UPGRADE_ENTITY.SUNFLOWER].ToString(), "Sunflower\nRank: Sergeant\nThe highest rank:\nthe hardest shots\nand the fastest reload." ),
		new ShopDesc( CONST.PRICE_PLANT[0 * 8 + (int)UPGRADE_ENTITY.TOMATO].ToString(), "Tomato\nRank: Corporal\nThrows harder\nand reloads faster." ),
		new ShopDesc( CONST.PRICE_PLANT[1 * 8 + (int)UPGRADE_ENTITY.TOMATO].ToString(), "Tomato\nRank: Sergeant\nThe highest rank:\nthe hardest throws\nand the fastest reload." ),
		new ShopDesc( CONST.PRICE_PLANT[0 * 8 + (int)UPGRADE_ENTITY.PUMPKIN].ToString(), "Pumpkin\nRank: Corporal\nRolls harder\nand comes back sooner." ),
		new ShopDesc( CONST.PRICE_PLANT[1 * 8 + (int)UPGRADE_ENTITY.PUMPKIN].ToString(), "Pumpkin\nRank: Sergeant\nThe highest rank:\ncrushes everything\nin its way." ),
		new ShopDesc( CONST.PRICE_PLANT[0 * 8 + (int)UPGRADE_ENTITY.PEAS].ToString(), "Peas\nRank: Corporal\nA longer burst\nand a faster reload." ),
		new ShopDesc( CONST.PRICE_PLANT[1 * 8 + (int)UPGRADE_ENTITY.PEAS].ToString(), "Peas\nRank: Sergeant\nThe highest rank:\nthe longest burst\nand the fastest reload." ),
		new ShopDesc( CONST.PRICE_PLANT[0 * 8 + (int)UPGRADE_ENTITY.CUCUMBER].ToString(), "Cucumber\nRank: Corporal\nHits harder\nand reloads faster." ),
		new ShopDesc( CONST.PRICE_PLANT[1 * 8 + (int)UPGRADE_ENTITY.CUCUMBER].ToString(), "Cucumber\nRank: Sergeant\nThe highest rank:\nthe hardest hits\nand the fastest reload." ),
		new ShopDesc( CONST.PRICE_PLANT[0 * 8 + (int)UPGRADE_ENTITY.CORN].ToString(), "Corn\nRank: Corporal\nBigger blasts\nand a faster reload." ),
		new ShopDesc( CONST.PRICE_PLANT[1 * 8 + (int)UPGRADE_ENTITY.CORN].ToString(), "Corn\nRank: Sergeant\nThe highest rank:\nthe biggest blasts\nand the fastest reload." ),
		new ShopDesc( CONST.PRICE_PLANT[0 * 8 + (int)UPGRADE_ENTITY.PEPPER].ToString(), "Pepper\nRank: Corporal\nHotter fire\nand a faster reload." ),
		new ShopDesc( CONST.PRICE_PLANT[1 * 8 + (int)UPGRADE_ENTITY.PEPPER].ToString(), "Pepper\nRank: Sergeant\nThe highest rank:\nthe hottest fire\nand the fastest reload." ),
		// Charge packs, in ShopLogic.BuySpec's order.
		new ShopDesc( CONST.PRICE_SPEC[0].ToString(), "First Aid\n1 charge\nBrings back lost seed sacks." ),
		new ShopDesc( CONST.PRICE_SPEC[1].ToString(), "First Aid\n3 charges\nBrings back lost seed sacks." ),
		new ShopDesc( CONST.PRICE_SPEC[2].ToString(), "Untouchable\n1 charge\nHolds the zombies back\nfor a while." ),
		new ShopDesc( CONST.PRICE_SPEC[3].ToString(), "Untouchable\n3 charges\nHolds the zombies back\nfor a while." ),
		new ShopDesc( CONST.PRICE_SPEC[4].ToString(), "Airstrike\n1 charge\nBombs every zombie\non the field." ),
		new ShopDesc( CONST.PRICE_SPEC[5].ToString(), "Airstrike\n3 charges\nBombs every zombie\non the field." ),
		new ShopDesc( CONST.PRICE_SPEC[6].ToString(), "Full kit\n5 charges of each\nFirst Aid, Untouchable\nand Airstrike." ),
		// Coin packs: paid in money; the coins they hold are CONST.PRICE_COINS.
		new ShopDesc( "$0.99", "Handful of coins\n" + CONST.PRICE_COINS[0] + " coins\nA little help for the front." ),
		new ShopDesc( "$1.99", "Pouch of coins\n" + CONST.PRICE_COINS[1] + " coins\nA few promotions' worth." ),
		new ShopDesc( "$3.99", "Pot of coins\n" + CONST.PRICE_COINS[2] + " coins\nKeeps the charges coming." ),
		new ShopDesc( "$7.99", "Chest of coins\n" + CONST.PRICE_COINS[3] + " coins\nA whole regiment's pay." ),
		new ShopDesc( "$14.99", "Heap of coins\n" + CONST.PRICE_COINS[4] + " coins\nEnough to win the war." ),
		// Supers: column 7 of CONST.PRICE_PLANT.
		new ShopDesc( CONST.PRICE_PLANT[0 * 8 + 7].ToString(), "Super promotion\nAll soldiers: Sergeant\nPromotes all seven soldiers\nto the highest rank at once." ),
		new ShopDesc( CONST.PRICE_PLANT[1 * 8 + 7].ToString(), "Rapid fire\nFaster reload for all\nEvery soldier reloads faster\nfor the rest of the war." ),
	};
}
