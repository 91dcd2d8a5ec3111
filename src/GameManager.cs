/*
 * Sets up a gameplay scene. Awake resets the shared Constants flags, loads the level prefab and
 * places the player for the saved CurrentLevel. It may also show a rate prompt, and it opens the
 * description popup, plus a tutorial while IntroStatus is 0. Start counts objects tagged Target,
 * and UpdateTargets counts them down until the player's MyCarControl is told to finish the
 * mission. Popups find this component by its GameManager tag to hide or show the HUD.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class GameManager : MonoBehaviour {

	private Transform playerCar;
	private Transform playerCharacter;
	public Text TargetsRemainig;
	private GameObject hudMenu;
	private GameObject map;

	void Awake()
	{

		Constants.isMissionComplete = false;
		Constants.isGameOver = false;
		Constants.isGamePause = false;
		Constants.isCharacterMode = true;
		Constants.totalMissions = 0;
		Constants.missionScreenTime = 0;
		// hudMenu is cached here because HideEveryThing and ShowEveryThing use it, and the popup
		// made at the end of Awake calls them.
		hudMenu = GameObject.FindGameObjectWithTag ("HudMenu");
		map = GameObject.FindGameObjectWithTag ("Map");
		playerCharacter = GameObject.FindGameObjectWithTag ("Player").transform;
		InitializeLevel ();
		SetTractorPosition ();
		CheckForRateUs ();
		LoadAds ();
		InstantiateDescriptionPopup ();
	}

	// Use this for initialization
	void Start () {
		// This runs in Start, after Awake has instantiated the level prefab, so targets inside
		// that prefab are counted.
		Constants.totalTargets = GameObject.FindGameObjectsWithTag ("Target").Length;
	}
	void Update () {
	}

	void InitializeLevel()
	{
		// The path is built by plain concatenation: level 3 loads Levels/Level03 and level 12
		// loads Levels/Level012.
		Instantiate (Resources.Load ("Levels/Level0" + PlayerPrefs.GetInt ("CurrentLevel", 0)));

	}

	void SetTractorPosition()
	{
		// Levels 1 to 4 share one start point and levels 5 to 12 share another. Any other value
		// leaves the player where the scene put it.
		switch(PlayerPrefs.GetInt("CurrentLevel", 0))
		{
		case 1:
			playerCharacter.position = new Vector3 (12.67186f, -0.4576827f, 157.6f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 2:
			playerCharacter.position = new Vector3 (12.67186f, -0.4576827f, 157.6f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 3:
			playerCharacter.position = new Vector3 (12.67186f, -0.4576827f, 157.6f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 4:
			playerCharacter.position = new Vector3 (12.67186f, -0.4576827f, 157.6f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 5:
			playerCharacter.position = new Vector3 (-3.83f, 0.21f, 197.2f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 6:
			playerCharacter.position = new Vector3 (-3.83f, 0.21f, 197.2f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 7:
			playerCharacter.position = new Vector3 (-3.83f, 0.21f, 197.2f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 8:
			playerCharacter.position = new Vector3 (-3.83f, 0.21f, 197.2f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 9:
			playerCharacter.position = new Vector3 (-3.83f, 0.21f, 197.2f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 10:
			playerCharacter.position = new Vector3 (-3.83f, 0.21f, 197.2f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 11:
			playerCharacter.position = new Vector3 (-3.83f, 0.21f, 197.2f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		case 12:
			playerCharacter.position = new Vector3 (-3.83f, 0.21f, 197.2f);
			playerCharacter.eulerAngles = new Vector3 (0, 180, 0);
			break;
		}
	}

	void CheckForRateUs()
	{
		// The prompt appears only while RateUsStatus is 0 and the level is even, for example
		// levels 2, 4 and 6.
		if (PlayerPrefs.GetInt ("RateUsStatus", 0) == 0 && PlayerPrefs.GetInt ("CurrentLevel", 0) % 2 == 0) {
			Instantiate (Resources.Load ("Menu/RateUsMenu"));
		}
	}

	public void UpdateTargets()
	{
		Constants.totalTargets--;
		// Once the count drops below 1, MissionComplete runs on the player's MyCarControl after a
		// one-second delay.
		if (Constants.totalTargets < 1) {
			playerCharacter.GetComponent<MyCarControl> ().Invoke ("MissionComplete", 1);
		}
	}

	void InitializeDescription()
	{
		Instantiate (Resources.Load ("Menu/Description"));
	}

	void InitializeStartUp()
	{
		Instantiate (Resources.Load ("Menu/StartUpDescription"));
	}

	public void HideEveryThing()
	{
		hudMenu.SetActive (false);
	}

	public void ShowEveryThing()
	{
		hudMenu.SetActive (true);
	}

	void ActivateGamePlayMode()
	{
		Constants.isCharacterMode = false;
	}

	void LoadAds()
	{
	}

	void InstantiateDescriptionPopup()
	{
		InitializeDescription ();
		if (PlayerPrefs.GetInt ("IntroStatus", 0) == 0) {
			Instantiate (Resources.Load ("Tutorial01"));
			// A timeScale of 0 freezes time-scaled gameplay while the tutorial is shown.
			Time.timeScale = 0;
		}
	}

}
