/*
 * Drives one sheriff panel that shows either an ad offer (coins or tap power) or a reward
 * confirmation, and reports back when it closes. The two offer methods hide the accept and close
 * buttons, bring them back after a delay through Invoke, and clear offerAccepted. The two reward
 * methods show the thanks button and set offerAccepted. ClosePanel reads that flag: closing an
 * offer that was never accepted shows an interstitial through AdsManager. Every close asks the
 * scene's MerchantController to schedule the next ad.
 */
using UnityEngine;
using ClickerCore;
using UnityEngine.UI;

public class AdView : MonoBehaviour {

    //============================================================================

    public Text titleTxt;
    public Text descTitleTxt;
    public Text descTxt;
    public Button acceptButton;
    public Button thanksButton;
    public Button closeButton;

    /// <summary>
    /// False while an offer panel is up and true once a reward panel is shown; ClosePanel uses it
    /// to decide whether an interstitial follows.
    /// </summary>
    private bool offerAccepted;

    //============================================================================
    
    #region Unity

    void Awake() {}
	
    #endregion

    //============================================================================

    public void DisplayEarnGoldPanel(long gold)
    {
        Debug.Log("Show Ad Panel");
        titleTxt.text = "SHERIFF (LVL" + MerchantController.Merchant.MerchantTapBonus.Level + ")";
        descTitleTxt.text = "LETS MAKE A DEAL";
        descTxt.text = "WATCH AN AD\nAND GAIN BONUS\n(+" + gold.ToShortString() + " COINS)";
        acceptButton.gameObject.SetActive(false);
        // Invoke finds the method by its string name after the delay, so renaming ShowDealButton
        // breaks this at runtime without a compile error.
        Invoke("ShowDealButton", 1f);
        thanksButton.gameObject.SetActive(false);
        Invoke("ShowCloseButton", 1f);
        closeButton.gameObject.SetActive(false);
        ShowPanel();
        offerAccepted = false;
    }

    public void DisplayTapBonusPanel(int increase)
    {
        Debug.Log("Show Ad Panel");
        titleTxt.text = "SHERIFF (LVL" + MerchantController.Merchant.MerchantTapBonus.Level + ")";
        descTitleTxt.text = "LET ME STUDY";
        descTxt.text = "WATCH AN AD\nAND GAIN BONUS\n(+" + increase + "% TAP POWER)";
        acceptButton.gameObject.SetActive(false);
        Invoke("ShowDealButton", 1f);
        thanksButton.gameObject.SetActive(false);
        // The close button here appears after half a second, before the accept button; in the coin
        // offer both appear after one second.
        Invoke("ShowCloseButton", 0.5f);
        closeButton.gameObject.SetActive(false);
        ShowPanel();
        offerAccepted = false;
    }

    public void DisplayGiveEarnedGold(long gold)
    {
        Debug.Log("Show Reward Panel");
        titleTxt.text = "SHERIFF (LVL" + MerchantController.Merchant.MerchantTapBonus.Level + ")";
        descTitleTxt.text = "IT IS MY PLEASURE";
        descTxt.text = "TO MAKE BUSINESS\nWITH YOU\n(+" + gold.ToShortString() + " COINS)";
        acceptButton.gameObject.SetActive(false);
        thanksButton.gameObject.SetActive(true);
        ShowPanel();
        offerAccepted = true;
    }

    public void DisplayUpgradedTapBonus(int increase)
    {
        Debug.Log("Show Reward Panel");
        titleTxt.text = "SHERIFF (LVL" + MerchantController.Merchant.MerchantTapBonus.Level + ")";
        descTitleTxt.text = "CONGRATS";
        // The percentage comes from the current multiplier: 1.257 times 100 is 125.7, the cast
        // truncates it to 125, and subtracting 100 shows "+25% TAP POWER".
        descTxt.text = "I'VE BEEN STUDYING\nSHERIFF (LVL" + MerchantController.Merchant.MerchantTapBonus.Level + ")\n(+" + 
            ((int)(SkillHelper.CalculateCurrentLevelMultiplier(MerchantController.Merchant.MerchantTapBonus) * 100) - 100).ToString() + "% TAP POWER)";

        acceptButton.gameObject.SetActive(false);
        thanksButton.gameObject.SetActive(true);
        ShowPanel();
        offerAccepted = true;
    }

    void ShowDealButton()
    {
        acceptButton.gameObject.SetActive(true);
    }

    void ShowCloseButton()
    {
        closeButton.gameObject.SetActive(true);
    }
    
    void HideAllPanels()
    {
        gameObject.SetActive(false);
    }

    void ShowPanel()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The panel is hidden before the interstitial is requested, so the ad is not shown over it.
    /// </summary>
    public void ClosePanel()
    {
        HideAllPanels();
        if(!offerAccepted)
        {
            AdsManager.Instance.ShowInterstitial();
        }

        // FindObjectOfType searches the loaded scene on each close, so a MerchantController must
        // exist when the panel is closed.
        FindObjectOfType<ClickerCore.MerchantController>().SetUpNextAdTime();
    }

    //============================================================================
    
}
