/*
 * Builds and recolors the quad mesh of a visible element. Init runs base layout, then adds a
 * MeshFilter and MeshRenderer when a material is set and records the reciprocal of the texture
 * size so texture rects can be given in pixels. The Create…Mesh methods allocate arrays with
 * CreateMesh, fill corner quads with Set1x1MeshPart, add bridging triangles that stretch the
 * middle, and upload everything with AssignMesh. SetColor then tints every vertex of the built
 * mesh.
 */
using UnityEngine;

public class IF_ElementVisible : IF_ElementSized
{
	public Material material;
    protected Mesh _mesh;
    protected Vector3[] _vertices;
    protected Color[] _colors;
    protected Vector2[] _uv;
    protected int[] _triangles;
    protected MeshFilter _meshFilter;
    protected MeshRenderer _meshRenderer;
	public Color color = Color.white;
	
	/// <summary>
	/// Converts texture pixels to UV and stays one when there is no texture, so rects are then read
	/// as UV. On a 256 pixel wide texture, x 64 becomes u 0.25.
	/// </summary>
	protected Vector2 _mulUV = Vector2.one;
	
	public override void Init (Vector2 center,  Vector2 size, int depth)
	{
		base.Init(center, size, depth);
		if (material != null)
		{
			AddMeshFilterAndRenderer();
			if (material.mainTexture != null)
			{
				_mulUV.x = 1.0f / material.mainTexture.width;
				_mulUV.y = 1.0f / material.mainTexture.height;
			}
		}
	}
	
	protected void AddMeshFilterAndRenderer ()
	{
		// Once the filter is cached the components exist, so repeated Init calls add nothing.
		if (_meshFilter != null)
			return;
		_meshFilter = GetComponent<MeshFilter>();
		if (_meshFilter == null)
		{
	        _meshFilter = gameObject.AddComponent<MeshFilter>();
		}
		_meshRenderer = GetComponent<MeshRenderer>();
        if (renderer == null)
		{
            _meshRenderer = gameObject.AddComponent<MeshRenderer>();
		}
        _meshRenderer.sharedMaterial = material;
	}

    protected void CreateMesh(int vertexCount, int triangleCount)
	{
        // The Mesh object is reused and cleared, but the arrays are always reallocated to the new
        // counts. Nothing is shown until AssignMesh runs.
        if (_mesh == null)
        {
            _mesh = new Mesh();
        }
        else
        {
            _mesh.Clear();
        }
        _vertices = new Vector3[vertexCount];
        _colors = new Color[vertexCount];
        _uv = new Vector2[vertexCount];
        _triangles = new int[triangleCount];
	}
	
	protected void Set1x1MeshPartVertices(Rect rect, float depth, int vertexOffset)
	{
		// Corners go to offsets 0 to 3 as xMin/yMax, xMin/yMin, xMax/yMin and xMax/yMax, with y
		// negated. The bridging triangles of the larger meshes index vertices by this order.
		_vertices[vertexOffset] = new Vector3(rect.xMin, -rect.yMax, depth);
		_vertices[vertexOffset + 1] = new Vector3(rect.xMin, -rect.yMin, depth);
		_vertices[vertexOffset + 2] = new Vector3(rect.xMax, -rect.yMin, depth);
		_vertices[vertexOffset + 3] = new Vector3(rect.xMax, -rect.yMax, depth);
	}
	
	protected void Set1x1MeshPartUV(Rect textureRect, int vertexOffset)
	{
		// Skipped when CreateMesh has not allocated the arrays yet.
		if (_uv == null)
			return;
		// V is flipped with 1 - y, so texture rect y counts down from the top: y 0 with height 32
		// on a 256 texture gives v from 0.875 to 1.
		Rect r = new Rect(textureRect.x * _mulUV.x, textureRect.y * _mulUV.y, textureRect.width * _mulUV.x, textureRect.height * _mulUV.y);
		_uv[vertexOffset] = new Vector2(r.xMin, 1.0f - r.yMax);
        _uv[vertexOffset + 1] = new Vector2(r.xMin, 1.0f - r.yMin);
        _uv[vertexOffset + 2] = new Vector2(r.xMax, 1.0f - r.yMin);
        _uv[vertexOffset + 3] = new Vector2(r.xMax, 1.0f - r.yMax);
	}
	
