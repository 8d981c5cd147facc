/*
 * Builds one mesh that holds a row of icons with a check slot for each, laid out leftward from the
 * center in 0.72-unit steps. Mark then retextures the slots one per call, starting with the
 * leftmost. The base Init must run first, since it sets the center, size and depth.
 */
using UnityEngine;
public class CarrotProgress : IF_ElementVisible {
	
	public Rect[] rectCheck;
	public Rect rectIcon;
	
	public override void Init(Vector2 center, Vector2 size, int depth) {
		base.Init(center,size,depth);
		_depth = (depth-offset)*0.1f;
	}
	private float _depth;
	private int _number;
	
	public void Init(int count) {
		// There are two quads per entry: icons fill quads 0 to count-1 and slots fill count to
		// 2count-1.
		CreateMesh(4*count*2,6*count*2);
		for( int v = 0; v < count; v++ ) {
			Rect rect = new Rect(
				_center.x - size.x*0.5f - v*0.72f,
				_center.y - size.y*0.5f,
				size.x,
				size.y
			);
			Set1x1MeshPart( rectIcon, color, _depth, rect, v*4, v*6 );
			rect = new Rect(
				_center.x - 0.36f - v*0.72f,
				_center.y - 0.33f,
				0.72f,
				0.66f
			);
			Set1x1MeshPart( rectCheck[0], color, _depth, rect, (v+count)*4, (v+count)*6 );
		}
		AssignMesh();
		
		_number = count*2;
	}
	
	public void Mark( bool kill ) {
		_number--;
		// With count 3, _number starts at 6, so the first call retextures quad 5, which is the
		// slot for v=2, the leftmost one.
		Set1x1MeshPartUV( rectCheck[(kill)?1:2], _number*4 );
		AssignMesh();
	}
}
