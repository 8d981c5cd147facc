using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds scenes in code as a scene file would (objects set up inactive, then woken), and plays
/// the pointer through the engine stand-in's Input and frames.
/// </summary>
static class Scene
{
	/// <summary>
	/// Unloads the last scene and forgets the saves, the store marks and the logged events.
	/// </summary>
	public static void New()
	{
		Engine.Reset();
		roots.Clear();
		PlayerPrefs.DeleteAll();
		AM_Purchase.Reset();
		FlurryBinding.events.Clear();
		IF_Interface.Click = null;
		IF_Interface.menuID = IF_MENU_ID.ROUTES_DESTROYED;
		Localization_APvDZ.language = LANGUAGE.english;
	}

	/// <summary>
	/// An object with a component, under parent; a root stays inactive until Wake.
	/// </summary>
	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		else
		{
			go.active = false;
			roots.Add(go);
		}
		return go.AddComponent<T>();
	}

	/// <summary>
	/// InputManager and an interface root, both inactive until Wake.
	/// </summary>
	public static InterfaceAPvDZ Interface()
	{
		Add<InputManager>("InputManager");
		return Add<InterfaceAPvDZ>("Interface");
	}

	public static IF_Menu Menu(IF_Interface root, IF_MENU_ID id)
	{
		IF_Menu menu = Add<IF_Menu>(id.ToString(), root.transform);
		menu.id = id;
		return menu;
	}

	/// <summary>
	/// An element with its layout position and size in interface pixels (y down).
	/// </summary>
	public static T Element<T>(Component parent, float x, float y, float width, float height) where T : IF_ElementSized
	{
		T e = Add<T>(typeof(T).Name, parent.transform);
		e.position = new Vector2(x, y);
		e.size = new Vector2(width, height);
		return e;
	}

	/// <summary>
	/// Activates every root object, as loading the scene does: Awake, OnEnable, then the first
	/// frame's Start.
	/// </summary>
	public static void Wake()
	{
		foreach (GameObject go in roots.ToArray())
			if (go)
				go.active = true;
		roots.Clear();
		Engine.Frame();
	}

	static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>
	/// Interface units (screen centre 0,0, y up) to screen pixels.
	/// </summary>
	public static Vector2 Pixels(Vector2 point)
	{
		return new Vector2(point.x / InputManager.pixelSize + Screen.width * 0.5f, point.y / InputManager.pixelSize + Screen.height * 0.5f);
	}

	/// <summary>
	/// Presses the pointer at a point, holds it for a frame, then releases it there.
	/// </summary>
	public static void Tap(Vector2 point)
	{
		Input.SetPointer(Pixels(point), true);
		Engine.Frame();
		Engine.Frame();
		Input.SetPointer(Pixels(point), false);
		Engine.Frame();
	}

	/// <summary>
	/// Taps the centre of an element laid out by Init (its world position plus its centre, y negated).
	/// </summary>
	public static void Tap(IF_ElementSized e)
	{
		Tap(new Vector2(e.transform.position.x + e.GetCenter().x, e.transform.position.y - e.GetCenter().y));
	}

	public static void Frames(float seconds, float step = 1f / 60f)
	{
		for (float t = 0; t < seconds - 1e-4f; t += step)
			Engine.Frame(step);
	}
}
