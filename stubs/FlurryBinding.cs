// Stand-in for the Flurry analytics plug-in binding: events are kept in memory and printed, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Analytics: each logged event is kept, in order, in events and printed.
/// </summary>
public class FlurryBinding
{
	/// <summary>
	/// Every event logged so far, oldest first; a test reads (and may clear) it.
	/// </summary>
	public static List<string> events = new List<string>();

	public static void LogEvent( string eventName )
	{
		events.Add( eventName );
		Debug.Log( "FlurryBinding.LogEvent: " + eventName );
	}
}
