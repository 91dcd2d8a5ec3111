/*
 * Handles main menu buttons by object name. Play replaces the main menu, and any quit menu, with
 * level selection. Two buttons open store pages, and the sound button toggles the global audio
 * pause. A SoundStatus of 1 in PlayerPrefs means muted, and Start applies that saved state.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour {

	private Sprite soundOffSprite,soundOnSprite;
	private SpriteState offState,onState;

	// Use this for initialization
	void Start () {
		if (gameObject.name == "SoundButton") {
			offState = new SpriteState ();
			onState = new SpriteState ();
			// The off look is taken from the button's pressed sprite and the on look from its
			// current image. The button's art as placed in the scene therefore defines both looks.
			soundOffSprite = gameObject.GetComponent<Button> ().spriteState.pressedSprite;
			soundOnSprite = gameObject.GetComponent<Button> ().image.sprite;
			offState.highlightedSprite = soundOffSprite;
			offState.pressedSprite = soundOffSprite;
			onState.highlightedSprite = soundOnSprite;
			onState.pressedSprite = soundOnSprite;

			// A saved mute is applied once here by pausing AudioListener and switching the button
			// to its off sprites.
			if (PlayerPrefs.GetInt ("SoundStatus", 0) == 1 && gameObject.name.Contains ("SoundButton")) {
				CheckForSound ();
			}
			}
		// The listener is wired on every button, not only the sound button.
		GetComponent<Button> ().onClick.AddListener (delegate {
			OnClick (gameObject.name);
		});
	}

	// Update is called once per frame
	void Update () {	
	}

	private void OnButtonClicked()
	{
		OnClick (gameObject.name);
	}

	public void OnClick (string name) {
		switch (name) {
		case "PlayButton":
			Destroy (GameObject.FindGameObjectWithTag ("MainMenu").gameObject);
			if (GameObject.FindGameObjectWithTag ("QuitMenu") != null) {
				Destroy (GameObject.FindGameObjectWithTag ("QuitMenu").gameObject);
			}
			Instantiate (Resources.Load ("Menu/LevelSelection"));
			break;
		case "RateUsButton":
			Application.OpenURL ("market://details?id=" + "com.example.drivingmissions");
			break;
		case "MoreAppsButton":
			Application.OpenURL ("market://search?q=pub:" + "Sample+Studio");
			break;
		case "SoundButton":
			ChangeSoundStatus ();
			break;
		default:
			break;
		}
	}

	void CheckForSound()
	{
		AudioListener.pause = true;
		gameObject.GetComponent<Button> ().image.sprite = soundOffSprite;
		gameObject.GetComponent<Button> ().spriteState = offState;
	}

	void ChangeSoundStatus()
	{
		// Flips SoundStatus. A stored 1 unpauses audio and saves 0, and a stored 0 pauses audio
		// and saves 1. Any other stored value changes nothing.
		if (PlayerPrefs.GetInt ("SoundStatus", 0) == 1) { 
			AudioListener.pause = false;
			gameObject.GetComponent<Button> ().image.sprite = soundOnSprite;
			gameObject.GetComponent<Button> ().spriteState = onState;
			PlayerPrefs.SetInt ("SoundStatus", 0);
		} else if(PlayerPrefs.GetInt ("SoundStatus", 0) == 0) { 
			AudioListener.pause = true;
			gameObject.GetComponent<Button> ().image.sprite = soundOffSprite;
			gameObject.GetComponent<Button> ().spriteState = offState;
			PlayerPrefs.SetInt ("SoundStatus", 1);
		}

	}
}
