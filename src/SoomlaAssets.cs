public class SoomlaAssets {

    // Virtual Currencies

    public const string GEM_CURRENCY_ID = "currency_gem";

    // Gems pack prices
    public const string SIX_GEMS_PACK_ID = "six_gems_pack_id";
    public const string FIFTEEN_GEMS_PACK_ID = "fifteen_gems_pack_id";
    public const string FOURTY_GEMS_PACK_ID = "fourty_gems_pack_id";
    public const string HUNDRED_GEMS_PACK_ID = "hundred_gems_pack_id";

    //coin double
    public const string COIN_DOUBLER_ID = "coin_doubler_id";

    /// <summary>
    /// Gets the current version of the game
    /// </summary>
    /// <returns>The current game version</returns>
    public int GetVersion() {
        return 1;
    }
}
