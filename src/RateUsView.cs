/*
 * Asks the player to rate the app. Show does nothing if a rating was already recorded; otherwise
 * it opens the panel with its buttons hidden for one second. Rate records the rating, opens the
 * store page and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsView : MonoBehaviour
{
	public Button laterButton;
	public Button rateButton;
	
	private string appstoreLink = "https://play.google.com/store/apps/details?id=com.example.zombiecity";

	public void Show()
	{
		if (SoomlaStart.Rated())
			return;
		
		HideButtons();
		
		Invoke(nameof(ShowButtons), 1);
		gameObject.SetActive(true);
	}

	public void Rate()
	{
		// Saving the rated flag before leaving the app means the next Show call returns early.
		SoomlaStart.SetRatedTrue();
		Application.OpenURL(appstoreLink);
		gameObject.SetActive(false);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	private void HideButtons()
	{
		laterButton.gameObject.SetActive(false);
		rateButton.gameObject.SetActive(false);
	}
	
	private void ShowButtons()
	{
		laterButton.gameObject.SetActive(true);
		rateButton.gameObject.SetActive(true);
	}
}
