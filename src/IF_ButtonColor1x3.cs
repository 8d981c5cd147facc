/*
 * Colored button built on IF_Image1x3 with the same press, move and release tint tracking as the
 * 1x1 button, but with no disabled state. A release over it opens menuID first and then calls
 * IF_Interface.Click, whose result is ignored.
 */
using UnityEngine;

public class IF_ButtonColor1x3 : IF_Image1x3
{
	public int value = 0;
	public Color colorOver = Color.red;
	public Color colorDisabled = Color.grey;
	public IF_ACTION action = IF_ACTION.NONE;
	public IF_MENU_ID menuID = IF_MENU_ID.NONE;
	private bool _over = false;
	
	public override InputElementBase Press(Vector2 position)
	{
		InputElementBase e = base.Press(position);
		if (e == null && HitTest(position))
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
		if (_over)
		{
			_over = false;
			SetColor(color);
        	// Switches the menu before the action, whatever the result of the action.
        	IF_Menu.Activate(menuID);
			if (IF_Interface.Click != null)
				IF_Interface.Click(action, value);
		}
		// Runs on every release, so the tint is reset even when the pointer was lifted outside the
		// button.
		SetColor(color);
		base.Release(position, speed);
	}
}
