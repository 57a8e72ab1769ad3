using UnityEngine;

/// <summary>
/// Start is empty, so this component adds no behaviour on its own.
/// </summary>
public class ThundersManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
}
