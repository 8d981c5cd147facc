// Stand-in for the Mobclix Android ad-banner plug-in: prints what was asked, shows nothing.
using UnityEngine;

/// <summary>
/// Ad banner: Show and Destroy only print the request.
/// </summary>
public class MobclixAndroid
{
	/// <summary>
	/// Asks for the banner that goes with a full-screen menu.
	/// </summary>
	public static void Show( IF_MENU_ID menuID )
	{
		Debug.Log( "MobclixAndroid.Show: " + menuID );
	}

	/// <summary>
	/// Removes the banner for good (the full version has no ads).
	/// </summary>
	public static void Destroy()
	{
		Debug.Log( "MobclixAndroid.Destroy" );
	}
}
