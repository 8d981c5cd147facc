/// <summary>
/// Upgradable entities, in the order of CARROT_BOX_TYPE's gadgets; the names are save keys
/// ("upgrade_" + name), so they must not change. The first seven are the plants.
/// </summary>
public enum UPGRADE_ENTITY
{
	SUNFLOWER,
	TOMATO,
	CORN,
	PEAS,
	CUCUMBER,
	PUMPKIN,
	PEPPER,
	FERTILIZER,
}
