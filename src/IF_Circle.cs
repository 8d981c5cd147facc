/*
 * Builds the gauge as one ten-vertex fan over the rectangle's rim, with the rim point at the fill
 * angle doubled so that the fill and base colors split there. SetFill rebuilds vertices, colors,
 * UVs and triangles on every call, and Init must run first to set center, size and depth.
 */
using UnityEngine;
/// <summary>
/// Round gauge filled anticlockwise from twelve o'clock by fill, 0 to 1.
/// </summary>
public class IF_Circle : IF_ElementVisible {
	
	public Rect rect = new Rect();
	public float fill;
	public Color fillColor = Color.red;
	private float _d;
	
	public override void Init (Vector2 center, Vector2 size, int depth) {
		base.Init (center, size, depth);
		_d = (depth-offset)*0.1f;
		SetFill( fill );
	}
	
	public void SetFill( float fill ) {
		// This parameter shadows the field. Only Init reads the field fill, and SetFill never
		// updates it.
		fill = Mathf.Clamp(fill,0.0f,1.0f);
		
		CreateMesh( 10, 21 );
		//data for generating circle
		Vector3[] circleData = new Vector3[]{
			new Vector3(  _center.x, -_center.y,    _d ),
			new Vector3(  _center.x, -_center.y+0.5f*size.y,    _d ),
			new Vector3(  _center.x-0.5f*size.x, -_center.y+0.5f*size.y,    _d ),
			new Vector3(  _center.x-0.5f*size.x, -_center.y-0.5f*size.y,    _d ),
			new Vector3(  _center.x+0.5f*size.x, -_center.y-0.5f*size.y,    _d ),
			new Vector3(  _center.x+0.5f*size.x, -_center.y+0.5f*size.y,    _d ),
			new Vector3(  -Mathf.Sin( fill*2.0f*Mathf.PI ), Mathf.Cos( fill*2.0f*Mathf.PI ),    _d )
		};
		// The unit direction is pushed out to the rectangle edge. With size (2,1) and fill 0.1, it
		// is (-0.588, 0.809); since 0.588 < 2*0.809, it is scaled by 0.5/0.809 onto the top edge
		// at x=-0.363.
		if ( Mathf.Abs(circleData[6].x)*size.y >= size.x*Mathf.Abs(circleData[6].y) ) {
			circleData[6] *= size.x*0.5f / Mathf.Abs( circleData[6].x );
		}
		else {
			circleData[6] *= size.y*0.5f / Mathf.Abs( circleData[6].y );
		}
		circleData[6].x += _center.x;
		circleData[6].y -= _center.y;
		circleData[6].z = _d;
		
		// Counts the corners passed, which sit at fills 0.125, 0.375, 0.625 and 0.875. Fill 0
		// gives ceil(-0.5)=0, fill 0.5 gives ceil(1.5)=2 and fill 1 gives 4.
		int corners = (int)Mathf.Ceil((fill-0.125f)*4.0f);
		Color fillC = (fill>=1.0f) ? color : fillColor;
		// Vertices 0 and 1 share the center and 8 and 9 share the fill point, each pair carrying
		// base and fill colors, so the colors meet at a hard edge instead of a blend.
		_vertices[0] =  circleData[0];  _colors[0] = color;
		
		_vertices[1] =  circleData[0];  _colors[1] = fillC;
		_vertices[2] =  circleData[1];  _colors[2] = fillC;
		_vertices[3] =  circleData[2];  _colors[3] = ( corners >= 1 ) ? fillC : color;
		_vertices[4] =  circleData[3];  _colors[4] = ( corners >= 2 ) ? fillC : color;
		_vertices[5] =  circleData[4];  _colors[5] = ( corners >= 3 ) ? fillC : color;
		_vertices[6] =  circleData[5];  _colors[6] = ( corners >= 4 ) ? fillC : color;
		_vertices[7] =  circleData[1];  _colors[7] = ( corners >= 5 ) ? fillC : color;
		
		_vertices[8] =  circleData[6];  _colors[8] = fillC;
		_vertices[9] =  circleData[6];  _colors[9] = color;
		
		//drawing uvs
		Rect uvRect = new Rect( ((fill>=1.0f)?564:424)*_mulUV.x, rect.y*_mulUV.y, rect.width*_mulUV.x, rect.height*_mulUV.y );
		// The last UV maps the fill point back into uvRect by its offset from the center relative
		// to size. Its y term adds _center.y because vertex y is built from -_center.y.
		Vector2[] uvData = {
			new Vector2( uvRect.xMin, 1.0f-uvRect.yMin ),
			new Vector2( uvRect.xMin, 1.0f-uvRect.yMax ),
			new Vector2( uvRect.xMax, 1.0f-uvRect.yMax ),
			new Vector2( uvRect.xMax, 1.0f-uvRect.yMin ),
			new Vector2( uvRect.center.x, 1.0f-uvRect.center.y ),
			new Vector2( uvRect.center.x, 1.0f-uvRect.yMin ),
			new Vector2( uvRect.center.x + uvRect.width*(circleData[6].x-_center.x)/size.x, 1.0f-(uvRect.center.y - uvRect.height*(circleData[6].y+_center.y)/size.y) )
		};
		
		_uv[0] = uvData[4];
		_uv[1] = uvData[4];
		_uv[2] = uvData[5];
		_uv[3] = uvData[0];
		_uv[4] = uvData[1];
		_uv[5] = uvData[2];
		_uv[6] = uvData[3];
		_uv[7] = uvData[5];
		_uv[8] = uvData[6];
		_uv[9] = uvData[6];
		
		//working with triangles
		System.Collections.ArrayList rimOrder = new System.Collections.ArrayList();
		// rimOrder lists rim vertices 2 to 7 and inserts 8 and 9 right after the last corner
		// passed. With corners=1, it is 2,3,8,9,4,5,6,7.
		for( int v = 0; v < 6; v++ ) {
			rimOrder.Add( 2+v );
			if ( v == corners ) {
				rimOrder.Add( 8 );
				rimOrder.Add( 9 );
			}
		}
		
		// Triangles up to index corners fan from vertex 1 in the fill color and the rest fan from
		// vertex 0. The one spanning 9 to 8 has zero area.
		for( int v = 0; v < 7; v++ ) {
			bool isFill = ( v <= corners );
			_triangles[v*3] = ( isFill ) ? 1 : 0;
			_triangles[v*3+1] = (int)rimOrder[v+1];
			_triangles[v*3+2] = (int)rimOrder[v];
		}
		
		AssignMesh();
	}
}
