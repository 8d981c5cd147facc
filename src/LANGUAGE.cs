/// <summary>
/// Languages in the order of the columns of LocalizedTexts (row 0 names them).
/// </summary>
public enum LANGUAGE
{
	english,
	german,
	french,
	spanish,
	italian,
	russian,
	chinese,
	korean,
	japanese,
	chinese2
}
