using UnityEngine;

/// <summary>
/// The current language; texts are read as values[(int)Localization_APvDZ.language].
/// </summary>
public class Localization_APvDZ
{
	public static LANGUAGE language = LANGUAGE.english;
}
