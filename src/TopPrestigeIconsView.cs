using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so the component has no runtime effect.
/// </summary>
public class TopPrestigeIconsView : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
