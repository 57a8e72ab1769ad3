/*
 * Holds in-app product IDs: the coin doubler, whose balance SoomlaStart and SettingsView check,
 * and four gem packs.
 */
namespace EasyMobile
{
	public static class EM_IAPConstants
	{
		public const string Product_coin_doubler_id = "coin_doubler_id";
		public const string Product_six_gems_pack_id = "six_gems_pack_id";
		public const string Product_hundred_gems_pack_id = "hundred_gems_pack_id";
		public const string Product_fourty_gems_pack_id = "fourty_gems_pack_id";
		public const string Product_fifteen_gems_pack_id = "fifteen_gems_pack_id";
	}
}
