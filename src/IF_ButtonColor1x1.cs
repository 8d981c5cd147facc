/*
 * Single-quad colored button that follows one pointer through Press, Move and Release. Press
 * claims the pointer only when no child took it and the point hits, tinting it colorOver, and Move
 * swaps between color and colorOver as the pointer crosses the edge. Release over the button calls
 * IF_Interface.Click with action and value, then opens or defers menuID. While disabled it ignores
 * presses and shows colorDisabled, and ClickEsc runs the same release path for buttons with ESC
 * set.
 */
using UnityEngine;

public class IF_ButtonColor1x1 : IF_Image1x1
{
	public int value = 0;
	public Color colorOver = Color.red;
	public bool popup = false;
	public Color colorDisabled = Color.grey;
	public IF_ACTION action = IF_ACTION.NONE;
	public IF_MENU_ID menuID = IF_MENU_ID.NONE;
	protected bool _disabled = false;
	protected bool _over = false;
	public bool ESC = false;
	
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
			// XOR is true only when the hit result differs from _over, so the color changes just
			// on crossing the edge.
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
			// A missing Click handler counts as success.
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
	
	public override void ClickEsc()
	{
		if (!enabled || !gameObject.active || !ESC || _disabled)
			return;
		_over = true;
		// Setting _over first makes Release take its click branch although no press came.
		Release(Vector2.zero, Vector2.zero);
	}
}
