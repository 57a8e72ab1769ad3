/*
 * Root of the game UI, holding references to its top, middle and bottom panels. It subscribes to
 * Economy.OnCurrencyBalanceChanged in Start and unsubscribes in OnDestroy, refreshing the prestige
 * and gem displays on each change. HideGUI turns off every bottom panel and the top fight view
 * before the root, so ShowGUI brings the root back with those panels still off.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIView : MonoBehaviour
{
	public AdView adView;
	public GuiMessagesView messagesView;
	public GuiTopPlayGeneralView topPlayGeneralView;
	public GuiTopFightView topFightView;
	public TopNextPrevView nextPrevView;

	public GuiMidPlayGeneralView midPlayGeneralView;
	public GuiFightTapView fighTapView;
	public GuiMidSuperTap midSuperTapView;

	public topSuperPowerView topSuperPower;

	public GuiBottomPlayGeneralView bottomPlayGeneralView;
	public GuiBottomBuildView bottomBuildView;
	public GuiBottomPreFightView bottomPreFightView;
	public GuiBottomResearchView bottomResearchView;
	public GuiBottomResearchGeneralView bottomResearchGeneralView;
	public GuiBottomAchievementsView bottomAchievementsView;
	public GuiBottomPrestigeView bottomPrestigeView;
	public GuiBottomSuperpowerView bottomSuperpowerView;


	public GiftPanelView giftPanelView;
	public RateUsView rateUSView;
	public OfflineIncomeView offlineIncomeView;
	public CrossPromo crossPromo;


	void Start ()
	{
		// Paired with the removal in OnDestroy, so the static event stops calling this view once
		// it is destroyed.
		Economy.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
	}

	void OnDestroy ()
	{

		Economy.OnCurrencyBalanceChanged -= onCurrencyBalanceChanged;
	}

	public void ShowGUI ()
	{
		gameObject.SetActive (true);
	}

	/// <summary>
	/// EntiromentView calls this before each camera move and calls ShowGUI when the move completes.
	/// </summary>
	public void HideGUI ()
	{
		//hide top and bottom panels
		HideBottomPanels ();
		topFightView.gameObject.SetActive (false);
		//hide whole ui
		gameObject.SetActive (false);
	}

	public void ShowCrossPromo ()
	{
		crossPromo.gameObject.SetActive (true);
	}

	public void HideBottomPanels ()
	{
		bottomPlayGeneralView.gameObject.SetActive (false);
		bottomBuildView.gameObject.SetActive (false);
		bottomPreFightView.gameObject.SetActive (false);
		bottomResearchView.gameObject.SetActive (false);
		bottomResearchGeneralView.gameObject.SetActive (false);
		bottomAchievementsView.gameObject.SetActive (false);
		bottomPrestigeView.gameObject.SetActive (false);
		bottomSuperpowerView.gameObject.SetActive (false);
	}

	/// <summary>
	/// The event's balance is shown as the gem count next to the current prestige level number, and
	/// the prestige panel then updates its own gem count.
	/// </summary>
	public void onCurrencyBalanceChanged (int balance)
	{
		topPlayGeneralView.DisplayPrestigeAndGems (ClickerCore.PrestigeController.CurrentPrestigeLevelNumber, balance);
		bottomPrestigeView.SetUpGemsCount ();
	}
}
