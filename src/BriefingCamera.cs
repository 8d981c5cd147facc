/*
 * Runs the briefing scene: it fits the camera to the screen, hides every figure and then shows the
 * environment, lecturer, listeners and desk objects of the briefing chosen for the current
 * location and level. Interface clicks handle shop purchases, choice callbacks and NEXT_LEVEL,
 * which steps _phase through the lectures and loads the location's stage after the last one. For
 * level 0 the previous location's closing briefing plays first, then a 4-second fade through black
 * swaps in the current briefing. A secret-level offer appears 2 seconds after Awake or on the
 * first shop or next click, whichever comes first.
 */
using UnityEngine;

public class BriefingCamera : InputElementBase
{
    public GameObject[] environment;
    public GameObject[] lecturer;
    public GameObject[] listener_1;
    public GameObject[] listener_2;
    public GameObject[] deskObject;
    public AllLevels allLevels;
	public override void Awake()
    {
		const float iphoneK = 0.7698f;
		// Vertical field of view = 2 * atan(iphoneK * height / width), so the tangent of the
		// horizontal half-angle stays at iphoneK whatever the aspect ratio.
		camera.fieldOfView = 2.0f*Mathf.Atan(iphoneK*Screen.height/Screen.width)*Mathf.Rad2Deg;

        // Everything starts hidden; StartBriefing then activates only the pieces the chosen
        // briefing uses.
        foreach (GameObject v in environment) v.SetActiveRecursively(false);
        foreach (GameObject v in lecturer) v.SetActiveRecursively(false);
        foreach (GameObject v in listener_1) v.SetActiveRecursively(false);
        foreach (GameObject v in listener_2) v.SetActiveRecursively(false);
        foreach (GameObject v in deskObject) v.SetActiveRecursively(false);

        base.Awake();

        // ShowSecret cancels this pending call, so the offer is not shown twice if a click reaches
        // it first.
        Invoke("ShowSecret", 2.0f);
    }

    /// <summary>
    /// Counts down the fade; above zero only during the level-0 transition.
    /// </summary>
    private float _time;
    /// <summary>
    /// Index of the current lecture, or -1 while the transition waits to swap briefings.
    /// </summary>
    private int _phase;
    private Briefing _briefing;

    public void Start()
    {
        // Level 0 starts with the previous location's slot 15 briefing, for example location 3
        // uses list[2, 15].
        if (GameLogic.curentLevelNumber > 0)
            StartBriefing(AllBriefing.list[GameLogic.curentLocationNumber, GameLogic.curentLevelNumber]);
		else
            StartBriefing(AllBriefing.list[GameLogic.curentLocationNumber-1, 15]);


        IF_Interface.Click += _Click;

		_time = 0.0f;
        _phase = 0;
        (InputManager.Interface as InterfaceAPvDZ).caption.SetText(string.Empty);
		(InputManager.Interface as InterfaceAPvDZ).text.SetText(string.Empty);
        IF_Menu.Activate(IF_MENU_ID.BRIEFING);
        NextLecture();

        (InputManager.Interface as InterfaceAPvDZ).briefingMenu.SetColor(Color.clear);
    }
	
	public override void OnDestroy()
	{ 
		base.OnDestroy();
		
        IF_Interface.Click -= _Click;
	}
	

    /// <summary>
    /// Returns false after BACK_SHOP or when the secret offer intercepts the click, true otherwise.
    /// </summary>
    private bool _Click(IF_ACTION action, int value)
    {
        InputManager.Interface.ClickSound(0);

        switch (action)
        {
            case IF_ACTION.BUY_PLANT:
                ShopLogic.BuyPlant(value);
                break;
            case IF_ACTION.BUY_SPEC:
                ShopLogic.BuySpec(value, true);
                break;
            case IF_ACTION.BUY_SUPER:
                ShopLogic.BuySuper(value);
                break;
            case IF_ACTION.BUY_COIN:
                ShopLogic.BuyCoin(value);
                break;
            case IF_ACTION.BACK_SHOP:
                IF_Menu.Activate(IF_MENU_ID.BRIEFING);
                return false;
            case IF_ACTION.NOT_ENOUGH_OK:
                ShopLogic.CloseNotEnough();
                // value holds the action to repeat, which is dispatched again with value 1.
                return _Click((IF_ACTION)value, 1);
            // The three buttons pass 0, 1 and 2 in reverse order, and the callback is cleared so
            // it fires only once.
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
			case IF_ACTION.SHOP:
                if (ShowSecret()) return false;
                FlurryBinding.LogEvent("In_shop_from_Briefing");
                break;
            case IF_ACTION.NEXT_LEVEL:
                if (ShowSecret()) return false;

				_phase++;
                // After the last lecture of the level-0 lead-in, the skip button is disabled and
                // the 4-second fade starts instead of a scene load.
                if (_phase >= _briefing.lectures.Length)
                {
                    if (GameLogic.curentLevelNumber == 0 && _briefing == AllBriefing.list[GameLogic.curentLocationNumber-1, 15])
                    {
                        ((InterfaceAPvDZ)InputManager.Interface).skipButton.SetDisable(true);
                        _time = 4.0f;
                        _phase = -1;
                    }
                    else
                    {
                        foreach (GameObject v in deskObject) v.SetActiveRecursively(false);
                        IF_Interface.menuID = IF_MENU_ID.NO;
                        Application.LoadLevelAsync("02_back_"+GameLogic.curentLocationNumber);
                        IF_Menu.Activate(IF_MENU_ID.GREY);
                    }
                }
                else NextLecture();
                break;
            case IF_ACTION.ANIMATION:
						// 0 loads the stage as after the last lecture, 1 buys the location's secret
						// level (item 8 + location), 2 closes the secret offer.
						if (value==0)
						{
							foreach (GameObject v in deskObject) v.SetActiveRecursively(false);
							IF_Interface.menuID = IF_MENU_ID.NO;
							Application.LoadLevelAsync("02_back_"+GameLogic.curentLocationNumber);
							IF_Menu.Activate(IF_MENU_ID.GREY);
						}
						if (value==1)
						{
							ShopLogic.BuyCoin(8+GameLogic.curentLocationNumber);
						}
						if (value==2)
						{
							AllLevels.CloseSecret();
						}
                break;
        }

        return true;
    }

