/*
 * Opens the achievements panel and refreshes every GuiAchievement card beneath this object. After
 * AchievementsController rechecks progress, each card gets the display of its own type, its text
 * and a matching medal sprite.
 */
using ClickerCore;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GuiBottomAchievementsView : MonoBehaviour
{
    public Sprite blackMedal;
    public Sprite bronzeMedal;
    public Sprite silverMedal;
    public Sprite goldMedal;

    public ChildPanel panel;

    private GuiAchievement[] achievementsGUI;

    private void Awake()
    {
        achievementsGUI = GetComponentsInChildren<GuiAchievement>();
    }

    public void ShowPanel()
    {
        panel.gameObject.SetActive(true);
    }

    public void HidePanel()
    {
        panel.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        HidePanel();
    }

    public void SetUp()
    {
        // Activated first: its OnEnable hides the panel, which ShowPanel then opens.
        this.gameObject.SetActive(true);
        ShowPanel();
        // The cards are collected again after activation, because GetComponentsInChildren skips
        // inactive children by default.
        achievementsGUI = GetComponentsInChildren<GuiAchievement>();
        AchievementsController.CheckAchievements();
        List<AchievementDisplay> achievementDisplays = AchievementsController.AchievementDisplays;
        foreach (var guiAch in achievementsGUI)
        {
            // No match gives null, which makes ShowAchievement throw before SetMedal would
            // dereference it.
            AchievementDisplay ad = achievementDisplays.FirstOrDefault(a => a.Type == guiAch.achievementType);

            guiAch.ShowAchievement(ad);
            guiAch.SetMedal(SetMedal(ad));
        }
    }

    /// <summary>
    /// Maps the current medal to a sprite; NONE, OTHER and any unlisted value get the black medal.
    /// </summary>
    private Sprite SetMedal(AchievementDisplay ad)
    {
        switch (ad.CurrentMedal)
        {
            case AchievementMedal.NONE:
                return blackMedal;
            case AchievementMedal.BRONZE:
                return bronzeMedal;
            case AchievementMedal.SILVER:
                return silverMedal;
            case AchievementMedal.GOLD:
                return goldMedal;
            default:
                return blackMedal;
        }
    }
}
