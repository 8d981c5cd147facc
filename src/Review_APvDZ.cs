/*
 * Shows a one-time review prompt built from localized texts, and records in PlayerPrefs once the
 * user opens the review link.
 */
using UnityEngine;

public class Review_APvDZ
{
	private static string _KEY_REVIEW  = "APvDZ_Reviw";
	/// <summary>
	/// The setter writes only when given true, so once set the flag stays set.
	/// </summary>
	private static bool _hasBeenLeft{
		get {
			return ( PlayerPrefs.GetInt( _KEY_REVIEW, 0 ) > 0 );
		}
		set {
			if( value ) PlayerPrefs.SetInt( _KEY_REVIEW, 1 );
		}
	}
	
	public static void Leave() {
		Debug.Log ("Review_APvDZ");
		
		if( _hasBeenLeft ) return;
		
		// The localized entry holds the title and message separated by a newline.
		string[] lines = LocalizedTexts.values[29].values[ (int)Localization_APvDZ.language ].Split( '\n' );
		
		Debug.Log( AMAlerts.Show( lines[0], lines[1], new string[] { LocalizedTexts.values[48].values[ (int)Localization_APvDZ.language ], 
																LocalizedTexts.values[47].values[ (int)Localization_APvDZ.language ] }, 
												new AMAlerts.DeferredResultDelegate( ReviewCallback ) ) );
	}
	
	public static void ReviewCallback( int index ) {
		Debug.Log( "Review_APvDZ ClickedButtonAtIndex " + index);
		
		// Button index 1, the second label, opens the link.
		if (index == 1) {
			Application.OpenURL(APvDZ_Platform.review_link);
			_hasBeenLeft = true;
		}
	}
}
