/*
 * A component that attaches to a GameObject but does no work; Awake is empty.
 */
using UnityEngine;

public class SetFog : MonoBehaviour {

	void Awake () {

	}

}
