using TorreNor;
using UnityEngine;

/// <summary>
/// The state of the game in play: which location and level, pause and end flags, the level's
/// shelves and its score.
/// </summary>
public static class GameLogic
{
	/// <summary>
	/// Points a kill is worth before its enemy's pointsMul.
	/// </summary>
	const int KILL_POINTS = 10;

	public static int curentLocationNumber = 0;
	public static int curentLevelNumber = 0;

	public static bool isPause = false;
	public static bool isEnd = false;
	public static bool isStartingLevel = false;

	/// <summary>
	/// The level's score, made of its kills.
	/// </summary>
	public static int score = 0;

	/// <summary>
	/// The current level's shelves (grid cells); PathClass.Generate builds them. Ships with three
	/// full rows between the enemies' spawner (x = 2) and the plants' one (x = 11).
	/// </summary>
	public static ShelfPosition[] shelfPositions = new ShelfPosition[] {
		new ShelfPosition(3, 2, 8),
		new ShelfPosition(3, 4, 8),
		new ShelfPosition(3, 6, 8),
	};

	public static void UnPause()
	{
		isPause = false;
	}

	/// <summary>
	/// The airstrike has a target: an enemy is on the field.
	/// </summary>
	public static bool CanAnnihilation()
	{
		return BaseEnemy.all.Count > 0;
	}

	/// <summary>
	/// Adds a kill to the level's score, weighted by pointsMul; once the level has ended the
	/// score stays as it is.
	/// </summary>
	public static void DeathEnemy(System.Type type, float pointsMul)
	{
		if (isEnd) return;
		score += Mathf.FloorToInt(KILL_POINTS * pointsMul + 0.5f);
	}

	/// <summary>
	/// How many of the location's 15 levels are done: the first level without points, or 0 once
	/// all have points.
	/// </summary>
	public static int GetCurentLevelNumber(int location)
	{
		for (int i = 0; i < 15; i++)
			if (APvDZ_Progress.GetLevelPoints(location, i) <= 0) return i;
		return 0;
	}
}
