using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs: points of each level, achievement progress in
/// percent, the counts toward counted achievements, and whether an achievement was posted.
/// </summary>
public class APvDZ_Progress
{
	/// <summary>
	/// The count that completes each achievement, in ACHIEVEMENT order; IncParam turns the count
	/// into percent of it.
	/// </summary>
	static readonly int[] _targets = new int[]{
		100,	// TOMATO
		50,		// PUMPKIN
		50,		// CUCUMBER
		50,		// CORN
		1,		// CAPTAIN
		1,		// ZOMBOPOLEON
		1,		// DYSON
		1,		// KING
		1,		// DRACULA
		100,	// BONUS
		20,		// PEAS_AMMO
		10,		// EARTHQUAKE
		5,		// RED_PUMPKIN
		1,		// HEALTH
		10,		// INFANTRY_GRENADE
		10,		// PILOT_SLOW
		5,		// GODLIKE
		1,		// LAST_HERO
		5,		// INVINCIBLE
		1,		// FAST_JACKSON
		10,		// CUT_LIANE
		10,		// DESCENT
		5,		// NOSEDIVE
		10,		// POISON
		1,		// CEMETERY
		1,		// THRILLER
		5,		// FIREWORK
		10,		// ICE_GRAVE
		10,		// SLOW_QUICK
		15,		// PRIDE
		10,		// WICK
		6,		// POLKAN
	};

	/// <summary>
	/// Points scored in a level (0-14) of a location (0-2); 0 while the level is not done.
	/// </summary>
	public static int GetLevelPoints( int location, int level )
	{
		return PlayerPrefs.GetInt( "points_" + location + "_" + level, 0 );
	}

	/// <summary>
	/// Progress of an achievement (ACHIEVEMENT as int), 0 to 100 percent.
	/// </summary>
	public static float GetAchievementProgress( int index )
	{
		return PlayerPrefs.GetInt( "achievement_" + (ACHIEVEMENT)index, 0 );
	}

	/// <summary>
	/// Raises an achievement's progress to percent (whole percent, at most 100); progress never
	/// goes down.
	/// </summary>
	public static void UnlockAchievement( ACHIEVEMENT achievement, float percent )
	{
		if ( achievement <= ACHIEVEMENT.NO || achievement >= ACHIEVEMENT.ALL ) return;
		int value = Mathf.Min( (int)percent, 100 );
		if ( value <= PlayerPrefs.GetInt( "achievement_" + achievement, 0 ) ) return;
		PlayerPrefs.SetInt( "achievement_" + achievement, value );
		if ( value == 100 ) Debug.Log( "Achievement unlocked: " + achievement );
	}

	/// <summary>
	/// Counts one more toward an achievement and sets its progress from the count.
	/// </summary>
	public static void IncParam( ACHIEVEMENT achievement )
	{
		if ( achievement <= ACHIEVEMENT.NO || achievement >= ACHIEVEMENT.ALL ) return;
		int count = PlayerPrefs.GetInt( "param_" + achievement, 0 ) + 1;
		PlayerPrefs.SetInt( "param_" + achievement, count );
		UnlockAchievement( achievement, 100f * count / _targets[(int)achievement] );
	}

	/// <summary>
	/// Zeroes the count toward an achievement (a run that had to be unbroken was broken); the
	/// progress already reached stays.
	/// </summary>
	public static void ResetParam( ACHIEVEMENT achievement )
	{
		if ( achievement <= ACHIEVEMENT.NO || achievement >= ACHIEVEMENT.ALL ) return;
		PlayerPrefs.SetInt( "param_" + achievement, 0 );
	}

	/// <summary>
	/// Whether the achievement was posted to Facebook.
	/// </summary>
	public static bool WasPostedFacebook( ACHIEVEMENT achievement )
	{
		return PlayerPrefs.GetInt( "posted_facebook_" + achievement, 0 ) > 0;
	}

	/// <summary>
	/// Whether the achievement was posted to Twitter.
	/// </summary>
	public static bool WasPostedTwitter( ACHIEVEMENT achievement )
	{
		return PlayerPrefs.GetInt( "posted_twitter_" + achievement, 0 ) > 0;
	}
}
