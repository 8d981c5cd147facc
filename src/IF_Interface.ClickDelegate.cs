/// <summary>
/// Handler taking an interface action and an integer value and returning a bool.
/// </summary>
public delegate bool ClickDelegate (IF_ACTION action, int value);
