/*
 * Animates a tap text each time it is enabled: it moves toward the point at half the screen width
 * and six-sevenths of its height over 1.2 s, pops to 1.2 scale then settles at 0.6, and
 * deactivates itself after 1.2 s, stopping its tweens on disable.
 */
using UnityEngine;

public class TapTextManager : MonoBehaviour {

		Vector3 endPosition = new Vector3(Screen.width/2 ,  6 * Screen.height / 7);
		Vector3 moveAmount = new Vector3 (0, 500);
		Vector3 scaleAmount = new Vector3(1.2f, 1.2f, 1.2f);
		Vector3 rescaleAmount = new Vector3(0.6f, 0.6f, 0.6f);

	void Awake()
	{
	
	}

	void OnEnable()
	{
		this.CancelInvoke ();
			gameObject.MoveTo (endPosition, 1.2f, 0, EaseType.linear);
			gameObject.ScaleTo (scaleAmount, 0.1f, 0, EaseType.easeOutSine);
			gameObject.ScaleTo (rescaleAmount, 0.2f, 0.1f, EaseType.easeInOutSine);
			Invoke ("Deactivate", 1.2f);
	}

	void OnDisable()
	{
		iTween.Stop (gameObject);
	}

	void Deactivate()
	{
		gameObject.SetActive (false);
	}

}
