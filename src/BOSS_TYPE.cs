/// <summary>
/// Boss kinds, with NONE as zero and the named bosses following from one.
/// </summary>
public enum BOSS_TYPE
{
	NONE = 0,
	DEFAULT,
	TOMATO,
	CORN,
	EGGPLANT,
	ZOMBOPOLEON,
	DYSON,
	KING,
	PUMPKIN,
	CUCUMBER,
	PEPPER,
	PEAS,
	FROGGY,
	DRACULA,
}
