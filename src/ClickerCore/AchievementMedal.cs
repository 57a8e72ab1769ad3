/*
 * Medal tiers for achievements, plus coming-soon, maxed, other and none states.
 */
namespace ClickerCore
{
	[System.Serializable]
	public enum AchievementMedal
	{
		BRONZE,
		SILVER,
		GOLD,
		COMING_SOON,
		MAXED,
		OTHER,
		NONE
	}
}
