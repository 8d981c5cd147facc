/// <summary>
/// A plant's animation phases, in the order of BasePlant._animName; NO is before the first phase.
/// </summary>
public enum PLANT_PHASE
{
	NO = -1,
	IDLE,
	AIM_START,
	AIM_LOOP,
	ATTACK,
	ATTACK_LOOP,
	ATTACK_END,
	RELOAD_START,
	RELOAD_LOOP,
	RELOAD_END,
	VICTORY,
}
