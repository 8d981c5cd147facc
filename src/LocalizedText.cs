using UnityEngine;

/// <summary>
/// One phrase in every language, indexed by LANGUAGE.
/// </summary>
public class LocalizedText
{
	private const int LANGUAGES = (int)LANGUAGE.chinese2 + 1;
	
	public string[] values;
	
	/// <summary>
	/// Takes the phrase in LANGUAGE order; languages not given get the first value.
	/// </summary>
	public LocalizedText(params string[] values)
	{
		this.values = new string[Mathf.Max(LANGUAGES, values.Length)];
		for (int i = 0; i < this.values.Length; i++)
		{
			if (i < values.Length)
			{
				this.values[i] = values[i];
			}
			else
			{
				this.values[i] = (values.Length > 0) ? values[0] : string.Empty;
			}
		}
	}
}
