/*
 * Building kinds, such as research, quest, castle and prestige buildings.
 */
namespace ClickerCore
{
	[System.Serializable]
	public enum BuildingTypes
	{
		GENERAL,
		SOLDIERS_RESEARCH,
		GENERAL_RESEARCH,
		QUEST,
		ACHIEVEMENTS,
		CASTLE,
		BLESSED,
		PRESTIGE
	}
}
