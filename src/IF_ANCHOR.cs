/// <summary>
/// Nine anchors in rows: value % 3 is the column (left, centre, right), value / 3 the row (upper,
/// middle, lower).
/// </summary>
public enum IF_ANCHOR
{
	UpperLeft,
	UpperCenter,
	UpperRight,
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	LowerLeft,
	LowerCenter,
	LowerRight
}
