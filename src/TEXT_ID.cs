/// <summary>
/// Row of LocalizedTexts.values shown by an IF_Text. A scene sets the row number itself, any value
/// from 0 to MAX_NUMBER - 1; NO leaves the text as it is.
/// </summary>
public enum TEXT_ID
{
	NO = -1,
	/// <summary>
	/// The number of rows in LocalizedTexts.values.
	/// </summary>
	MAX_NUMBER = 76
}
