using UnityEngine;

/// <summary>
/// This build's settings: the stand-alone lite build, whose full version is a purchase, with a coin
/// shop, no cheat code and no social service.
/// </summary>
public class APvDZ_Platform
{
	public static readonly PLATFORM current = PLATFORM.STANDALONE;
	public static readonly bool isStandAlone = true;
	/// <summary>
	/// Lite build: past the trial levels the game needs the UPGRADE purchase.
	/// </summary>
	public static readonly bool isLite = true;
	/// <summary>
	/// The full version can be bought (and the unlock is kept in the save's hash).
	/// </summary>
	public static readonly bool canUpgrade = true;
	public static readonly bool isShopCoins = true;
	public static readonly bool canCheat = false;
	/// <summary>
	/// Salt of the save hash for this platform.
	/// </summary>
	public static readonly string prefix = "standalone";
	/// <summary>
	/// Page that the review prompt opens.
	/// </summary>
	public static readonly string review_link = "https://store.example/review";
	/// <summary>
	/// Empty: no social service here, so the achievements list has no share buttons.
	/// </summary>
	public static readonly string social_link = string.Empty;
}
