/*
 * Fills and shows a panel of tap and idle damage upgrades, with every power and cost passed as a
 * long and printed through ToShortString. Enabling the object closes the panel.
 * ShowResearchSoldiers writes the tap and idle groups and then opens it, and ShowResearch reopens
 * it with the last text written.
 */
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class GuiBottomResearchView : MonoBehaviour
{
    public GameObject researchPanel;
    public Text tapLevelText;
    public Text tapDamageText;
    public Text tapUpgradeCostText;
    public Text tapUpgradeDamageText;

    public Text idleLevelText;
    public Text idleDamageText;
    public Text idleUpgradeCostText;
    public Text idleUpgradeDamageCost;

    void OnEnable()
    {
        HideResearch();
    }

    /// <summary>
    /// Enabling the object triggers OnEnable, so the panel stays closed after each SetUp until a
    /// Show method runs.
    /// </summary>
    public void SetUp()
    {
        gameObject.SetActive(true);
    }

    public void ShowResearch()
    {
        researchPanel.SetActive(true);
    }

    public void ShowResearchSoldiers(int tapLevel,
        int idleLevel,
        long tapPower,
        long idlePower,
        long tapUpgradeCost,
        long idleUpgradeCost,
        long nextLevelTapPower,
        long nextLevelIdlePower)
    {
        SetUpTapTexts(tapLevel, tapPower, tapUpgradeCost, nextLevelTapPower);
        SetUpIdleTexts(idleLevel, idlePower, idleUpgradeCost, nextLevelIdlePower);
        // The panel opens only after both groups are written, so this call does not show a mix of
        // old and new values.
        researchPanel.SetActive(true);
    }

    public void HideResearch()
    {
        researchPanel.SetActive(false);
    }

    void SetUpTapTexts(int tapLevel, long tapPower, long tapUpgradeCost, long nextLevelTapPower)
    {
        tapLevelText.text = "(" + tapLevel + " LVL)";
        tapDamageText.text = tapPower.ToShortString() + " DAMAGE PER TAP";
        tapUpgradeCostText.text = tapUpgradeCost.ToShortString();
        tapUpgradeDamageText.text = "UPGRADE TO DEAL \n" + nextLevelTapPower.ToShortString() + " DAMAGE";
    }

    void SetUpIdleTexts(int idleLevel, long idlePower, long idleUpgradeCost, long nextLevelIdlePower)
    {
        idleLevelText.text = "(" + idleLevel + " LVL)";
        // Idle power is labelled per second and tap power per tap, and both next-level lines put
        // the amount after a line break.
        idleDamageText.text = idlePower.ToShortString() + " DAMAGE PER SEC";
        idleUpgradeCostText.text = idleUpgradeCost.ToShortString();
        idleUpgradeDamageCost.text = "UPGRADE TO DEAL \n" + nextLevelIdlePower.ToShortString() + " DAMAGE";
    }
}
