using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's input router. Each frame it turns the pointer into interface units (screen centre
/// at 0,0, y up) and routes it: a press goes to the registered roots by priority and the first
/// element returned holds the capture; while held, Move goes to the holder; on release the holder
/// gets Release and the capture is dropped. Escape and the wheel go to the interface.
/// </summary>
public class InputManager : MonoBehaviour
{
	/// <summary>
	/// Interface height in units: drawn for 768 pixels at IF_ElementSized.UNITS_PER_PIXEL a pixel.
	/// </summary>
	private const float SCREEN_HEIGHT = 768.0f * 0.01f;
	
	/// <summary>
	/// The IF_Interface that registered last.
	/// </summary>
	public static IF_Interface Interface = null;
	
	/// <summary>
	/// Interface units per screen pixel: the screen is (Screen.width, Screen.height) * pixelSize
	/// units, 7.68 high whatever the resolution.
	/// </summary>
	public static float pixelSize
	{
		get
		{
			return SCREEN_HEIGHT / Screen.height;
		}
	}
	
	private static List<InputElementBase> _roots = new List<InputElementBase>();
	private static InputElementBase _capture = null;
	
	private Vector2 _lastPoint = Vector2.zero;
	private Vector2 _speed = Vector2.zero;
	
	public static void Add(InputElementBase element)
	{
		if (!_roots.Contains(element))
		{
			_roots.Add(element);
		}
		if (element is IF_Interface)
		{
			Interface = (IF_Interface)element;
		}
	}
	
	public static void Remove(InputElementBase element)
	{
		_roots.Remove(element);
		Drop(element);
		if (object.ReferenceEquals(Interface, element))
		{
			Interface = null;
		}
	}
	
	/// <summary>
	/// Drops the capture if element holds it.
	/// </summary>
	public static void Drop(InputElementBase element)
	{
		if (object.ReferenceEquals(_capture, element))
		{
			_capture = null;
		}
	}
	
	public static bool Holds(InputElementBase element)
	{
		return element != null && object.ReferenceEquals(_capture, element);
	}
	
	/// <summary>
	/// Screen pixels (origin bottom-left) to interface units.
	/// </summary>
	private static Vector2 ToInterface(Vector3 screenPosition)
	{
		return new Vector2(screenPosition.x - 0.5f * Screen.width, screenPosition.y - 0.5f * Screen.height) * pixelSize;
	}
	
	public void Update()
	{
		Vector2 point = ToInterface(Input.mousePosition);
		if (!_capture)
		{
			_capture = null;
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			_capture = null;
			_speed = Vector2.zero;
			_lastPoint = point;
			foreach (InputElementBase root in Ordered())
			{
				InputElementBase e = root.Press(point);
				if (e != null)
				{
					_capture = e;
					break;
				}
			}
		}
		else if (Input.GetMouseButton(0))
		{
			_speed = Speed(point);
			if (_capture != null)
			{
				_capture.Move(point);
			}
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			// A release that moved counts its own frame; one that did not keeps the speed of the
			// frame before, as a touch ends where it last moved.
			if (point != _lastPoint)
			{
				_speed = Speed(point);
				if (_capture != null)
				{
					_capture.Move(point);
				}
			}
			if (_capture)
			{
				_capture.Release(point, _speed);
			}
			_capture = null;
			_speed = Vector2.zero;
		}
		_lastPoint = point;
		
		if (Input.GetKeyDown(KeyCode.Escape) && Interface)
		{
			Interface.ClickEsc();
		}
		float wheel = Input.GetAxis("Mouse ScrollWheel");
		if (wheel != 0.0f && Interface)
		{
			Interface.ScrollWheel(wheel);
		}
	}
	
	/// <summary>
	/// Movement per second since the last frame.
	/// </summary>
	private Vector2 Speed(Vector2 point)
	{
		if (Time.deltaTime <= 0.0f)
		{
			return Vector2.zero;
		}
		return (point - _lastPoint) * (1.0f / Time.deltaTime);
	}
	
	/// <summary>
	/// Live, enabled roots on active objects, by priority, in registration order within one.
	/// </summary>
	private static List<InputElementBase> Ordered()
	{
		List<InputElementBase> list = new List<InputElementBase>();
		foreach (InputElementBase root in _roots)
		{
			if (!root.enabled || !root.gameObject.active)
			{
				continue;
			}
			int i = list.Count;
			while (i > 0 && list[i - 1].priority > root.priority)
			{
				i--;
			}
			list.Insert(i, root);
		}
		return list;
	}
}
