/*
 * Supplies the static table that the achievement screens read: each entry pairs an icon cell with
 * the achievement's text in every language. An achievement's number, cast from ACHIEVEMENT,
 * indexes both its entry and its icon cell, so entries must stay in enum order. All entries, with
 * their LocalizedText conversions, are built once in the static initializer, the first time the
 * class is used.
 */
using UnityEngine;

/// <summary>
/// An achievement's icon and texts. description is per language; its lines, split by '\n', are the
/// title, two lines shown before completion and two shown after it.
/// </summary>
public class AchievementDesc
{
	/// <summary>
	/// Cell in the achievement icon sheet. Every entry in list sets it to its own position, and the
	/// list tests give the icon image 32 cells, one per entry.
	/// </summary>
	public int iconIndex;
	public string[] description;

	/// <summary>
	/// text is one English string, spread over every language.
	/// </summary>
	public AchievementDesc( int iconIndex, string text )
	{
		this.iconIndex = iconIndex;
		// Keeps only the values array and drops the LocalizedText object, so the array's length is
		// whatever LocalizedText produces.
		description = new LocalizedText( text ).values;
	}

	/// <summary>
	/// One entry per ACHIEVEMENT, in its order; the icon is the achievement's own cell.
	/// </summary>
	public static AchievementDesc[] list = new AchievementDesc[]{
		new AchievementDesc( 0, "Tomato sniper\nDestroy 100 zombies\nwith Tomato\nTomato destroyed\n100 zombies" ),
		new AchievementDesc( 1, "Pumpkin roller\nCrush 50 zombies\nwith Pumpkin\nPumpkin crushed\n50 zombies" ),
		new AchievementDesc( 2, "Cucumber commando\nDestroy 50 zombies\nwith Cucumber\nCucumber destroyed\n50 zombies" ),
		new AchievementDesc( 3, "Corn gunner\nDestroy 50 zombies\nwith Corn\nCorn destroyed\n50 zombies" ),
		new AchievementDesc( 4, "Captain down\nDefeat the zombie\nCaptain\nThe Captain\nis defeated" ),
		new AchievementDesc( 5, "Waterloo\nDefeat\nZombopoleon\nZombopoleon met\nhis Waterloo" ),
		new AchievementDesc( 6, "No more suction\nDefeat\nthe Dyson zombie\nThe Dyson zombie\nis unplugged" ),
		new AchievementDesc( 7, "The King is dead\nDefeat\nthe zombie King\nThe zombie King\nis dethroned" ),
		new AchievementDesc( 8, "Stake and garlic\nDefeat\nDracula\nDracula is back\nin his coffin" ),
		new AchievementDesc( 9, "Collector\nPick up\n100 bonuses\n100 bonuses\npicked up" ),
		new AchievementDesc( 10, "Pea shooter\nFire Peas 20 times in a row\nwith no other soldier firing\n20 Peas shots\nin a row" ),
		new AchievementDesc( 11, "Shaker\nUse Shake\n10 times\nShake used\n10 times" ),
		new AchievementDesc( 12, "Red Pumpkin\nCrush 5 zombies\nwith one Pumpkin\n5 zombies crushed\nby one Pumpkin" ),
		new AchievementDesc( 13, "Safe and sound\nWin a mission without\nlosing a seed sack\nNot a single\nsack was lost" ),
		new AchievementDesc( 14, "Catch!\nShoot down 10 grenades\nin mid-air\n10 grenades\nshot down" ),
		new AchievementDesc( 15, "Slow flight\nSlow down\n10 pilots\n10 pilots\nslowed down" ),
		new AchievementDesc( 16, "Godlike\nDestroy 5 zombies\nwith one shot\n5 zombies\nwith one shot" ),
		new AchievementDesc( 17, "Last hero\nWin a mission with\nthe last seed sack\nWon with\nthe last sack" ),
		new AchievementDesc( 18, "Invincible\nWin 5 missions in a row\nwith three stars\n5 three-star\nwins in a row" ),
		new AchievementDesc( 19, "Stop the dance\nStop the dancing zombie\nbefore it reaches the seeds\nThe dancer\nwas stopped" ),
		new AchievementDesc( 20, "Woodcutter\nCut 10\nlianas\n10 lianas\ncut" ),
		new AchievementDesc( 21, "Hard landing\nShoot 10 paratroopers\nbefore they land\n10 paratroopers\nnever landed" ),
		new AchievementDesc( 22, "Nosedive\nBring down\n5 bombers\n5 bombers\nbrought down" ),
		new AchievementDesc( 23, "Poisoner\nPoison 10 zombies to death\nwith no other kill between\n10 zombies\npoisoned in a row" ),
		new AchievementDesc( 24, "Graveyard shift\nClear\nthe cemetery\nThe cemetery\nis quiet again" ),
		new AchievementDesc( 25, "Thriller\nBeat the whole\ndancing troupe\nThe troupe\nis beaten" ),
		new AchievementDesc( 26, "Fireworks\nBlow up 5 zombies\nwith one explosion\n5 zombies\nin one blast" ),
		new AchievementDesc( 27, "Ice grave\nFreeze\n10 zombies\n10 zombies\nfrozen" ),
		new AchievementDesc( 28, "Slow and quick\nSlow down\n10 fast zombies\n10 fast zombies\nslowed down" ),
		new AchievementDesc( 29, "Pride\nWin all 15 missions\nof a location\nA whole location\nis won" ),
		new AchievementDesc( 30, "Short fuse\nShoot out\n10 bomb wicks\n10 wicks\nshot out" ),
		new AchievementDesc( 31, "Regiment\nPromote six soldiers\nto the highest rank\nSix soldiers\nat the highest rank" ),
	};
}
