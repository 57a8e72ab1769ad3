/*
 * Collects the string identifiers passed to game services: one most-coins leaderboard, five
 * coin-earning achievements from 1k to 10m, and one compass achievement, so callers refer to them
 * by constant instead of repeating the text.
 */
namespace EasyMobile
{
	public static class EM_GameServicesConstants
	{
		public const string Leaderboard_leaderboard_most_coins_id = "leaderboard_most_coins_id";
		public const string Achievement_achievement_earn_10k_id = "achievement_earn_10k_id";
		public const string Achievement_achievement_earn_1m_id = "achievement_earn_1m_id";
		public const string Achievement_achievement_compass_id = "achievement_compass_id";
		public const string Achievement_achievement_earn_100k_id = "achievement_earn_100k_id";
		public const string Achievement_achievement_earn_10m_id = "achievement_earn_10m_id";
		public const string Achievement_achievement_earn_1k_id = "achievement_earn_1k_id";
	}
}
