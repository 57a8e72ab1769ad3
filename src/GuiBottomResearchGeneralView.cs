/*
 * Fills and shows a panel of tap and idle upgrade details, where each power is a percentage
 * multiplier with 100 as the base. Enabling the object closes the panel. ShowResearchGeneral
 * writes both text groups through two parallel helpers and only then opens it, while ShowResearch
 * reopens it with whatever text was last written.
 */
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class GuiBottomResearchGeneralView : MonoBehaviour
{
    public GameObject researchPanel;
    public Text tapLevelText;
    public Text tapPowerText;
    public Text tapUpgradeCostText;
    public Text tapUpgradePowerText;

    public Text idleLevelText;
    public Text idlePowerText;
    public Text idleUpgradeCostText;
    public Text idleUpgradePowerCost;
    
    void OnEnable()
    {
        HideResearch();
    }

    /// <summary>
    /// Activating the object also runs OnEnable, which closes the panel.
    /// </summary>
    public void SetUp()
    {
        gameObject.SetActive(true);
    }

    public void ShowResearch()
    {
        researchPanel.SetActive(true);
    }

    public void HideResearch()
    {
        researchPanel.SetActive(false);
    }

    public void ShowResearchGeneral(int tapLevel,
        int idleLevel,
        int tapMultiplier,
        int idleMultiplier,
        long tapUpgradeCost,
        long idleUpgradeCost,
        int nextLevelTapMultiplier,
        int nextLevelIdleMultiplier)
    {
        SetUpTapTexts(tapLevel, tapMultiplier, tapUpgradeCost, nextLevelTapMultiplier);
        SetUpIdleTexts(idleLevel, idleMultiplier, idleUpgradeCost, nextLevelIdleMultiplier);

        researchPanel.SetActive(true);
    }

    void SetUpTapTexts(int tapLevel, int tapMultiplier, long tapUpgradeCost, int nextLevelTapMultiplier)
    {
        tapLevelText.text = "(" + tapLevel + " LVL)";
        // Only the bonus above base is shown: a tapMultiplier of 150 prints "+50% TAP POWER", and
        // 100 prints "+0% TAP POWER".
        tapPowerText.text = "+" + (tapMultiplier - 100) + "% TAP POWER";
        tapUpgradeCostText.text = tapUpgradeCost.ToShortString();
        // The next-level value is printed as passed, with no 100 taken off, and the line break
        // puts the amount on a second line.
        tapUpgradePowerText.text = "UPGRADE TO EARN \n" + nextLevelTapMultiplier + "% MORE PER TAP";
    }

    void SetUpIdleTexts(int idleLevel, int idleMultiplier, long idleUpgradeCost, int nextLevelIdleMultiplier)
    {
        idleLevelText.text = "(" + idleLevel + " LVL)";
        idlePowerText.text = "+" + (idleMultiplier - 100) + "% IDLE POWER";
        idleUpgradeCostText.text = idleUpgradeCost.ToShortString();
        idleUpgradePowerCost.text = "UPGRADE TO EARN \n" + nextLevelIdleMultiplier + "% MORE PER SEC";
    }
}
