using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// 0 the menu scene, 1 the game scene.
		SceneManager.LoadScene (Constants.scenetoload);
	}
}
