/// <summary>
/// The daily gift panel.
/// </summary>
public class GiftPanelView : CollectPanelView
{
    public void Show(long gold)
    {
        Show(gold, "A GIFT FOR YOU!\n(+{0} COINS)");
    }
}
