/*
 * Button whose Press ignores the position and always returns null, so it never takes the pointer.
 */
using UnityEngine;

public class EarhtQuakeButton : IF_ButtonColor1x1
{
	public override InputElementBase Press (Vector2 position)
	{
		return null;
	}
}
