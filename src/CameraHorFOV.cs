/*
 * Scene camera setup that fits the field of view to the screen, raises the target frame rate to
 * 120 and restores the saved rate on destroy. For locations up to 2 it shows the donate menu and
 * loads that location's stage after 21 seconds; otherwise it hides every menu, and for every
 * location the donate menu is activated after 10 seconds. A NEXT_LEVEL click cancels both timers
 * and loads at once.
 */
using UnityEngine;

public class CameraHorFOV : MonoBehaviour 
{ 
   int fr;
   public bool noFOV;
	// Use this for initialization
	public void Awake () {
        if (!noFOV)
        {
			const float iphoneK = 1.265f;
			float K = 1f*Screen.height/Screen.width;
			// K is folded to at most 1 so portrait and landscape give the same angle, for example
			// 1920/1080 becomes 0.5625.
			if (K>1) K=1f/K;
			camera.fieldOfView = 2.0f*Mathf.Atan(iphoneK*K)*Mathf.Rad2Deg;
        }
		if (GameLogic.curentLocationNumber<=2)
		{
			// The donate button stays moved to -10 on x for these locations and is reset to zero
			// otherwise.
			Invoke("Load",21);
			(InputManager.Interface as InterfaceAPvDZ).donateButton.position = -10f*Vector3.right;
		}
		else
		{
			(InputManager.Interface as InterfaceAPvDZ).donateButton.position = Vector3.zero;
		}
		Invoke("SkipActive", 10f);
		IF_Interface.Click += _Click;
		// Saved here and restored in OnDestroy.
		fr = Application.targetFrameRate;
		Application.targetFrameRate = 120;
	}
    
	public void OnDestroy()
    {
		IF_Interface.Click -= _Click;
		Application.targetFrameRate = fr;
    }

    /// <summary>
    /// Locations up to 2 load "02_back_" plus the number; later ones return to "01_menu" opening on
    /// MINION.
    /// </summary>
    void Load()
    {
		Debug.Log ("Load");
		IF_Menu.Activate(IF_MENU_ID.GREY);

        IF_Interface.menuID = IF_MENU_ID.NO;
		string next;
        if (GameLogic.curentLocationNumber <= 2)
        {
            next = "02_back_" + GameLogic.curentLocationNumber.ToString();
        }
        else
        {
            // Overrides the NO set above so the menu scene opens on MINION.
            IF_Interface.menuID = IF_MENU_ID.MINION;
            next = "01_menu";
        }
		Debug.Log ("Load "+next);
		Application.LoadLevelAsync(next);
    }
	
	public void Start ()
	{
        if (GameLogic.curentLocationNumber <= 2)
		{
			IF_Menu.Activate(IF_MENU_ID.DONATE);
		 }
		 else
		 {
             IF_Menu.DeactivateAll();
		 }
	}
	
	
    bool _Click(IF_ACTION action, int value)
    {
        InputManager.Interface.ClickSound(0);
        switch (action)
        {
            case IF_ACTION.BUY_COIN:
                ShopLogic.BuyCoin(value);
                break;
            case IF_ACTION.BACK_SHOP:
				FlurryBinding.LogEvent("No_Donate");
                IF_Menu.Activate(IF_MENU_ID.DONATE);
                break;
            case IF_ACTION.SELECT_3:
                if (((InterfaceAPvDZ)InputManager.Interface).choiceCallback != null)
                {
                    ((InterfaceAPvDZ)InputManager.Interface).choiceCallback(0);
                    ((InterfaceAPvDZ)InputManager.Interface).choiceCallback = null;
                }
                break;
            case IF_ACTION.SELECT_2:
                if (((InterfaceAPvDZ)InputManager.Interface).choiceCallback != null)
                {
                    ((InterfaceAPvDZ)InputManager.Interface).choiceCallback(1);
                    ((InterfaceAPvDZ)InputManager.Interface).choiceCallback = null;
                }
                break;
            case IF_ACTION.SELECT_1:
                if (((InterfaceAPvDZ)InputManager.Interface).choiceCallback != null)
                {
                    ((InterfaceAPvDZ)InputManager.Interface).choiceCallback(2);
                    ((InterfaceAPvDZ)InputManager.Interface).choiceCallback = null;
                }
                break;
			case IF_ACTION.NEXT_LEVEL:
				// Stops the pending Load and SkipActive, so Load does not run a second time.
				CancelInvoke();
				Load();
				break;
        }

        return true;
    }
	
	public void SkipActive()
	{
		IF_Menu.Activate(IF_MENU_ID.DONATE);
	}
}
