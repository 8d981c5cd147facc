// Stand-in for the AM_Purchase store/billing plug-in: the store answers unpaid, so every purchase fails unless a test marks the item bought.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Store. Nothing can be paid here: Buy answers failure through the callback and nothing is ever
/// bought, unless the host's own call MarkBought has marked that item bought. The error enums are in
/// src/AM_Purchase.cs.
/// </summary>
public class AM_Purchase
{
	/// <summary>
	/// A purchase's answer: whether it went through, and the item (as int) it was for.
	/// </summary>
	public delegate void DeferredResultDelegate2( bool success, int value );

	static HashSet<APvDZ_ITEM> _bought = new HashSet<APvDZ_ITEM>();

	/// <summary>
	/// Whether the store says the item is owned.
	/// </summary>
	public static bool WasBought( APvDZ_ITEM item )
	{
		return _bought.Contains( item );
	}

	/// <summary>
	/// Starts a purchase. Without a callback it cannot start (NO_CALLBACK); otherwise it starts (OK)
	/// and the store answers at once: success only for an item marked bought, failure for any other.
	/// </summary>
	public static AM_BUY_ERROR Buy( APvDZ_ITEM item, DeferredResultDelegate2 callback )
	{
		if ( callback == null ) {
			Debug.Log( "AM_Purchase.Buy: " + item + ": " + AM_BUY_ERROR.NO_CALLBACK );
			return AM_BUY_ERROR.NO_CALLBACK;
		}
		bool paid = _bought.Contains( item );
		Debug.Log( "AM_Purchase.Buy: " + item + ( paid ? ": bought" : ": not paid, failed" ) );
		callback( paid, (int)item );
		return AM_BUY_ERROR.OK;
	}

	/// <summary>
	/// For the host (a test): marks the item bought, as if the user had paid for it.
	/// </summary>
	public static void MarkBought( APvDZ_ITEM item )
	{
		_bought.Add( item );
	}

	/// <summary>
	/// For the host (a test): forgets every mark, nothing is bought.
	/// </summary>
	public static void Reset()
	{
		_bought.Clear();
	}
}
