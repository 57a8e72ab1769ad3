/*
 * Toggles the next and previous navigation objects to match the given flags.
 */
using UnityEngine;

public class TopNextPrevView : MonoBehaviour {

	public GameObject next;
	public GameObject prev;


	public void Show (bool next,bool prev) {
		this.next.SetActive (next);
		this.prev.SetActive (prev);
	}
		

}
