using UnityEngine;

/// <summary>
/// Receives pointer input from InputManager. A root registers itself in Awake; a press that it
/// (or an element below it) claims makes that element the holder of the pointer capture, which
/// then gets Move and Release until the pointer goes up.
/// </summary>
public abstract class InputElementBase : MonoBehaviour
{
	/// <summary>
	/// Registers this element with InputManager as a root.
	/// </summary>
	public virtual void Awake()
	{
		InputManager.Add(this);
	}
	
	public virtual void OnDestroy()
	{
		InputManager.Remove(this);
	}
	
	/// <summary>
	/// A disabled element lets the pointer go if it holds it.
	/// </summary>
	public virtual void OnDisable()
	{
		InputManager.Drop(this);
	}
	
	public abstract PRIORITY priority { get; }
	
	/// <summary>
	/// Pointer down at position (interface units, y up): returns the element that takes the
	/// pointer, or null.
	/// </summary>
	public virtual InputElementBase Press(Vector2 position)
	{
		return null;
	}
	
	/// <summary>
	/// Pointer moved while held; true when this element handled it.
	/// </summary>
	public virtual bool Move(Vector2 position)
	{
		return CanProcess();
	}
	
	/// <summary>
	/// Pointer up; speed is the pointer's movement per second in interface units.
	/// </summary>
	public virtual void Release(Vector2 position, Vector2 speed)
	{
		InputManager.Drop(this);
	}
	
	/// <summary>
	/// True while this element holds the pointer capture.
	/// </summary>
	protected virtual bool CanProcess()
	{
		return InputManager.Holds(this);
	}
}