	protected void Set1x1MeshPart(Rect textureRect, Color color, float depth, Rect rect, int vertexOffset, int triangleOffset)
	{
		Set1x1MeshPartVertices(rect, depth, vertexOffset);
        _colors[vertexOffset] = color;
        _colors[vertexOffset + 1] = color;
        _colors[vertexOffset + 2] = color;
        _colors[vertexOffset + 3] = color;
		Set1x1MeshPartUV(textureRect, vertexOffset);
        // The two triangles, 0-1-2 and 2-3-0, share the diagonal from corner 0 to corner 2.
        _triangles[triangleOffset] = vertexOffset;
        _triangles[triangleOffset + 1] = vertexOffset + 1;
        _triangles[triangleOffset + 2] = vertexOffset + 2;
        _triangles[triangleOffset + 3] = vertexOffset + 2;
        _triangles[triangleOffset + 4] = vertexOffset + 3;
        _triangles[triangleOffset + 5] = vertexOffset;
	}
	
	protected void AssignMesh()
	{
		if (_mesh == null)
			return;
        // Vertices are set before triangles because Unity checks triangle indices against the
        // current vertex count, which is zero after Clear.
        _mesh.vertices = _vertices;
        _mesh.colors = _colors;
        _mesh.uv = _uv;
        _mesh.triangles = _triangles;
        _mesh.RecalculateBounds();
		if (_meshFilter != null) _meshFilter.mesh = _mesh;
	}
	
	protected void Create1x1Mesh(Rect textureRect, Color color, float depth, Rect rect)
	{
		CreateMesh(4, 6);
		Set1x1MeshPart(textureRect, color, depth, rect, 0, 0);
		AssignMesh();
	}
	
	protected void Create3x1Mesh(Rect textureRect, float center, float centerSize, Color color, float depth, Rect rect, float stretchSize)
	{
		CreateMesh(8, 18);
		Rect _textureRect = textureRect;
		// The left part keeps the texture share left of the middle band. With center 0.5 and
		// centerSize 0.2 that share is 0.4 of the texture width; with rect width 3 and stretchSize
		// 1 the quad width is (3-1)*0.4 = 0.8.
		_textureRect.width *= center - 0.5f * centerSize;
		Rect _rect = rect;
		_rect.width = (rect.width - stretchSize) * (center - 0.5f * centerSize);
		Set1x1MeshPart(_textureRect, color, depth, _rect, 0, 0);
		// This bridge quad joins the left part's right edge (vertices 2, 3) to the right part's
		// left edge (4, 5). It has no vertices of its own, so its UVs span the middle band and
		// stretch over the remaining width, 3 - 0.8 - 0.8 = 1.4 in the example.
		_triangles[6] = 3;
        _triangles[7] = 2;
        _triangles[8] = 5;
        _triangles[9] = 5;
        _triangles[10] = 4;
        _triangles[11] = 3;
		_textureRect = textureRect;
		_textureRect.width *= 1.0f - (center + 0.5f * centerSize);
		// The right part is aligned to the right edges of both the texture rect and the target
		// rect.
		_textureRect.x = textureRect.xMax - _textureRect.width;
		_rect = rect;
		_rect.width = (rect.width - stretchSize) * (1.0f - (center + 0.5f * centerSize));
		_rect.x = rect.xMax - _rect.width;
		Set1x1MeshPart(_textureRect, color, depth, _rect, 4, 12);
		AssignMesh();
	}
	
	protected void Create1x3Mesh(Rect textureRect, float center, float centerSize, Color color, float depth, Rect rect, float stretchSize)
	{
		CreateMesh(8, 18);
		Rect _textureRect = textureRect;
		_textureRect.height *= center - 0.5f * centerSize;
		Rect _rect = rect;
		_rect.height = (rect.height - stretchSize) * (center - 0.5f * centerSize);
		Set1x1MeshPart(_textureRect, color, depth, _rect, 0, 0);
		// This bridge joins the first part's edge at rect yMax (vertices 0, 3) to the second
		// part's edge at rect yMin (5, 6), stretching the middle band vertically.
		_triangles[6] = 5;
        _triangles[7] = 0;
        _triangles[8] = 3;
        _triangles[9] = 3;
        _triangles[10] = 6;
        _triangles[11] = 5;
		_textureRect = textureRect;
		_textureRect.height *= 1.0f - (center + 0.5f * centerSize);
		_textureRect.y = textureRect.yMax - _textureRect.height;
		_rect = rect;
		_rect.height = (rect.height - stretchSize) * (1.0f - (center + 0.5f * centerSize));
		_rect.y = rect.yMax - _rect.height;
		Set1x1MeshPart(_textureRect, color, depth, _rect, 4, 12);
		AssignMesh();
	}
	
