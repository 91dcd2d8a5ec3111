/*
 * Drives one button on the level selection screen, keyed by the button object's name. Start makes
 * sure CurrentLevel is at least 1 and moves the shared highlighter to the button whose name
 * matches that level. It then wires the click handler. A numbered button stores its level as
 * CurrentLevel and opens the loading screen only when UnlockedLevels allows it. Back returns to
 * the main menu, and Next loads whatever level is saved.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionListener : MonoBehaviour {

	private static Dictionary<string,int> levelLookup;
	/// <summary>
	/// This is static, so every button shares one highlighter reference, and only the button for
	/// the selected level assigns it.
	/// </summary>
	public static Transform highlighter;

	// Use this for initialization
	void Start () {
		Constants.selectedLevel = PlayerPrefs.GetInt ("CurrentLevel", 0);
		// A saved 0 means no level has been chosen yet, so level 1 is selected and stored.
		if (Constants.selectedLevel == 0) {
			Constants.selectedLevel = 1;
			PlayerPrefs.SetInt ("CurrentLevel", 1);
		}
		if (PlayerPrefs.GetInt ("CurrentLevel", 0) == 0) {
			PlayerPrefs.SetInt ("CurrentLevel", 1);
		}
		// Level buttons are named with bare numbers, so level 7 matches the object named 7.
		if (gameObject.name == string.Empty + Constants.selectedLevel) {
			highlighter = GameObject.FindGameObjectWithTag ("SelectedLevel").transform;
			// The highlighter is placed 10 units left of and 40 units below the matching button.
			highlighter.position = new Vector3 (gameObject.transform.position.x - 10, gameObject.transform.position.y - 40, gameObject.transform.position.z);
		}
		GetComponent<Button> ().onClick.AddListener (delegate {
			OnClick (gameObject.name);
		});
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Routes by this object's name, the same way as the listener wired in Start.
	/// </summary>
	private void OnButtonClicked()
	{
		OnClick (gameObject.name);
	}

	void OnClick (string name) {
		switch (name) {
		case "1":
			// Level n opens when UnlockedLevels + 2 > n, which means UnlockedLevels is at least n
			// - 1. This matches the buttons LevelManager shows as unlocked. For example,
			// UnlockedLevels 0 opens only level 1, and UnlockedLevels 3 opens levels 1 to 4.
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 1) {
				PlayerPrefs.SetInt ("CurrentLevel", 1);
				InitializeMission ();
			}
			break;
		case "2":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 2) {
				PlayerPrefs.SetInt ("CurrentLevel", 2);
				InitializeMission ();
			}
			break;
		case "3":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 3) {
				PlayerPrefs.SetInt ("CurrentLevel", 3);
				InitializeMission ();
			}
			break;
		case "4":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 4) {
				PlayerPrefs.SetInt ("CurrentLevel", 4);
				InitializeMission ();
			}
			break;
		case "5":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 5) {
				PlayerPrefs.SetInt ("CurrentLevel", 5);
				InitializeMission ();
			}
			break;
		case "6":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 6) {
				PlayerPrefs.SetInt ("CurrentLevel", 6);
				InitializeMission ();
			}
			break;
		case "7":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 7) {
				PlayerPrefs.SetInt ("CurrentLevel", 7);
				InitializeMission ();
			}
			break;
		case "8":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 8) {
				PlayerPrefs.SetInt ("CurrentLevel", 8);
				InitializeMission ();
			}
			break;
		case "9":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 9) {
				PlayerPrefs.SetInt ("CurrentLevel", 9);
				InitializeMission ();
			}
			break;
		case "10":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 10) {
				PlayerPrefs.SetInt ("CurrentLevel", 10);
				InitializeMission ();
			}
			break;
		case "11":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 11) {
				PlayerPrefs.SetInt ("CurrentLevel", 11);
				InitializeMission ();
			}
			break;
		case "12":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 12) {
				PlayerPrefs.SetInt ("CurrentLevel", 12);
				InitializeMission ();
			}
			break;
		case "13":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 13) {
				PlayerPrefs.SetInt ("CurrentLevel", 13);
				InitializeMission ();
			}
			break;
		case "14":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 14) {
				PlayerPrefs.SetInt ("CurrentLevel", 14);
				InitializeMission ();
			}
			break;
		case "15":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 15) {
				PlayerPrefs.SetInt ("CurrentLevel", 15);
				InitializeMission ();
			}
			break;
		case "16":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 16) {
				PlayerPrefs.SetInt ("CurrentLevel", 16);
				InitializeMission ();
			}
			break;
		case "17":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 17) {
				PlayerPrefs.SetInt ("CurrentLevel", 17);
				InitializeMission ();
			}
			break;
		case "18":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 18) {
				PlayerPrefs.SetInt ("CurrentLevel", 18);
				InitializeMission ();
			}
			break;
		case "19":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 19) {
				PlayerPrefs.SetInt ("CurrentLevel", 19);
				InitializeMission ();
			}
			break;
		case "20":
			if (PlayerPrefs.GetInt ("UnlockedLevels", 0) + 2 > 20) {
				PlayerPrefs.SetInt ("CurrentLevel", 20);
				InitializeMission ();
			}
			break;
		case "BackButton":
			InitializeMenu ();
			break;
		case "NextButton":
			// Next does no unlock check and loads the saved CurrentLevel.
			InitializeMission ();
			break;
		default:
			break;
		}

	}

	void InitializeMission()
	{
		// The whole selection screen is destroyed before the loading prefab is created.
		Destroy (GameObject.FindGameObjectWithTag ("LevelSelection").gameObject);
		Resources.UnloadUnusedAssets ();
		Constants.scenetoload = 1;
		Instantiate (Resources.Load ("Menu/Loading"));
	}

	void InitializeMenu()
	{
		// Back swaps the selection screen for the main menu prefab and does not unload assets.
		Destroy (GameObject.FindGameObjectWithTag ("LevelSelection").gameObject);
		Instantiate (Resources.Load ("Menu/MainMenu"));
	}
}
