/*
 * Base for laid-out interface elements. Init converts the pixel position and size to units, places
 * the element's center inside its parent's box by its anchor, and recurses into child elements
 * with a smaller depth. Press, ClickEsc and ScrollWheel walk the direct children, and HitTest
 * checks a point against the box around the center.
 */
using UnityEngine;

public class IF_ElementSized : InputElementBase
{
	public int offset = 0;
	public IF_ANCHOR anchor = IF_ANCHOR.MiddleCenter;
	
	public static float UNITS_PER_PIXEL = 0.01f;
	public Vector2 position = Vector2.zero;
	public Vector2 size = Vector2.zero;
	
	protected Vector2 _center = Vector2.zero;
	
	public Vector2 GetCenter()
	{
		return _center;
	}
	
	public virtual void Init(Vector2 center,  Vector2 size, int depth)
	{
		// Init scales position and size in place, so calling it twice shrinks them again by
		// UNITS_PER_PIXEL.
		position *= UNITS_PER_PIXEL;
		this.size *= UNITS_PER_PIXEL;
		// The anchor's int value modulo 3 picks the column and divided by 3 picks the row. For 0
		// both factors are 1, so an own width of 4 in a parent width of 10 shifts the center by
		// 0.5*(4-10) = -3 in x. For 4 both factors are 0 and the element stays centered.
		_center.x = center.x + 0.5f * (1 - (int)anchor % 3) * (this.size.x - size.x) + position.x;
		_center.y = center.y + 0.5f * (1 - (int)anchor / 3) * (this.size.y - size.y) + position.y;
		
		foreach(Transform child in transform)
		{
			IF_ElementSized c = child.GetComponent<IF_ElementSized>();
			if (c != null)
			{
				// Each level lowers depth by 1 plus its own offset.
				c.Init(_center, this.size, depth - (1 + offset));
			}
		}
	}
	
	public override void Awake ()
	{
	}
	
	public override void OnDestroy ()
	{
	}
	
	public override PRIORITY priority
	{
		get
		{
			return PRIORITY.INTERFACE;
		}
	}
	
	public virtual bool HitTest(Vector2 position)
	{
		// The center's y is subtracted, the opposite sign of x. The bounds are strict, so a point
		// exactly on an edge misses.
		Vector2 delta = new Vector2(transform.position.x + _center.x, transform.position.y - _center.y) - position;
		return delta.x < size.x * 0.5f && delta.x > -size.x * 0.5f && delta.y < size.y * 0.5f && delta.y > -size.y * 0.5f; 
	}
	
	public override InputElementBase Press (Vector2 position)
	{
		// The first child in transform order that returns a non-null element wins, and the rest
		// are not asked.
		foreach(Transform child in transform)
		{
			InputElementBase e = child.GetComponent<IF_ElementSized>();
			if (e != null)
			{
				e = e.Press(position);
				if (e != null)
				{
					return e;
				}
			}
		}
		return null;
	}
	
	public virtual void ClickEsc()
	{
		foreach(Transform child in transform)
		{
			IF_ElementSized e = child.GetComponent<IF_ElementSized>();
			if (e != null)
			{
				e.ClickEsc();
			}
		}
	}
	
	public virtual void ScrollWheel(float scrollWheel)
	{
		foreach(Transform child in transform)
		{
			IF_ElementSized e = child.GetComponent<IF_ElementSized>();
			if (e != null)
			{
				e.ScrollWheel(scrollWheel);
			}
		}
	}
}
