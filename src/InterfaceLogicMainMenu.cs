/// <summary>
/// Main menu interface state.
/// </summary>
public class InterfaceLogicMainMenu
{
	/// <summary>
	/// A post to Facebook / Twitter is under way; the achievement list disables its buttons.
	/// </summary>
	public static bool fPosting = false;
	public static bool tPosting = false;
}
