/*
 * Colored button built on IF_Image3x3 with press, move and release tint tracking and no disabled
 * state. A release over it calls the virtual Click, which resets the tint, opens menuID and then
 * calls IF_Interface.Click, ignoring its result; a subclass can override Click to change that.
 */
using UnityEngine;

public class IF_ButtonColor3x3 : IF_Image3x3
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
			Click();
		}
		SetColor(color);
		base.Release(position, speed);
	}
	
	public virtual void Click()
	{
		SetColor(color);
        IF_Menu.Activate(menuID);
		if (IF_Interface.Click != null)
		{
			IF_Interface.Click(action, value);
		}
	}
}
