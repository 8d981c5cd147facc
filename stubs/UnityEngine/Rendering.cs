// Stand-in for the Unity engine (no renderer): meshes, renderers, materials, textures and cameras hold their data; nothing is drawn.
namespace UnityEngine.Rendering
{
	// PathClass names this namespace and uses nothing in it; a namespace with no type would not reach
	// other assemblies, so it holds this one internal marker.
	internal static class NamespaceMarker { }
}

namespace UnityEngine
{
	/// <summary>Mesh data. Getters return copies; setters check sizes as the engine does (an error is logged and nothing set).</summary>
	public sealed class Mesh : Object
	{
		Vector3[] _vertices = new Vector3[0];
		Vector2[] _uv = new Vector2[0];
		Color[] _colors = new Color[0];
		int[] _triangles = new int[0];

		public Vector3[] vertices
		{
			get => (Vector3[])_vertices.Clone();
			set
			{
				value ??= new Vector3[0];
				foreach (int i in _triangles)
					if (i >= value.Length) { Debug.LogError("Mesh.vertices is too small. The supplied vertex array has less vertices than are referenced by the triangles array."); return; }
				_vertices = (Vector3[])value.Clone();
			}
		}

		public Vector2[] uv
		{
			get => (Vector2[])_uv.Clone();
			set { if (SizeFits(value, "uv")) _uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
		}

		public Color[] colors
		{
			get => (Color[])_colors.Clone();
			set { if (SizeFits(value, "colors")) _colors = value == null ? new Color[0] : (Color[])value.Clone(); }
		}

		public int[] triangles
		{
			get => (int[])_triangles.Clone();
			set
			{
				value ??= new int[0];
				bool fits = value.Length % 3 == 0;
				foreach (int i in value) if (i < 0 || i >= _vertices.Length) fits = false;
				if (!fits) { Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices."); return; }
				_triangles = (int[])value.Clone();
			}
		}

		bool SizeFits(System.Array value, string what)
		{
			if (value == null || value.Length == 0 || value.Length == _vertices.Length) return true;
			Debug.LogError("Mesh." + what + " is out of bounds. The supplied array needs to be the same size as the Mesh.vertices array.");
			return false;
		}

		/// <summary>Empties all vertex data and triangles.</summary>
		public void Clear()
		{
			_vertices = new Vector3[0];
			_uv = new Vector2[0];
			_colors = new Color[0];
			_triangles = new int[0];
		}

		/// <summary>Bounds only serve culling when drawing, which the stand-in does not do.</summary>
		public void RecalculateBounds() { }
	}

	/// <summary>Holds the mesh of its object.</summary>
	public sealed class MeshFilter : Component
	{
		Mesh _mesh;

		public Mesh mesh { get => _mesh; set => _mesh = value; }
		public Mesh sharedMesh { get => _mesh; set => _mesh = value; }

		internal override void CopyFrom(Component source, Cloner cloner) => _mesh = ((MeshFilter)source)._mesh;
	}

	/// <summary>Draws its object (here: only holds whether it would, and with what material).</summary>
	public class Renderer : Component
	{
		Material _material;

		public bool enabled { get; set; } = true;
		public Material material { get => _material; set => _material = value; }
		public Material sharedMaterial { get => _material; set => _material = value; }

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			var r = (Renderer)source;
			enabled = r.enabled;
			_material = r._material;
		}
	}

	public sealed class MeshRenderer : Renderer { }

	/// <summary>A renderer of a skinned mesh.</summary>
	public sealed class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			base.CopyFrom(source, cloner);
			sharedMesh = ((SkinnedMeshRenderer)source).sharedMesh;
		}
	}

	/// <summary>A material: a shader with its texture and texture scale.</summary>
	public class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; }

		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
	}

	/// <summary>A texture: only its size (no pixels).</summary>
	public class Texture : Object
	{
		public int width { get; set; } = 1024;
		public int height { get; set; } = 1024;
	}

	public sealed class Shader : Object { }

	/// <summary>A camera: only its field of view.</summary>
	public sealed class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			base.CopyFrom(source, cloner);
			fieldOfView = ((Camera)source).fieldOfView;
		}
	}
}
