/*
 * Updates the level-select buttons from saved progress. For each button up to the UnlockedLevels
 * index, child 1 is hidden and children 0 and 2 to 4 are shown. One star child is shown for each
 * star earned.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class LevelManager : MonoBehaviour {

	// One level button each, in level order.
	public GameObject[] lockArray;

	// Use this for initialization
	void Start () {
		// UnlockedLevels is a 0-based index clamped to totalLevels-1. With totalLevels 20, a
		// stored 25 becomes 19.
		if (PlayerPrefs.GetInt ("UnlockedLevels", 0) > Constants.totalLevels-1) {
			PlayerPrefs.SetInt ("UnlockedLevels", Constants.totalLevels-1);
		}
		for (int i = 0; i <= PlayerPrefs.GetInt ("UnlockedLevels", 0); i++) {
			lockArray [i].transform.GetChild (0).gameObject.SetActive (true);
			lockArray [i].transform.GetChild (1).gameObject.SetActive (false);
			lockArray [i].transform.GetChild (2).gameObject.SetActive (true);
			lockArray [i].transform.GetChild (3).gameObject.SetActive (true);
			lockArray [i].transform.GetChild (4).gameObject.SetActive (true);

			// Star children 5, 6 and 7 appear at 1, 2 and 3 stars, so a level with 2 stars shows
			// children 5 and 6.
			if (Constants.starsPerLevel [i] > 0) {
				lockArray [i].transform.GetChild (5).gameObject.SetActive (true);
			}
			if (Constants.starsPerLevel [i] > 1) {
				lockArray [i].transform.GetChild (6).gameObject.SetActive (true);
			}
			if (Constants.starsPerLevel [i] > 2) {
				lockArray [i].transform.GetChild (7).gameObject.SetActive (true);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
