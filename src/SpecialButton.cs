/*
 * A menu button that also shows the count of a special item chosen by id, and enables, disables or
 * blinks as play goes on. StartLevel decides per level whether the item can be used and resets
 * state. Update refreshes the count label, disabled tint and hint blinking each frame. AddExtra,
 * UseExtra and WinLevel manage a temporary extra stock that is added to Upgrade on a win. Press,
 * Move and Release highlight the button under the pointer and trigger its action on release.
 */
using UnityEngine;

public class SpecialButton : IF_ImageMulti1x1
{
	public int id = -1;
	private bool _canUse = false;
	
	public IF_ACTION action = IF_ACTION.NO;
	public IF_MENU_ID menuID = IF_MENU_ID.NO;
	
	public IF_Text specLabel;
	public IF_Image1x1 specDot;
	
	public HintBack specHint;
	
	/// <summary>
	/// Sentinel value that makes the next Update rewrite the label.
	/// </summary>
	private int _count = -100;
	private bool _disabled = false;
	
	public Color disabledColor = Color.gray;
	
	private bool _over = false;
	
	public Color colorOver = Color.red;
	
	public int value = 0;
	
	public bool popup = false;
	
	private float _lockTime = 0;
	
	private float _time = 0;
	
	private int _extra = 0;
	
	
	public override InputElementBase Press(Vector2 position) 
	{
		InputElementBase element = base.Press( position );
		
		// Takes the press only if no child element took it, the button is not disabled, and index
		// is above 0.
		if( !_disabled && index > 0 && element == null && HitTest( position ) ) 
		{
			element = this;
			_over = true;
			SetColor( colorOver );
		}
		
		return element;
	}
	
	public override bool Move(Vector2 position) 
	{
		if( base.Move( position ) ) 
		{
			// The XOR is true only when the hover state has changed, so the color is set once per
			// change.
			if( HitTest( position ) ^ _over) 
			{
				_over = !_over;
				SetColor(_over ? colorOver : color);
			}
			
			return true;
		}
		
		return false;
	}
	
	public override void Release(Vector2 position, Vector2 speed)
	{
		if ( !enabled || !gameObject.active ) {
			base.Release(position, speed);
			return;
		}
	
		if (_over) 
		{
			_over = false;
			
			// With no Click handler, or when the handler returns true, the menu opens; otherwise
			// only menuID is stored on IF_Interface.
			if ( ( IF_Interface.Click != null && IF_Interface.Click( action, value ) ) || IF_Interface.Click == null ) 
			{
				IF_Menu.Activate( menuID, popup );
			}
			else if( menuID != IF_MENU_ID.NO ) 
			{
				IF_Interface.menuID = menuID;
			}
			
			if (!_disabled) SetColor(color);
		}
	
		base.Release(position, speed);
	}
	
	public void StartLevel()
	{
		// Global level number: location 1 with level index 12 gives 1*15+12+1 = 28.
		int level = GameLogic.curentLocationNumber*15 + GameLogic.curentLevelNumber + 1;
		
		if( level != 13 && level != 29 && level != 34 && level != 42 ) 
		{
			_canUse = true;
			
			// Each id also needs a positive GetLevelPoints result for its own fixed arguments.
			if( id == 2 && APvDZ_Progress.GetLevelPoints( 0, 5 ) <= 0 ) _canUse = false;
			if( id == 1 && APvDZ_Progress.GetLevelPoints( 0, 7 ) <= 0 ) _canUse = false;
			if( id == 0 && APvDZ_Progress.GetLevelPoints( 0, 13 ) <= 0 ) _canUse = false;
		}
		else _canUse = false;
		
		if( !_canUse ) 
		{
			specDot.renderer.enabled = specLabel.renderer.enabled = false;
			
			SetIndex( 0 );
		}
		else
		{
			specDot.renderer.enabled = specLabel.renderer.enabled = true;
			
			SetIndex( 1 );
		}
		
		_count = -100;
		
		_disabled = false;
		SetColor( color );
		
		_lockTime = 0;
		_time = 0;
		
		_extra = 0;
		
		Update();
	}
	
	public void WinLevel()
	{
		if( _extra > 0 ) 
		{
			Upgrade.AddSpec( id, _extra );
			_extra = 0;
		}
	}
	
	public void SetLockTime()
	{
		_lockTime = 3.0f;
	}
	
	public void Update()
	{
		if(index > 0)
		{
			// A negative _extra, left after all extras are used, adds nothing; the label is capped
			// at 99.
			int count = Upgrade.GetSpec( id ) + Mathf.Max( _extra, 0 );
		 	
		 	if( _count != count )
			{
				_count = count;
				specLabel.SetText( Mathf.Min(99, _count).ToString() );
				specDot.renderer.enabled = specLabel.renderer.enabled = true;
			}
			
			bool disable = GameLogic.isEnd || GameLogic.isStartingLevel;
			bool hint = BaseEnemy.all.Count >= 7;
			
			switch( id ) 
			{
				case 2: 
					disable |= !Fertilizer.CanRestore();
					hint = !disable && !( Fertilizer.GetCount() > 2 );
					break;
				
				case 1:
					if( !GameLogic.isPause && _lockTime > 0 ) _lockTime -= Time.deltaTime;
					disable |= _lockTime > 0;
					hint = hint && Upgrade.GetSpec( 0 ) < Upgrade.GetSpec( 1 );
					break;
				
				case 0: 
					disable |= !GameLogic.CanAnnihilation();
					hint = hint && Upgrade.GetSpec( 1 ) <= Upgrade.GetSpec( 0 );
					break;
			}
			
			if( disable ^ _disabled ) 
			{
				_disabled = disable;
				
				SetColor( !_disabled ? color : disabledColor );
				
				if( _disabled ) _time = 0;
			}
			
			if( !GameLogic.isPause ) 
			{
				_time += Time.deltaTime;	
				
				// After 12 unpaused seconds in the enabled state, a true hint sets _time to -4,
				// giving 4 s of blinking. Mathf.Repeat(_time, 0.5) > 0.25 picks index 1, else 2;
				// at -3.9 Repeat gives 0.1, so index 2.
				if(_time > 12.0f && !_disabled) 
				{
					if(hint) _time = -4.0f;
				}
				
				if(_time < 0) SetIndex(Mathf.Repeat(_time, 0.5f) > 0.25f ? 1 : 2);
				else SetIndex(1);
			}
		}
	}
	
	public void AddExtra() 
	{
		specDot.renderer.enabled = specLabel.renderer.enabled = true;
		SetIndex( 1 );
		
		specHint.SetVisible( true );
		
		_extra = 2;
		
		// A negative stored count is raised to 0.
		if( Upgrade.GetSpec( id ) < 0 ) Upgrade.AddSpec( id, -Upgrade.GetSpec( id ) );
	}
	
	public bool UseExtra() 
	{
		// Starting from two extras, successive calls return true, true, then false as _extra goes
		// 1, 0, -1.
		return ( --_extra ) >= 0;
	}
	
	public static bool UseExtra( int id )
	{
		// The buttons are stored in reverse order, so id 0 uses specButton[2].
		return ((InterfaceAPvDZ)InputManager.Interface).specButton[2-id].UseExtra();
	}
}
