/*
 * Builds one textured quad mesh in Awake, in the editor as well as in play, using meshRect for the
 * corner positions and uvRect for the texture coordinates; OnDestroy destroys the mesh again.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Plane : MonoBehaviour 
{
	public Rect meshRect;
	public Rect uvRect;
	
	public void 	Awake()
	{
		Vector3[] vertices = new Vector3[4];
		
		vertices[0] = new Vector3(meshRect.xMin, meshRect.yMin);
		vertices[1] = new Vector3(meshRect.xMax, meshRect.yMin);
		vertices[2] = new Vector3(meshRect.xMax, meshRect.yMax);
		vertices[3] = new Vector3(meshRect.xMin, meshRect.yMax);
		
		Vector2[] uv = new Vector2[]{ 	new Vector2( uvRect.xMin, uvRect.yMin ),
										new Vector2( uvRect.xMax, uvRect.yMin ),
										new Vector2( uvRect.xMax, uvRect.yMax ),
										new Vector2( uvRect.xMin, uvRect.yMax )};
		
		MeshFilter filter = GetComponent<MeshFilter>();
		Mesh mesh = new Mesh();
		
		mesh.vertices = vertices;
		mesh.uv = uv;
		// Triangles 0-3-2 and 2-1-0 split the quad along the diagonal from corner 0 to corner 2.
		mesh.triangles = new int[]{0,3,2,2,1,0};
		
		filter.mesh = mesh;
	}
	
	// The mesh made in Awake belongs to this object alone.
	public void OnDestroy()
	{
		DestroyImmediate(GetComponent<MeshFilter>().sharedMesh);
	}
	
	void Update() 
	{
	}
}
