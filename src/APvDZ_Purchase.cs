using UnityEngine;

/// <summary>
/// The game's side of the store: starts purchases through AM_Purchase.
/// </summary>
public class APvDZ_Purchase
{
	/// <summary>
	/// Starts the store purchase of item; the store answers through callback. When the store refuses
	/// to start it, the callback is answered with failure at once. Returns the store's start result.
	/// </summary>
	public static AM_BUY_ERROR BuyItem( APvDZ_ITEM item, AM_Purchase.DeferredResultDelegate2 callback )
	{
		AM_BUY_ERROR error = AM_Purchase.Buy( item, callback );
		Debug.Log( "APvDZ_Purchase.BuyItem(" + item + ") = " + error );
		if ( error != AM_BUY_ERROR.OK && callback != null ) {
			callback( false, (int)item );
		}
		return error;
	}

	/// <summary>
	/// Whether the store says the full-version upgrade is owned.
	/// </summary>
	public static bool WasUpgrade()
	{
		return AM_Purchase.WasBought( APvDZ_ITEM.UPGRADE );
	}
}
