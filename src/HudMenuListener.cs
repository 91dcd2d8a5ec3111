/*
 * Handles clicks on HUD buttons and routes each click by the button object's name. The buttons
 * pause the game, change the camera, leave character mode, toggle the siren or open settings.
 * Other objects are reached through their tags and SendMessage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HudMenuListener : MonoBehaviour {

	private bool sirenStatus;

	// Use this for initialization
	void Start () {
		sirenStatus = true;
		GetComponent<Button> ().onClick.AddListener (delegate {
			OnClick (gameObject.name);
		});
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnClick (string name) {
		switch (name) {
		case "PauseButton":
			// Pause is ignored while already paused, after game over or once the mission is
			// complete, so no second pause menu is created.
			if(!Constants.isGamePause && !Constants.isGameOver && !Constants.isMissionComplete)
			{
				PauseGame();
			}
			break;
		case "CameraButton":
			GameObject.FindGameObjectWithTag ("MainCamera").gameObject.SendMessage ("ChangeCamera");
			break;
		case "ActivateDoorButton":
			GameObject.FindGameObjectWithTag ("GameManager").SendMessage ("ActivateGamePlayMode");
			break;
		case "SirenButton":
			UpdateSirenSound();
			break;
		case "SettingButton":
			Time.timeScale = 0;
			Instantiate (Resources.Load ("Menu/SettingMenuGamePlay"));
			break;
		default:
			break;
		}
	}

	void PauseGame()
	{
		Constants.isGamePause = true;
		Time.timeScale = 0;
		Instantiate (Resources.Load ("Menu/PauseMenu"));
	}

	void UpdateSirenSound()
	{
		// sirenStatus is set to true in Start, so the first press after that stops the siren.
		if (sirenStatus) {
			GameObject.FindGameObjectWithTag ("SoundManager").SendMessage ("StopSirenSound");
			sirenStatus = false;
		} else {
			GameObject.FindGameObjectWithTag ("SoundManager").SendMessage ("PlaySirenSound");
			sirenStatus = true;
		}
	}
}
