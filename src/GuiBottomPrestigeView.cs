/*
 * Drives the prestige area's four child panels: prestige upgrade, buying a gem for coins, buying
 * gem packs, and the max-level notice. Each Show method hides all four first, so at most one is
 * open, and enabling the object closes them all. Labels are filled from PrestigeController, and
 * pack prices come from SoomlaStart lookups by item id.
 */
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class GuiBottomPrestigeView : MonoBehaviour
{
    //prestige
    public ChildPanel prestigePanel;
    public Text levelText;
    public Text bonusText;
    public Text maxCoinsText;

    public Text upgradeCostGems;
    public Text gemsCountText;

    //buy gem
    public ChildPanel buyGemPanel;
    public Text gemCostInCoins;

    //buy more gems
    public ChildPanel buyMoreGemsPanel;
    public Text sixGemsCost;
    public Text fifteenGemsCost;
    public Text fourtyGemsCost;
    public Text hundredGemsCost;

    public ChildPanel maxPrestigePanel;

    private void Start()
    {
        // Pack prices are read once at Start and are not refreshed afterwards.
        sixGemsCost.text = SoomlaStart.GetAmountForItem("six_gems_pack_id");
        fifteenGemsCost.text = SoomlaStart.GetAmountForItem("fifteen_gems_pack_id");
        fourtyGemsCost.text = SoomlaStart.GetAmountForItem("fourty_gems_pack_id");
        hundredGemsCost.text = SoomlaStart.GetAmountForItem("hundred_gems_pack_id");
        SetUpGemsCount();
    }

    public void SetUpGemsCount()
    {
        // Shows held gems against needed gems, so 3 held of 5 gives "3/5"; it must be called again
        // whenever the balance changes.
        gemsCountText.text = PrestigeController.GetGemsBalance() + "/" + PrestigeController.GetUpgradeGemCost();
    }

    public void ShowPrestigePanel()
    {
        HidePanels();
        // The last level shows only the max panel, and the prestige panel stays hidden.
        if(PrestigeController.CurrentPrestigeLevelNumber == PrestigeController.MAX_PRESTIGE_LEVEL)
        {
            maxPrestigePanel.gameObject.SetActive(true);
            return;
        }
        prestigePanel.gameObject.SetActive(true);
    }

    public void ShowBuyGemPanel()
    {
        HidePanels();
        gemCostInCoins.text = PrestigeController.MaxCoins.ToShortString();
        buyGemPanel.gameObject.SetActive(true);
    }

    public void ShowBuyMoreGemsPanel()
    {
        HidePanels();
        buyMoreGemsPanel.gameObject.SetActive(true);
    }

    public void HidePanels()
    {
        prestigePanel.gameObject.SetActive(false);
        buyGemPanel.gameObject.SetActive(false);
        buyMoreGemsPanel.gameObject.SetActive(false);
        maxPrestigePanel.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        HidePanels();
    }

    public void SetUpPrestigePanel()
    {
        levelText.text = "(LVL " + PrestigeController.GetNextPrestigeLevel().LevelID + ")";
        // The multiplier is shown as a whole percent, truncated by the int cast, so 1.5 becomes
        // 150.
        bonusText.text = "TAP BONUS: " + (int)(PrestigeController.NextPrestigeMultiplier*100) + "% GOLD";
        maxCoinsText.text = "MAX COINS: " + PrestigeController.GetNextPrestigeLevel().MaxGold.ToShortString();
        upgradeCostGems.text = PrestigeController.GetUpgradeGemCost().ToString();
        // Activating here runs OnEnable only if the object was inactive, and OnEnable then closes
        // every child panel.
        this.gameObject.SetActive(true);
    }

}
