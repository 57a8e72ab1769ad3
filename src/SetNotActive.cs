/*
 * Deactivates its own GameObject when NotActive is called or when disabled.
 */
using UnityEngine;

public class SetNotActive : MonoBehaviour {

	public void NotActive()
	{
		this.gameObject.SetActive (false);
	}

	void OnDisable()
	{
		this.gameObject.SetActive (false);
	}

}