	protected void Create3x3Mesh(Rect textureRect, Vector2 center, Vector2 centerSize, Color color, float depth, Rect rect, Vector2 stretchSize, bool hole)
	{
		// Four corner quads give 16 vertices. Four bridges and the center add 54 indices in all,
		// or 48 when hole leaves the center open.
		CreateMesh(16, hole ? 48 : 54);
		Rect _textureRect = textureRect;
		_textureRect.width *= center.x - centerSize.x * 0.5f;
		_textureRect.height *= center.y - centerSize.y * 0.5f;
		Rect _rect = rect;
		_rect.width = (rect.width - stretchSize.x) * (center.x - centerSize.x * 0.5f);
		_rect.height = (rect.height - stretchSize.y) * (center.y - centerSize.y * 0.5f);
		// Corners go to vertex offsets 0, 4, 8 and 12, in the order xMin/yMin, xMax/yMin,
		// xMin/yMax and xMax/yMax in rect terms.
		Set1x1MeshPart(_textureRect, color, depth, _rect, 0, 0);
		_textureRect = textureRect;
		_textureRect.width *= 1.0f - (center.x + centerSize.x * 0.5f);
		_textureRect.x = textureRect.xMax - _textureRect.width;
		_textureRect.height *= center.y - centerSize.y * 0.5f;
		_rect = rect;
		_rect.width = (rect.width - stretchSize.x) * (1.0f - (center.x + centerSize.x * 0.5f));
		_rect.x = rect.xMax - _rect.width;
		_rect.height = (rect.height - stretchSize.y) * (center.y - centerSize.y * 0.5f);
		Set1x1MeshPart(_textureRect, color, depth, _rect, 4, 6);
		_textureRect = textureRect;
		_textureRect.width *= center.x - centerSize.x * 0.5f;
		_textureRect.height *= 1.0f - (center.y + centerSize.y * 0.5f);
		_textureRect.y = textureRect.yMax - _textureRect.height;
		_rect = rect;
		_rect.width = (rect.width - stretchSize.x) * (center.x - centerSize.x * 0.5f);
		_rect.height = (rect.height - stretchSize.y) * (1.0f - (center.y + centerSize.y * 0.5f));
		_rect.y = rect.yMax - _rect.height;
		Set1x1MeshPart(_textureRect, color, depth, _rect, 8, 12);
		_textureRect = textureRect;
		_textureRect.width *= 1.0f - (center.x + centerSize.x * 0.5f);
		_textureRect.x = textureRect.xMax - _textureRect.width;
		_textureRect.height *= 1.0f - (center.y + centerSize.y * 0.5f);
		_textureRect.y = textureRect.yMax - _textureRect.height;
		_rect = rect;
		_rect.width = (rect.width - stretchSize.x) * (1.0f - (center.x + centerSize.x * 0.5f));
		_rect.x = rect.xMax - _rect.width;
		_rect.height = (rect.height - stretchSize.y) * (1.0f - (center.y + centerSize.y * 0.5f));
		_rect.y = rect.yMax - _rect.height;
		Set1x1MeshPart(_textureRect, color, depth, _rect, 12, 18);
		// Bridge along the yMin side between the corners at offsets 0 and 4.
		_triangles[24] = 3;
        _triangles[25] = 2;
        _triangles[26] = 5;
        _triangles[27] = 5;
        _triangles[28] = 4;
        _triangles[29] = 3;

        // Bridge along the xMin side between the corners at offsets 0 and 8.
        _triangles[30] = 9;
        _triangles[31] = 0;
        _triangles[32] = 3;
        _triangles[33] = 3;
        _triangles[34] = 10;
        _triangles[35] = 9;

        // Bridge along the yMax side between the corners at offsets 8 and 12.
        _triangles[36] = 11;
        _triangles[37] = 10;
        _triangles[38] = 13;
        _triangles[39] = 13;
        _triangles[40] = 12;
        _triangles[41] = 11;
		
		// Bridge along the xMax side between the corners at offsets 4 and 12.
		_triangles[42] = 13;
        _triangles[43] = 4;
        _triangles[44] = 7;
        _triangles[45] = 7;
        _triangles[46] = 14;
        _triangles[47] = 13;
		
		if (!hole)
		{
			// Center quad built from the four inner corner vertices 3, 4, 13 and 10.
			_triangles[48] = 10;
            _triangles[49] = 3;
            _triangles[50] = 4;
            _triangles[51] = 4;
            _triangles[52] = 13;
            _triangles[53] = 10;
		}
		AssignMesh();
	}
	
	public void SetColor(Color color)
	{
		// Does nothing until a mesh is built. The loop writes one color to every vertex, and the
		// array is assigned back so the mesh picks up the change.
		if (_colors == null || _mesh == null)
			return;
		for (int i = 0; i < _colors.Length; i++)
		{
			_colors[i] = color;
		}
        _mesh.colors = _colors;
	}
}
