/*
 * Resizes a framed background so it fits its already laid-out text, and shows or hides it together
 * with its text, hole images and arrow. GetSize returns zero until the text's SetText has run.
 */
using UnityEngine;
public class HintBack : IF_Image3x3 {
	
	public IF_Text text;
	public IF_Image3x3Hole all;
	public IF_Image3x3 hole;
	public IF_Image1x1 arrow;
	public bool isLeft;
	
	public override void Init (Vector2 center, Vector2 size, int depth) {
		base.Init (center, size, depth);
		Vector2 textSize = text.GetSize();
		// delta is the text size minus the current span between these vertices, with 0.3 taken off
		// the height first. A negative delta shrinks the frame.
		Vector2 delta = new Vector2( textSize.x - (_vertices[11].x-_vertices[0].x), textSize.y - (_vertices[1].y-_vertices[8].y - 0.3f) );
		
		_vertices[0].y += delta.y;
		_vertices[1].y += delta.y;
		_vertices[2].y += delta.y;
		_vertices[3].y += delta.y;
		_vertices[4].y += delta.y;
		_vertices[5].y += delta.y;
		_vertices[6].y += delta.y;
		_vertices[7].y += delta.y;
		
		// isLeft moves vertices 0-3 and 8-11 and leaves 4-7 and 12-15 where they are. Otherwise
		// the reverse happens, and the text is offset toward the side that moves.
		if ( isLeft ) {
			_vertices[0].x -= delta.x;
			_vertices[1].x -= delta.x;
			_vertices[2].x -= delta.x;
			_vertices[3].x -= delta.x;
			
			_vertices[8].x -= delta.x;
			_vertices[9].x -= delta.x;
			_vertices[10].x -= delta.x;
			_vertices[11].x -= delta.x;
			
			text.transform.localPosition = new Vector3(-textSize.x*0.5f+0.12f,textSize.y*0.5f-0.24f,0);
		}
		else {
			_vertices[4].x += delta.x;
			_vertices[5].x += delta.x;
			_vertices[6].x += delta.x;
			_vertices[7].x += delta.x;
			
			_vertices[12].x += delta.x;
			_vertices[13].x += delta.x;
			_vertices[14].x += delta.x;
			_vertices[15].x += delta.x;
			
			text.transform.localPosition = new Vector3(textSize.x*0.5f-0.12f,textSize.y*0.5f-0.24f,0);
		}
		AssignMesh();
	}
	
	public void SetVisible( bool value ) {
		arrow.renderer.enabled = renderer.enabled = hole.renderer.enabled = all.renderer.enabled = text.renderer.enabled = value;
	}
}
