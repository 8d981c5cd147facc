/// <summary>
/// The second listening figure: an index into BriefingCamera.listener_2; NO shows none.
/// </summary>
public enum LISTENER_2
{
	NO = -1,
	PEAS,
	CUCUMBER,
	PUMPKIN,
}
