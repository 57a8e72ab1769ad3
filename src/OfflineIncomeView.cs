/// <summary>
/// Shows what the people earned while the player was away.
/// </summary>
public class OfflineIncomeView : CollectPanelView
{
    public void Show(long income)
    {
        Show(income, "WHILE YOU WERE AWAY\nYOU EARNED\n(+{0} COINS)");
    }
}