    /// <summary>
    /// The overlay alpha is 2 - |2 - _time| as _time falls from 4 to 0: 0 at 4, 0.5 at 3.5, 1 at 3,
    /// above 1 between 3 and 1, and back to 0 at 0, so the swap at 1 happens behind black.
    /// </summary>
    public void Update()
    {
        if (_time <= 0) return;

        _time -= Time.deltaTime;
        (InputManager.Interface as InterfaceAPvDZ).briefingMenu.SetColor(Color.black * (2f-Mathf.Abs(2f-_time)));

        // Reached only in the level-0 transition; everything is hidden again before the current
        // location's briefing starts.
        if (_time <= 1f && _phase < 0)
        {
            _phase = 0;
            foreach (GameObject v in environment) v.SetActiveRecursively(false);
            foreach (GameObject v in lecturer) v.SetActiveRecursively(false);
            foreach (GameObject v in listener_1) v.SetActiveRecursively(false);
            foreach (GameObject v in listener_2) v.SetActiveRecursively(false);
            foreach (GameObject v in deskObject) v.SetActiveRecursively(false);

            StartBriefing(AllBriefing.list[GameLogic.curentLocationNumber, GameLogic.curentLevelNumber]);
            NextLecture();
        }
        if (_time <= 0) 
        {
            (InputManager.Interface as InterfaceAPvDZ).briefingMenu.SetColor(Color.clear);
            (InputManager.Interface as InterfaceAPvDZ).skipButton.SetDisable(false);
        }
    }

    /// <summary>
    /// The environment is always shown and each figure only when its value is non-negative; nothing
    /// is hidden here, so callers hide first.
    /// </summary>
    public void StartBriefing(Briefing briefing)
    {
        _phase = 0;
        _briefing = briefing;
        environment[briefing.environmentID].SetActiveRecursively(true);
        if (briefing.lecturer >= 0) lecturer[(int)briefing.lecturer].SetActiveRecursively(true);
        if (briefing.listener_1 >= 0) listener_1[(int)briefing.listener_1].SetActiveRecursively(true);
        if (briefing.listener_2 >= 0) listener_2[(int)briefing.listener_2].SetActiveRecursively(true);
    }

    /// <summary>
    /// _phase must index a lecture; the desk object and text shown are those of the lecture at
    /// _phase.
    /// </summary>
    public void NextLecture()
    {
        foreach (GameObject v in deskObject) v.SetActiveRecursively(false);

        if (_briefing.lectures[_phase].deskObject >= 0) deskObject[(int)_briefing.lectures[_phase].deskObject].SetActiveRecursively(true);

        (InputManager.Interface as InterfaceAPvDZ).caption.SetText(_briefing.lectures[_phase].caption);
        (InputManager.Interface as InterfaceAPvDZ).text.SetText(_briefing.lectures[_phase].text);
    }

    public override PRIORITY priority { get { return PRIORITY.BONUS; } }

    protected override bool CanProcess()
    {
		return false;
    }

	/// <summary>
	/// The offer appears only if this location and level has a secret entry and MustPlaySecret
	/// holds. The button value is 0 when the secret was bought and 1 when it was not, the same
	/// values the ANIMATION case treats as loading the stage and buying item 8 + location.
	/// </summary>
	private bool ShowSecret()
	{
		CancelInvoke ();
		if (allLevels.secret [GameLogic.curentLocationNumber] [GameLogic.curentLevelNumber] != null && AllLevels.MustPlaySecret ())
		{
			IF_Menu.Activate(IF_MENU_ID.SECRET, true);
			if (AllLevels.WasBoughtSecret())
			{
				(InputManager.Interface as InterfaceAPvDZ).secretButtonText.SetText(LocalizedTexts.values[2].values[(int)Localization_APvDZ.language]);
				(InputManager.Interface as InterfaceAPvDZ).secretButton.value = 0;
                (InputManager.Interface as InterfaceAPvDZ).secretTop[0].SetActiveRecursively(false);
                (InputManager.Interface as InterfaceAPvDZ).secretTop[1].transform.renderer.enabled = true;
			}
			else
			{
				(InputManager.Interface as InterfaceAPvDZ).secretButtonText.SetText(LocalizedTexts.values[3].values[(int)Localization_APvDZ.language]);
				(InputManager.Interface as InterfaceAPvDZ).secretButton.value = 1;
                (InputManager.Interface as InterfaceAPvDZ).secretTop[1].transform.renderer.enabled = false;
			}
			return true;
		}
		return false;
	}
}
