/*
 * Fight states a fight can report: TIME_OVER, VICTORY and FIGTING.
 */
namespace ClickerCore
{
	[System.Serializable]
	public enum FightResult
	{
		TIME_OVER,
		VICTORY,
		FIGTING
	}
}
