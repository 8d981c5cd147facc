using UnityEngine;

/// <summary>
/// Game constants: the level grid, physics, the achievements list order and the shop prices.
/// </summary>
public class CONST
{
	/// <summary>
	/// Half a grid cell, in world units.
	/// </summary>
	public const float CELL_RADIUS = 20f;
	/// <summary>
	/// One grid cell, in world units.
	/// </summary>
	public static readonly Vector2 CELL_SIZE = new Vector2( 40f, 40f );
	/// <summary>
	/// Scale of a character model of one unit, so that it fills a cell.
	/// </summary>
	public const float CHARACTER_SIZE_MULTIPLIER = 40f;
	/// <summary>
	/// Gravity of thrown ammo, world units per second squared (ten cells).
	/// </summary>
	public static readonly Vector3 GRAVITY = new Vector3( 0f, -400f, 0f );

	/// <summary>
	/// The achievements list order: slot i shows achievement ACHIEVEMENT_ORDER[i]; slot 0 is
	/// achievement 0. Plants first, then the fights, the bosses and the feats.
	/// </summary>
	public static readonly int[] ACHIEVEMENT_ORDER = new int[]{
		(int)ACHIEVEMENT.TOMATO,
		(int)ACHIEVEMENT.PUMPKIN,
		(int)ACHIEVEMENT.CUCUMBER,
		(int)ACHIEVEMENT.CORN,
		(int)ACHIEVEMENT.RED_PUMPKIN,
		(int)ACHIEVEMENT.PEAS_AMMO,
		(int)ACHIEVEMENT.POLKAN,
		(int)ACHIEVEMENT.BONUS,
		(int)ACHIEVEMENT.EARTHQUAKE,
		(int)ACHIEVEMENT.HEALTH,
		(int)ACHIEVEMENT.POISON,
		(int)ACHIEVEMENT.ICE_GRAVE,
		(int)ACHIEVEMENT.SLOW_QUICK,
		(int)ACHIEVEMENT.INFANTRY_GRENADE,
		(int)ACHIEVEMENT.PILOT_SLOW,
		(int)ACHIEVEMENT.DESCENT,
		(int)ACHIEVEMENT.NOSEDIVE,
		(int)ACHIEVEMENT.CUT_LIANE,
		(int)ACHIEVEMENT.WICK,
		(int)ACHIEVEMENT.FIREWORK,
		(int)ACHIEVEMENT.FAST_JACKSON,
		(int)ACHIEVEMENT.THRILLER,
		(int)ACHIEVEMENT.CEMETERY,
		(int)ACHIEVEMENT.CAPTAIN,
		(int)ACHIEVEMENT.ZOMBOPOLEON,
		(int)ACHIEVEMENT.DYSON,
		(int)ACHIEVEMENT.KING,
		(int)ACHIEVEMENT.DRACULA,
		(int)ACHIEVEMENT.GODLIKE,
		(int)ACHIEVEMENT.LAST_HERO,
		(int)ACHIEVEMENT.INVINCIBLE,
		(int)ACHIEVEMENT.PRIDE,
	};

	/// <summary>
	/// Coins in each of the five packs (APvDZ_ITEM HANDFUL..HEAP), smallest first.
	/// </summary>
	public static readonly int[] PRICE_COINS = new int[]{ 1000, 3000, 7500, 20000, 50000 };

	/// <summary>
	/// Coin prices of the plant ranks, level * 8 + plant (UPGRADE_ENTITY order): row 0 buys rank 1,
	/// row 1 rank 2. Column 7 holds the supers: all soldiers to rank 2, then rapid fire.
	/// </summary>
	public static readonly int[] PRICE_PLANT = new int[]{
	//	SUNFLOWER	TOMATO	CORN	PEAS	CUCUMBER	PUMPKIN	PEPPER	super
		500,		600,	900,	800,	1000,		1200,	1500,	15000,
		1500,		1800,	2700,	2400,	3000,		3600,	4500,	20000,
	};

	/// <summary>
	/// Coin prices of the seven charge packs, in ShopLogic.BuySpec's order: First Aid 1 and 3,
	/// Untouchable 1 and 3, Airstrike 1 and 3, five of each.
	/// </summary>
	public static readonly int[] PRICE_SPEC = new int[]{ 300, 750, 400, 1000, 500, 1250, 5000 };
}
