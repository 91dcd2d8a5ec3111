/*
 * Handles the buttons of the pause, result and rating menus, dispatching each click on the
 * GameObject's name. Starting a menu can pause play or unlock a level. The button actions restore
 * time and audio, destroy the open menu and spawn the Menu/Loading prefab, after setting
 * Constants.scenetoload to 0 for the main menu or 1 for the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {


		// Runs when the NextButton appears, raising UnlockedLevels by one only while it is behind
		// CurrentLevel; for example 2 unlocked at level 3 becomes 3.
		if(this.gameObject.name == "NextButton" && PlayerPrefs.GetInt("UnlockedLevels", 0) < PlayerPrefs.GetInt("CurrentLevel", 0))
		{
			PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels", 0) + 1);
		}

		if(this.gameObject.name == "RestartButton")
		{
			// A RestartButton's start pauses time and mutes audio, which the click actions undo
			// through StartEverything.
			StopEverything();
			GameObject.FindGameObjectWithTag("GameManager").SendMessage("HideEveryThing");
		}

		GetComponent<Button> ().onClick.AddListener (() => {OnClick (this.gameObject.name);});
	}

	// Update is called once per frame
	void Update () {
	}

	void OnClick(string name){

		switch(name){
		case "ResumeButton":
			Constants.isGamePause = false;
			StartEverything ();
			GameObject.FindGameObjectWithTag("GameManager").SendMessage("ShowEveryThing");
			Destroy(GameObject.FindGameObjectWithTag("PauseMenu").gameObject);
			Resources.UnloadUnusedAssets();
			break;
		case "RestartButton":
			StartEverything ();
			ShowAds();
			RestartGame ();
			break;
		case "MenuButton":
			StartEverything();
			InitializeMainMenu ();
			ShowAds();
			break;
		case "NextButton":
			StartEverything();
			ShowAds();
			LoadNextLevel ();
			break;
		case "LikeButton":
			Like();
			break;
		case "DisLikeButton":
			DisLike();
			break;
		}
	}

	void Like()
	{
		Application.OpenURL("market://details?id=com.example.parkinggame");
		// Both rating choices store RateUsStatus 10 before closing the RateUsMenu.
		PlayerPrefs.SetInt("RateUsStatus", 10);
		Destroy(GameObject.FindGameObjectWithTag("RateUsMenu").gameObject);
	}

	void DisLike()
	{
		PlayerPrefs.SetInt("RateUsStatus", 10);
		Destroy(GameObject.FindGameObjectWithTag("RateUsMenu").gameObject);
	}

	void RestartGame()
	{
		Time.timeScale = 1.0f;
		// Only the first open menu found in this order is destroyed; RestartGame leaves
		// scenetoload as it was before loading.
		if(GameObject.FindGameObjectWithTag("PauseMenu") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("PauseMenu").gameObject);
		}else if(GameObject.FindGameObjectWithTag("LevelCompleteMenu") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("LevelCompleteMenu").gameObject);
		}else if(GameObject.FindGameObjectWithTag("GameOverMenu") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("GameOverMenu").gameObject);
		}
		Resources.UnloadUnusedAssets();
		Instantiate(Resources.Load("Menu/Loading"));
	}

	void InitializeMainMenu()
	{
		Time.timeScale = 1.0f;
		if(GameObject.FindGameObjectWithTag("PauseMenu") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("PauseMenu").gameObject);
		}else if(GameObject.FindGameObjectWithTag("LevelCompleteMenu") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("LevelCompleteMenu").gameObject);
		}else if(GameObject.FindGameObjectWithTag("GameOverMenu") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("GameOverMenu").gameObject);
		}
		Resources.UnloadUnusedAssets();
		Constants.scenetoload = 0;
		Instantiate(Resources.Load("Menu/Loading"));
	}

	void LoadNextLevel()
	{
		Time.timeScale = 1.0f;
		if(GameObject.FindGameObjectWithTag("PauseMenu") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("PauseMenu").gameObject);
		}else if(GameObject.FindGameObjectWithTag("LevelCompleteMenu") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("LevelCompleteMenu").gameObject);
		}else if(GameObject.FindGameObjectWithTag("GameOverMenu") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("GameOverMenu").gameObject);
		}
		Resources.UnloadUnusedAssets();
		// Wraps past the last level: with totalLevels 10, level 10 becomes 11 and then resets to
		// 1.
		PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel", 0) + 1);
		if(PlayerPrefs.GetInt("CurrentLevel", 0) > Constants.totalLevels)
		{
			PlayerPrefs.SetInt("CurrentLevel", 1);
		}
		Constants.scenetoload = 1;
		Instantiate(Resources.Load("Menu/Loading"));
		
	}

	void StopEverything()
	{
		Time.timeScale = 0f;
		AudioListener.volume = 0.0f;
	}

	void StartEverything()
	{
		Time.timeScale = 1.0f;

		// Volume goes back to 1 only when MusicStatus is 0; any other value leaves the listener
		// volume as it was, still 0 after StopEverything.
		if(PlayerPrefs.GetInt("MusicStatus", 0) == 0)
		{
			AudioListener.volume = 1.0f;
		}
	}

	void ShowAds()
	{
	}

}
