/*
 * Colored button built on IF_Image3x1 that works like the 1x1 button. Press claims the pointer
 * when the button is enabled, no child took it and the point hits, and Move swaps colorOver and
 * color as the pointer crosses the edge. Release over it calls IF_Interface.Click and opens menuID
 * on success or when there is no handler; otherwise it stores menuID in IF_Interface.menuID.
 * SetDisable and OnDisable show colorDisabled while the button is disabled.
 */
using UnityEngine;

public class IF_ButtonColor3x1 : IF_Image3x1
{
	public int value = 0;
	public Color colorOver = Color.red;
	public bool popup = false;
	public Color colorDisabled = Color.grey;
	public IF_ACTION action = IF_ACTION.NONE;
	public IF_MENU_ID menuID = IF_MENU_ID.NONE;
	private bool _disabled = false;
	private bool _over = false;
	
	public override InputElementBase Press(Vector2 position)
	{
		InputElementBase e = base.Press(position);
		if (!_disabled && e == null && HitTest(position))
		{
			e = this;
			_over = true;
			SetColor(colorOver);
		}
		return e;
	}
	
	public override bool Move(Vector2 position)
	{
		if (base.Move(position))
		{
			if (HitTest(position) ^ _over)
			{
				_over = !_over;
				SetColor(!_over ? color : colorOver);
			}
			return true;
		}
		return false;
	}
	
	public override void Release(Vector2 position, Vector2 speed)
	{
		if (!enabled || !gameObject.active)
		{
			base.Release (position, speed);
			return;
		}
		if (_over)
		{
			_over = false;
			if ((IF_Interface.Click != null && IF_Interface.Click(action, value)) || IF_Interface.Click == null)
			{	// ok, open new menu
	        	IF_Menu.Activate(menuID, popup);
			}
			else if (menuID != IF_MENU_ID.NONE)
			{	// failed, open new menu later
				IF_Interface.menuID = menuID;
			}
			// if not disabled - convex
			if (!_disabled)
			{
				SetColor(color);
			}
		}
		base.Release(position, speed);
	}
	
	public void SetDisable(bool disabled)
	{
		// XOR skips the recolor when the state is unchanged.
		if (disabled ^ _disabled)
		{
			_disabled = disabled;
			SetColor(!_disabled ? color : colorDisabled);
		}
	}
	
	public override void OnDisable ()
	{
		if (!_disabled)
		{
			SetColor(color);
		}
		else
		{
			SetColor(colorDisabled);
		}
	}
}
