using AShim;
using UnityEngine;

/// <summary>
/// Collision tests between circles, segments and boxes. Touching counts as meeting.
/// </summary>
public static class CollisionClass
{
	/// <summary>
	/// Meets where the box comes nearest the circle's centre (the centre itself when inside).
	/// </summary>
	public static IntersectResult GetIntersect(Circle circle, Box box)
	{
		Vector2 p = new Vector2(Mathf.Clamp(circle.center.x, box.min.x, box.max.x), Mathf.Clamp(circle.center.y, box.min.y, box.max.y));
		if ((p - circle.center).sqrMagnitude <= circle.radius * circle.radius) return new IntersectResult(p);
		return IntersectResult.noExist;
	}

	/// <summary>
	/// Meets at the first point of the segment, from its start, that lies in the box.
	/// </summary>
	public static IntersectResult GetIntersect(Segment segment, Box box)
	{
		// Clips the segment's parameter range 0..1 against each side of the box in turn.
		Vector2 d = segment.end - segment.start;
		float t0 = 0f, t1 = 1f;
		if (Clip(-d.x, segment.start.x - box.min.x, ref t0, ref t1) &&
			Clip(d.x, box.max.x - segment.start.x, ref t0, ref t1) &&
			Clip(-d.y, segment.start.y - box.min.y, ref t0, ref t1) &&
			Clip(d.y, box.max.y - segment.start.y, ref t0, ref t1))
			return new IntersectResult(segment.start + d * t0);
		return IntersectResult.noExist;
	}

	/// <summary>
	/// Meets where the segment comes nearest the circle's centre.
	/// </summary>
	public static IntersectResult GetIntersect(Circle circle, Segment segment)
	{
		Vector2 d = segment.end - segment.start;
		float length2 = d.sqrMagnitude;
		float t = 0f;
		if (length2 > 0f) t = Mathf.Clamp(Dot(circle.center - segment.start, d) / length2, 0f, 1f);
		Vector2 p = segment.start + d * t;
		if ((p - circle.center).sqrMagnitude <= circle.radius * circle.radius) return new IntersectResult(p);
		return IntersectResult.noExist;
	}

	/// <summary>
	/// Meets at the crossing point; for overlapping collinear segments, at the overlap's point
	/// nearest a's start.
	/// </summary>
	public static IntersectResult GetIntersect(Segment a, Segment b)
	{
		Vector2 r = a.end - a.start;
		Vector2 s = b.end - b.start;
		Vector2 q = b.start - a.start;
		float denom = Cross(r, s);
		if (denom != 0f)
		{
			float t = Cross(q, s) / denom;
			float u = Cross(q, r) / denom;
			if (t >= 0f && t <= 1f && u >= 0f && u <= 1f) return new IntersectResult(a.start + r * t);
			return IntersectResult.noExist;
		}
		// Parallel: they can only meet when on one line.
		if (Cross(q, r) != 0f) return IntersectResult.noExist;
		float rr = r.sqrMagnitude;
		// A point-like a meets b when it lies on b.
		if (rr == 0f) return GetIntersect(new Circle(a.start, 0f), b);
		float t0 = Dot(q, r) / rr;
		float t1 = t0 + Dot(s, r) / rr;
		float lo = Mathf.Max(0f, Mathf.Min(t0, t1));
		float hi = Mathf.Min(1f, Mathf.Max(t0, t1));
		if (lo > hi) return IntersectResult.noExist;
		return new IntersectResult(a.start + r * lo);
	}

	/// <summary>
	/// One step of Liang-Barsky clipping for the side where p*t &lt;= q holds inside.
	/// </summary>
	static bool Clip(float p, float q, ref float t0, ref float t1)
	{
		if (p == 0f) return q >= 0f;
		float t = q / p;
		if (p < 0f)
		{
			if (t > t1) return false;
			if (t > t0) t0 = t;
		}
		else
		{
			if (t < t0) return false;
			if (t < t1) t1 = t;
		}
		return true;
	}

	static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }

	static float Cross(Vector2 a, Vector2 b) { return a.x * b.y - a.y * b.x; }
}
