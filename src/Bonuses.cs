/// <summary>
/// Level bonuses in force.
/// </summary>
public static class Bonuses
{
	/// <summary>
	/// While set, plants skip their reload loops.
	/// </summary>
	public static bool isReload = false;
}
