/// <summary>
/// In-game interface state.
/// </summary>
public class InterfaceLogicInGame
{
	/// <summary>
	/// Wins in a row; a loss or a one- or two-star result sets it back to 0.
	/// </summary>
	public static int winCount = 0;
}
