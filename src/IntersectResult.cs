using UnityEngine;

/// <summary>
/// The answer of a collision test: whether the shapes meet and, if so, where.
/// </summary>
public struct IntersectResult
{
	public bool exist;
	public Vector2 point;

	/// <summary>
	/// The shapes do not meet.
	/// </summary>
	public static readonly IntersectResult noExist = new IntersectResult();

	/// <summary>
	/// The shapes meet at point.
	/// </summary>
	public IntersectResult(Vector2 point)
	{
		exist = true;
		this.point = point;
	}
}
