// Stand-in for the AMAlerts native alert-dialog plug-in: prints the dialog and keeps the callback for the user's answer.
using UnityEngine;

/// <summary>
/// Native alert dialog. The answer is the user's: whoever plays the user (a test) calls
/// lastCallback with the index of the button pressed.
/// </summary>
public class AMAlerts
{
	/// <summary>
	/// Called with the index of the button the user pressed.
	/// </summary>
	public delegate void DeferredResultDelegate( int index );

	/// <summary>
	/// The callback of the last dialog shown, waiting for the user's answer.
	/// </summary>
	public static DeferredResultDelegate lastCallback;
	/// <summary>
	/// The button labels of the last dialog shown.
	/// </summary>
	public static string[] lastButtons;

	/// <summary>
	/// Shows the dialog (prints it) and keeps its callback; returns true, the dialog was shown.
	/// </summary>
	public static bool Show( string title, string message, string[] buttons, DeferredResultDelegate callback )
	{
		lastButtons = buttons;
		lastCallback = callback;
		Debug.Log( "AMAlerts.Show: " + title + "\n" + message + "\n[" + ( buttons != null ? string.Join( "] [", buttons ) : string.Empty ) + "]" );
		return true;
	}
}
