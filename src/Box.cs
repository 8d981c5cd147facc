using UnityEngine;

namespace AShim
{
	/// <summary>
	/// An axis-aligned box in world space between the corners min and max.
	/// </summary>
	public struct Box
	{
		public Vector2 min;
		public Vector2 max;

		/// <summary>
		/// The empty box at the origin.
		/// </summary>
		public static readonly Box zero = new Box(Vector2.zero, Vector2.zero);

		/// <summary>
		/// Takes any two opposite corners.
		/// </summary>
		public Box(Vector2 a, Vector2 b)
		{
			min = new Vector2(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y));
			max = new Vector2(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y));
		}
	}
}
