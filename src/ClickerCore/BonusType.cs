/*
 * Bonus sources: research, merchant, achievement, palace, prestige, plus an ALL value.
 */
namespace ClickerCore
{
	[System.Serializable]
	public enum BonusType
	{
		GENERAL_RESEARCH,
		MERCHANT,
		ACHIEVEMENT,
		PALACE,
		PRESTIGE,
		ALL
	}
}
