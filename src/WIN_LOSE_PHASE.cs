/// <summary>
/// Phases of the result screen's animation, in the order they run.
/// </summary>
public enum WIN_LOSE_PHASE
{
	STAMP_START,
	COINS_START,
	STAR_START,
	END,
}
