/*
 * Bottom panel that shows tap and idle upgrade levels and their costs, and swaps in per-building
 * images.
 */
using UnityEngine;
using UnityEngine.UI;
using ClickerCore;

public class GuiBottomPlayGeneralView : MonoBehaviour {

    public Text tapLevelText;
    public Text idleLeveltext;
    public Image peopleImg;
    public Image buildImg;
    public Text tapUpgradeCostText;
    public Text idleUpgradeCostText;
    public GameObject tapUpgradeGameObject;
    public GameObject idleUpgradeGameObject;

    /// <summary>
    /// Activates the panel before filling it. The tap cost reads MAX LVL once tapLevel reaches
    /// tapMaxLevel, so a level of 10 with a maximum of 10 shows MAX LVL. The idle cost is always
    /// shown.
    /// </summary>
    public void SetUp(int tapLevel, int tapMaxLevel, long tapUpgradeCost, int idleLevel, long idleUpgradeCost)
    {
        gameObject.SetActive(true);

        tapLevelText.text = "LVL " + tapLevel;
        if (tapLevel >= tapMaxLevel) {
            tapUpgradeCostText.text = "MAX LVL";            
        } else {
            tapUpgradeCostText.text = tapUpgradeCost.ToShortString();
        }
        idleLeveltext.text = "Lvl " + idleLevel;
        idleUpgradeCostText.text = idleUpgradeCost.ToShortString();
    }

	/// <summary>
	/// Sprites are loaded from Resources by building id; id 3 loads GUI/BottomGeneral/Idle/3 and
	/// GUI/BottomGeneral/Tap/3.
	/// </summary>
	public void SetUpImages(int buildID)
	{
		peopleImg.sprite = Resources.Load<Sprite>("GUI/BottomGeneral/Idle/" +buildID);		
		buildImg.sprite = Resources.Load<Sprite>("GUI/BottomGeneral/Tap/" +buildID);
	}
}
