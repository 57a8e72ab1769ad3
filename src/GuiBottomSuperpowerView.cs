/*
 * Shows the blessed building's name, level, tap bonus, time left and upgrade cost in a panel. The
 * panel is closed on enable. While it is open, Update rewrites every field each frame from the
 * static blessed-building controllers, so the values follow changes without any call from other
 * code.
 */
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class GuiBottomSuperpowerView : MonoBehaviour
{
    public Text buildingNameText;
    public Text levelText;
    public Text bonusTapText;
    public Text timeLeftText;
    public Text upgradeCostText;

    public ChildPanel panel;

    public void ShowPanel()
    {
        panel.gameObject.SetActive(true);
    }

    public void HidePanel()
    {
        panel.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        HidePanel();
    }

    void Update()
    {
        if (panel.isActiveAndEnabled)
        {
            DisplayBlessedBuilding();
        }
    }

    public void SetUp()
    {
        gameObject.SetActive(true);
    }

    void DisplayBlessedBuilding()
    {
        buildingNameText.text = BlessedBuildingController.GetBlessedBuildingName();
        // The level is read from the blessed building's tap data, not from the blessed-building
        // controller.
        levelText.text = "(LVL " + BuildingsController.BlessedBuilding.Tap.Level + ")";
        bonusTapText.text = "(+" + BlessedBuildingController.GetBlessedTapPowerString() + ")";
        timeLeftText.text = BlessedBuildingController.GetTimeLeft().ToString();
        upgradeCostText.text = BlessedBuildingController.GetUpgradeCostString();
    }
}
