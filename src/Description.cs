/*
 * Shows the current level's description text and hides the HUD while it is open. The Next button
 * clears the mission-complete flag, shows the HUD again, plays the background sound, records the
 * start time of play and destroys the popup's root object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Description : MonoBehaviour {

	//Use this for initialization
	void Start () {
		// CurrentLevel is 1-based, so level 3 reads DescriptionPerLevel[2].
		GameObject.FindGameObjectWithTag("DescriptionLabel").transform.GetComponent<Text>().text = Constants.DescriptionPerLevel[PlayerPrefs.GetInt("CurrentLevel", 0)-1];
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().HideEveryThing();
	}	


	void OnClick () {
		switch (gameObject.name) {
			case "NextButton":
				Constants.isMissionComplete = false;
				GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ().ShowEveryThing ();
				GameObject.FindGameObjectWithTag ("SoundManager").SendMessage ("PlaycharacterBGSound");
				Constants.missionScreenTime = Time.timeSinceLevelLoad;
				Destroy (gameObject.transform.root.gameObject);
				break;
			default:
				break;
		}
	}


	void Update () {
	
	}
}
