using UnityEngine;

/// <summary>
/// A circle in world space.
/// </summary>
public struct Circle
{
	public Vector2 center;
	public float radius;

	public Circle(Vector2 center, float radius)
	{
		this.center = center;
		this.radius = radius;
	}
}
