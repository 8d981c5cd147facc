using UnityEngine;

/// <summary>
/// The game's interface root: the elements the game's scripts fill in, set by the scene, and the
/// shop lists it refreshes after an upgrade.
/// </summary>
public class InterfaceAPvDZ : IF_Interface
{
	// Briefing
	public IF_Text caption;
	public IF_Text text;
	public IF_Menu briefingMenu;
	public IF_ButtonColor1x1 skipButton;
	/// <summary>
	/// Called once with the choice of a SELECT_3 / SELECT_2 / SELECT_1 click (0, 1, 2).
	/// </summary>
	public System.Action<int> choiceCallback;
	
	// Secret level offer
	public IF_Text secretButtonText;
	public IF_ButtonColor1x1 secretButton;
	public GameObject[] secretTop;
	
	// Purchase popups
	public IF_Text[] successText;
	public IF_ImageMulti1x1[] successIcon;
	public IF_ButtonColor1x1 successBack;
	public IF_Text notEnoughText;
	public IF_ButtonColor1x1 notEnoughBuy;
	public IF_ButtonColor1x1 notEnoughClose;
	public IF_Text[] failTexts;
	public IF_ButtonColor1x1 failBack;
	public IF_ElementSized donateButton;
	
	// Special abilities
	public HintBack[] specHint;
	public SpecialButton[] specButton;
	
	/// <summary>
	/// The shop lists refreshed by AfterUpgrade.
	/// </summary>
	public IF_ContainerShop[] shops;
	
	/// <summary>
	/// The language is Chinese, Korean, Japanese or Chinese2: texts use the Asian font.
	/// </summary>
	public static bool isAsia
	{
		get
		{
			return Localization_APvDZ.language >= LANGUAGE.chinese;
		}
	}
	
	/// <summary>
	/// Registers with InputManager, then lays the interface out for the screen, in units, before
	/// Start shows the first menu.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		Init(new Vector2(Screen.width, Screen.height) * InputManager.pixelSize);
	}
	
	/// <summary>
	/// Refreshes the shop rows (prices, levels, sold out) after coins or upgrades change.
	/// </summary>
	public void AfterUpgrade()
	{
		if (shops == null)
		{
			return;
		}
		foreach (IF_ContainerShop shop in shops)
		{
			if (shop != null)
			{
				shop.AfterUpgrade();
			}
		}
	}
	
	/// <summary>
	/// Whether the not-enough popup's close button reopens its menu as a popup (the CHARGE menu in
	/// a level) or as a full menu (a shop).
	/// </summary>
	public void ChangeBack(bool popup)
	{
		notEnoughClose.popup = popup;
	}
}
