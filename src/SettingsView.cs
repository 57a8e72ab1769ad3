/*
 * Drives a settings panel: it refreshes the compass purchase text, price and the music and sound
 * indicators when enabled, after each audio toggle, and when the coin-doubler balance changes. It
 * subscribes to Economy's balance event in Start and unsubscribes only in OnDestroy, so the
 * handler stays attached while the panel is hidden. Other buttons open a web page or the social
 * leaderboard and achievement screens.
 */
using UnityEngine;
using EasyMobile;
using UnityEngine.UI;
using ClickerCore;

public class SettingsView : MonoBehaviour {
		
	public Text compassDescriptionText;
	public Text compassCostText;
	public Button buyCompassButton;
	public Image musicNotPlayingImg;
	public Image soundNotPlayingImg;



	void Start()
	{
		Economy.OnItemBalanceChanged += onGoodBalanceChanged;
	}

	private void onGoodBalanceChanged(string itemID, int amount)
	{
		if (itemID == EM_IAPConstants.Product_coin_doubler_id) 
		{
			this.SetUp ();
		}
	}

	void OnDestroy()
	{
		Economy.OnItemBalanceChanged -= onGoodBalanceChanged;
	}

	void OnEnable()
	{
		SetUp ();
	}
		
	void SetUp()
	{
		// Any positive coin-doubler balance swaps the description text and hides the buy button.
		if (Economy.GetItemBalance(EM_IAPConstants.Product_coin_doubler_id) > 0) 
		{
			compassDescriptionText.text = "YOU HAVE ALREADY\nBOUGHT THE COMPASS\nx2 COIN MULTIPLIER!\n";
			buyCompassButton.gameObject.SetActive (false);
		
		}
		// The price falls back to "$" when the store has no localized data for the product.
		compassCostText.text = SoomlaStart.GetAmountForItem(EM_IAPConstants.Product_coin_doubler_id);
		// Each "not playing" image is shown exactly when its matching audio channel is off.
		if (AudioManager.instance.IsMusicPlaying ()) {
			musicNotPlayingImg.gameObject.SetActive (false);
		}
		else
		{
			musicNotPlayingImg.gameObject.SetActive (true);
		}
		if(AudioManager.instance.IsSoundPlaying() )
		{
			soundNotPlayingImg.gameObject.SetActive (false);
		}
		else
		{
			soundNotPlayingImg.gameObject.SetActive(true);
		}
	}

	public void Show()
	{
		this.gameObject.SetActive (true);
	}

	public void Hide()
	{
		this.gameObject.SetActive (false);
	}
	 
	public void Sound()
	{
		AudioManager.instance.SwitchSound ();
		this.SetUp ();
	}

	public void Music()
	{
		AudioManager.instance.SwitchMusic ();
		this.SetUp ();
	}

	public void Restore()
	{		
	}

	public void Facebook()
	{
		Application.OpenURL ("https://www.facebook.com/examplepage");
	}

	public void ShowLeaderboards()
	{
		SocialHelper.ShowLeaderBoards ();
	}

	public void ShowAchievements()
	{
		SocialHelper.ShowAchievements ();
	}
		
}
