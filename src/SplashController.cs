/*
 * Loads scene index 1 half a second after the splash scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("LoadMain", 0.5f);
	}

	private void LoadMain() {
		Application.LoadLevel(1);
	}

}
