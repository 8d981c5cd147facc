// Stand-in for the Unity engine (no renderer): objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>Base of everything the engine owns. Destroyed objects compare equal to null and test false.</summary>
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get => _name; set => _name = value; }

		static bool Alive(Object o) => (object)o != null && !o.destroyed;

		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !Alive(a), bNull = !Alive(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		/// <summary>
		/// Clones. A GameObject or Component: its whole object tree (the clone is a root keeping the
		/// original's local values and active flag; Awake/OnEnable run if it is live); returns the
		/// clone of what was passed. Anything else (Mesh, Material...): a copy with its arrays copied.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject || original is Component) return Cloner.CloneTree(original);
			Object copy = original.CloneAsset();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		internal virtual Object CloneAsset()
		{
			var copy = (Object)MemberwiseClone();
			copy.destroyed = false;
			for (Type t = GetType(); t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(copy) is Array a) f.SetValue(copy, a.Clone());
			return copy;
		}

		/// <summary>Destroys at once: OnDisable/OnDestroy run; the object (and a GameObject's children) then tests null.</summary>
		public static void Destroy(Object obj)
		{
			if (!Alive(obj)) return;
			if (obj is GameObject go) Engine.DestroyObject(go);
			else if (obj is Transform) Debug.LogError("Can't destroy Transform component. Destroy the GameObject instead.");
			else if (obj is Component c) Engine.DestroyComponent(c);
			else obj.destroyed = true;
		}

		public static void DestroyImmediate(Object obj) => Destroy(obj);
	}

	/// <summary>A scene object: a Transform plus components. Live only while it and all its parents are active.</summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool _activeSelf = true, dying;
		readonly Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			Engine.objects.Add(this);
		}

		internal void Attach(Component c) { c.go = this; components.Add(c); }

		public Transform transform => _transform;

		/// <summary>Get: active in the hierarchy. Set: sets this object's own flag (callbacks follow).</summary>
		public bool active
		{
			get => activeInHierarchy;
			set { _activeSelf = value; Engine.Sync(this); }
		}

		public bool activeSelf => _activeSelf;
		public bool activeInHierarchy => !destroyed && _activeSelf && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy);

		/// <summary>Sets the active flag of this object and all its descendants.</summary>
		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject g in Engine.Subtree(this)) g._activeSelf = state;
			Engine.Sync(this);
		}

		/// <summary>Adds a new component; a MonoBehaviour gets Awake then OnEnable now if the object is live, else at its first activation.</summary>
		public T AddComponent<T>() where T : Component
		{
			if (typeof(T) == typeof(Transform)) throw new InvalidOperationException("A GameObject has exactly one Transform.");
			var c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			if (c is MonoBehaviour mb) Engine.Sync(mb);
			return c;
		}

		/// <summary>The first component that is a T (subclasses too), else null.</summary>
		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default;
		}
	}

	/// <summary>Something attached to a GameObject.</summary>
	public class Component : Object
	{
		internal GameObject go;

		/// <summary>The name of its GameObject.</summary>
		public override string name
		{
			get => go != null ? go.name : base.name;
			set { if (go != null) go.name = value; else base.name = value; }
		}

		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public T GetComponent<T>() => go != null ? go.GetComponent<T>() : default;
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		/// <summary>Copies the settings of the component it is a clone of (Instantiate).</summary>
		internal virtual void CopyFrom(Component source, Cloner cloner) { }
	}

	/// <summary>A component that can be enabled and disabled.</summary>
	public class Behaviour : Component
	{
		internal bool on = true;

		/// <summary>Toggling a MonoBehaviour calls OnEnable/OnDisable while its object is live.</summary>
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour mb && go != null) Engine.Sync(mb);
			}
		}

		internal override void CopyFrom(Component source, Cloner cloner) => on = ((Behaviour)source).on;
	}

	/// <summary>Base of the game's scripts; the engine calls their lifecycle methods by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enableCalled, started;

		/// <summary>Calls the named method of this script after the given seconds (at the end of a frame).</summary>
		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);

		/// <summary>Cancels every pending Invoke of this script.</summary>
		public void CancelInvoke() => Engine.CancelInvokes(this);

		/// <summary>Copies the public fields declared in the game's classes (references inside the tree remapped).</summary>
		internal override void CopyFrom(Component source, Cloner cloner)
		{
			base.CopyFrom(source, cloner);
			for (Type t = GetType(); t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
				cloner.CopyFields(t, source, this, 0);
		}
	}

	/// <summary>Position and scale in a hierarchy (no rotation). World position = parent position + parent scale × local position.</summary>
	public sealed class Transform : Component, IEnumerable
	{
		internal Vector3 _localPosition, _localScale = Vector3.one;
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
		public Vector3 localScale { get => _localScale; set => _localScale = value; }

		internal Vector3 lossyScale => _parent == null ? _localScale : Mul(_parent.lossyScale, _localScale);

		public Vector3 position
		{
			get => _parent == null ? _localPosition : _parent.position + Mul(_parent.lossyScale, _localPosition);
			set => _localPosition = _parent == null ? value : Div(value - _parent.position, _parent.lossyScale);
		}

		/// <summary>Setting it keeps the world position and scale, as the engine does.</summary>
		public Transform parent
		{
			get => _parent;
			set
			{
				if (ReferenceEquals(value, _parent)) return;
				for (Transform t = value; t != null; t = t._parent)
					if (ReferenceEquals(t, this)) { Debug.LogError("Can't parent a Transform to itself or a child of it."); return; }
				Vector3 worldPos = position, worldScale = lossyScale;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = worldPos;
				_localScale = _parent == null ? worldScale : Div(worldScale, _parent.lossyScale);
				Engine.Sync(gameObject);
			}
		}

		/// <summary>The children in order (a snapshot).</summary>
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static float Div(float a, float b) => b == 0f ? 0f : a / b;
		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z));
	}

	/// <summary>Clones an object tree for Instantiate and remaps references inside it.</summary>
	internal sealed class Cloner
	{
		readonly Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
		readonly List<(Component source, Component clone)> pairs = new List<(Component, Component)>();

		internal static Object CloneTree(Object original)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var cloner = new Cloner();
			GameObject rootClone = cloner.CloneObject(root, null);
			rootClone.name = root.name + "(Clone)";
			foreach (var (source, clone) in cloner.pairs) clone.CopyFrom(source, cloner);
			Engine.Sync(rootClone);
			return cloner.map[original];
		}

		GameObject CloneObject(GameObject source, Transform parent)
		{
			var go = new GameObject(source.name) { _activeSelf = source._activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform._localPosition = source.transform._localPosition;
			go.transform._localScale = source.transform._localScale;
			if (parent != null) { go.transform._parent = parent; parent.children.Add(go.transform); }
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in source.transform.children) CloneObject(child.gameObject, go.transform);
			return go;
		}

		/// <summary>Copies the public (serialized) fields declared in type t from source to target.</summary>
		internal void CopyFields(Type t, object source, object target, int depth)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && TryCopy(f.GetValue(source), depth, out object value))
					f.SetValue(target, value);
		}

		/// <summary>
		/// A value as the clone gets it: engine objects remapped into the clone tree, arrays and lists
		/// copied, the game's plain classes copied field by field; false for what is not copied
		/// (delegates, system collections), which then keeps its constructor value.
		/// </summary>
		bool TryCopy(object value, int depth, out object result)
		{
			result = value;
			if (value == null) return true;
			if (value is Object o) { result = map.TryGetValue(o, out Object mapped) ? mapped : o; return true; }
			Type type = value.GetType();
			if (type.IsValueType || value is string) return true;
			if (value is Array array && type.GetArrayRank() == 1)
			{
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					if (!TryCopy(array.GetValue(i), depth, out object e)) return false;
					copy.SetValue(e, i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					if (!TryCopy(item, depth, out object e)) return false;
					copy.Add(e);
				}
				result = copy;
				return true;
			}
			if (depth >= 7 || typeof(Delegate).IsAssignableFrom(type) || type.Assembly == typeof(object).Assembly
				|| (type.Namespace ?? "").StartsWith("System")) return false;
			object plain;
			try { plain = Activator.CreateInstance(type, true); }
			catch (MissingMethodException) { plain = RuntimeHelpers.GetUninitializedObject(type); }
			for (Type t = type; t != typeof(object); t = t.BaseType) CopyFields(t, value, plain, depth + 1);
			result = plain;
			return true;
		}
	}
}
