/*
 * Shows a building sprite loaded by numeric ID from the GUI/BottomGeneral/Tap resources folder
 * together with a thunder image, and hides both on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class topSuperPowerView : MonoBehaviour {

 public Image building;
 public Image thunder;

	// Use this for initialization
	void Awake () {
		Hide ();
	}

	public void Show(int buildingID)
	{
		building.sprite = Resources.Load<Sprite> ("GUI/BottomGeneral/Tap/" + buildingID);
		building.gameObject.SetActive (true);
		thunder.gameObject.SetActive (true);
	}

	public void Hide()
	{
		building.gameObject.SetActive (false);
		thunder.gameObject.SetActive (false);
	}
}
