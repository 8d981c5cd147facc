using UnityEngine;

/// <summary>
/// A line segment in world space from start to end.
/// </summary>
public struct Segment
{
	public Vector2 start;
	public Vector2 end;

	public Segment(Vector2 start, Vector2 end)
	{
		this.start = start;
		this.end = end;
	}

	/// <summary>
	/// The midpoint.
	/// </summary>
	public Vector2 center { get { return (start + end) * 0.5f; } }
}
