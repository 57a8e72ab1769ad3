/*
 * Whether a skill applies to tapping or to idle play.
 */
namespace ClickerCore
{
	[System.Serializable]
	public enum SkillType
	{
		TAP,
		IDLE
	}
}
