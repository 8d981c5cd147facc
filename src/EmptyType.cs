/// <summary>
/// Internal class with no fields or methods.
/// </summary>
internal class EmptyType
{
}
