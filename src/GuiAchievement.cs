/*
 * Fills one achievement card's texts and medal image from an AchievementDisplay. Depending on the
 * next medal, the description shows the next upgrade's bonus, the plain description, or a
 * fully-upgraded notice. The bonus labels appear only while a real medal is held.
 */
using System;
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class GuiAchievement : MonoBehaviour
{

    public AchievementType achievementType;
    public Image medalImage;
    public Text titleTxt;
    public Text descriptionTxt;
    public Text percentAddText;
    public Text skillTypeText;

    public void ShowAchievement(AchievementDisplay ad)
    {
        if (ad != null)
        {
            titleTxt.text = ad.Title;

            // For NextIncrease 10, the description gains a second line of "(+10% ", then the skill
            // name, then ")".
            if(ad.NextMedal != AchievementMedal.NONE && ad.NextMedal != AchievementMedal.OTHER)
            {
                descriptionTxt.text = ad.Description + "\n" + "(+" + ad.NextIncrease +
                    "% " + ad.Skill.ToString() + ")";
            }
            else if(ad.NextMedal == AchievementMedal.OTHER)
            {
                descriptionTxt.text = ad.Description;
            }
            else
            {
                descriptionTxt.text = "FULLY UPGRADED!";
            }

            // NONE and OTHER disable both bonus labels rather than leaving earlier text visible.
            if(ad.CurrentMedal != AchievementMedal.NONE && ad.CurrentMedal != AchievementMedal.OTHER)
            {
                percentAddText.enabled = true;
                skillTypeText.enabled = true;
                percentAddText.text = "+" + ad.CurrentIncrease + "%";
                skillTypeText.text = ad.Skill.ToString();
            }
            else
            {
                percentAddText.enabled = false;
                skillTypeText.enabled = false;
            }
        }
        else
        {
            // The caller passes FirstOrDefault's result, so a card whose achievementType has no
            // display ends up here.
            throw new ArgumentNullException("ad");
        }
    }

    public void SetMedal(Sprite spr)
    {
        medalImage.sprite = spr;
    }

}
