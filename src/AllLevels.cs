using UnityEngine;

/// <summary>
/// The secret levels, one a location, and the briefing's offer to buy or play them. The offer
/// stands at the briefings of the levels that hold one until the secret level is completed (it
/// has points, kept as level 15 of its location) or the offer is closed in this briefing.
/// </summary>
public class AllLevels : MonoBehaviour
{
	/// <summary>
	/// The first level whose briefing offers the location's secret level; the later ones do too.
	/// </summary>
	const int SECRET_FROM = 10;

	/// <summary>
	/// secret[location][level]: the name of the secret level offered at that level's briefing, or
	/// null.
	/// </summary>
	public string[][] secret = new string[][] { Secret(0), Secret(1), Secret(2) };

	static bool[] _bought = new bool[3];
	static bool _closed = false;

	static string[] Secret(int location)
	{
		string[] levels = new string[15];
		for (int i = SECRET_FROM; i < 15; i++) levels[i] = "Secret level " + (location + 1);
		return levels;
	}

	/// <summary>
	/// A new briefing makes the offer again.
	/// </summary>
	public void Awake()
	{
		_closed = false;
	}

	/// <summary>
	/// The offer for the current location still stands.
	/// </summary>
	public static bool MustPlaySecret()
	{
		return !_closed && APvDZ_Progress.GetLevelPoints(GameLogic.curentLocationNumber, 15) <= 0;
	}

	/// <summary>
	/// The current location's secret level is bought: recorded by BuySecret, or the store says so.
	/// </summary>
	public static bool WasBoughtSecret()
	{
		int location = GameLogic.curentLocationNumber;
		return _bought[location] || AM_Purchase.WasBought((APvDZ_ITEM)((int)APvDZ_ITEM.SECRET_1 + location));
	}

	/// <summary>
	/// Records the purchase of the current location's secret level.
	/// </summary>
	public static void BuySecret()
	{
		_bought[GameLogic.curentLocationNumber] = true;
	}

	/// <summary>
	/// Closes the offer for this briefing and goes back to it.
	/// </summary>
	public static void CloseSecret()
	{
		_closed = true;
		IF_Menu.Activate(IF_MENU_ID.BRIEFING);
	}
}
