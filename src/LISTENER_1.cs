/// <summary>
/// The first listening figure: an index into BriefingCamera.listener_1; NO shows none.
/// </summary>
public enum LISTENER_1
{
	NO = -1,
	SUNFLOWER,
	TOMATO,
	CORN,
}
