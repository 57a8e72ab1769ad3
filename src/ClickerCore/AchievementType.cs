/*
 * Achievement categories, from cleared areas and buildings to upgrades and quests.
 */
namespace ClickerCore
{
	[System.Serializable]
	public enum AchievementType
	{
		AREA_CLEARED,
		BUILDINGS_BUILDED,
		SOLDIERS_UPGRADE,
		GENERAL_UPGRADE,
		PRESTIGE,
		BUILDINGS_TAP_UPGRADE,
		BUILDINGS_IDLE_UPGRADE,
		QUESTS
	}
}
