/// <summary>
/// The figure giving a briefing: an index into BriefingCamera.lecturer; NO shows none.
/// </summary>
public enum LECTURER
{
	NO = -1,
	CARROT,
}
