using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A panel that shows an amount of gold until the player collects it.
/// </summary>
public class CollectPanelView : MonoBehaviour
{
    public Text amountText;

    long amount;

    /// <summary>
    /// Adds the amount to what is waiting; the message shows the total in place of {0}.
    /// </summary>
    protected void Show(long amount, string message)
    {
        this.amount += amount;
        amountText.text = string.Format(message, this.amount.ToShortString());
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the panel and hands over its gold once; a second call gives 0.
    /// </summary>
    public long Collect()
    {
        long collected = amount;
        amount = 0;
        gameObject.SetActive(false);
        return collected;
    }
}
