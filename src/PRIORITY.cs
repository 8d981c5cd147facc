/// <summary>
/// Input priority of a registered root; InputManager offers a press to the roots in this order.
/// </summary>
public enum PRIORITY
{
	INTERFACE,
	BONUS
}
