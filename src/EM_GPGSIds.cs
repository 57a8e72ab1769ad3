/// <summary>
/// Holds string constants used as game-service identifiers: six coin-earning milestone achievements
/// from 1k to 100m coins, one compass-purchase achievement, and one most-coins leaderboard, all
/// referenced by name rather than by their text.
/// </summary>
public static class EM_GPGSIds
{
	public const string achievement_earn_100m_coins = "YOUR_ACHIEVEMENT_EARN_100M_COINS_ID";
	public const string achievement_earn_1m_coins = "YOUR_ACHIEVEMENT_EARN_1M_COINS_ID";
	public const string achievement_earn_10k_coins = "YOUR_ACHIEVEMENT_EARN_10K_COINS_ID";
	public const string leaderboard_most_coins = "YOUR_LEADERBOARD_MOST_COINS_ID";
	public const string achievement_earn_10m_coins = "YOUR_ACHIEVEMENT_EARN_10M_COINS_ID";
	public const string achievement_earn_100k_coins = "YOUR_ACHIEVEMENT_EARN_100K_COINS_ID";
	public const string achievement_earn_1k_coins = "YOUR_ACHIEVEMENT_EARN_1K_COINS_ID";
	public const string achievement_buy_compass = "YOUR_ACHIEVEMENT_BUY_COMPASS_ID";
}
