/*
 * Builds its mesh through Create1x3Mesh from rect, center, centerSize and stretchSize, centered at
 * the element's size.
 */
using UnityEngine;
public class IF_Image1x3 : IF_ElementVisible {
	
	public Rect rect = new Rect();
	public float center = 0.5f;
	public float centerSize, stretchSize;
	
	public override void Init (Vector2 center, Vector2 size, int depth) {
		// The pixel-to-unit conversion is in place, so a second Init would scale stretchSize
		// again.
		stretchSize *= IF_ElementSized.UNITS_PER_PIXEL;
		base.Init( center, size, depth );
		Create1x3Mesh( rect, this.center, centerSize, color, (depth-offset)*0.1f, new Rect( _center.x-this.size.x*0.5f, _center.y-this.size.y*0.5f, this.size.x, this.size.y ), stretchSize );
	}
}
