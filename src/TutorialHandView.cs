/*
 * Fires tutorial hand animator triggers for the swipe-next and tap gestures, using the Animator
 * cached in Awake.
 */
using UnityEngine;

public class TutorialHandView : MonoBehaviour {
	
	Animator anim;
	public GameObject handsObject;

	void Awake(){
		anim = GetComponent<Animator> ();
	}

	public void Swipenext(){
		anim.SetTrigger ("next_t");

	}

	public void Tap(){
		anim.SetTrigger("tap_t");

	}
}
