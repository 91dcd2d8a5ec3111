// The host: plays Unity's part for the example and the tests. It builds the objects that the
// editor's scenes and prefabs would hold, with just the tags, names and scripts that the game's
// code looks up, and clicks, taps and steps frames. Art that the code loads is not built here.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game {

	// The game scene's HUD and car, which the scripts hide and move.
	public static GameObject hud, player;

	public static void Register () {
		SceneManager.scenes [0] = () => UnityEngine.Object.Instantiate (Resources.Load ("Menu/MainMenu"));
		SceneManager.scenes [1] = BuildGame;
		Prefab ("Menu/MainMenu", "MainMenu", root => {
			Buttons<MainMenuListener> (root, "PlayButton", "RateUsButton", "MoreAppsButton");
			// The sound icons: the normal sprite shows sound on, the pressed one sound off.
			Button sound = Buttons<MainMenuListener> (root, "SoundButton") [0].GetComponent<Button> ();
			sound.image.sprite = new Sprite { name = "SoundOn" };
			sound.spriteState.pressedSprite = new Sprite { name = "SoundOff" };
			Banner (root, "MenuAds");
		});
		Prefab ("Menu/LevelSelection", "LevelSelection", root => {
			LevelManager levels = root.AddComponent<LevelManager> ();
			levels.lockArray = Buttons<LevelSelectionListener> (root, Enumerable.Range (1, Constants.totalLevels).Select (n => "" + n).ToArray ());
			for (int i = 0; i < levels.lockArray.Length; i++) {
				levels.lockArray [i].transform.position = new Vector3 (100 * (i % 5), -100 * (i / 5), 0);
				// Eight parts: the open frame, the lock, three more open parts, then one icon a star.
				for (int part = 0; part < 8; part++) {
					Child (levels.lockArray [i], "Part" + part).SetActive (part == 1);
				}
			}
			Buttons<LevelSelectionListener> (root, "BackButton", "NextButton");
			Child (root, "Highlighter", "SelectedLevel");
		});
		Prefab ("Menu/Loading", "Untagged", root => root.AddComponent<Loading> ());
		Prefab ("Menu/Description", "Untagged", root => {
			Child (root, "DescriptionLabel", "DescriptionLabel").AddComponent<Text> ();
			GameObject next = Buttons<Description> (root, "NextButton") [0];
			// The editor's On Click entry: the button sends OnClick to its own scripts.
			next.GetComponent<Button> ().onClick.AddListener (() => next.SendMessage ("OnClick"));
		});
		Prefab ("Menu/PauseMenu", "PauseMenu", root => SubMenu (root, "ResumeButton", "RestartButton", "MenuButton"));
		Prefab ("Menu/LevelClearMenu", "LevelCompleteMenu", root => SubMenu (root, "NextButton", "RestartButton", "MenuButton").AddComponent<RatingManager> ());
		Prefab ("Menu/LevelFailedMenu", "GameOverMenu", root => SubMenu (root, "RestartButton", "MenuButton").AddComponent<RatingManager> ());
		Prefab ("Menu/RateUsMenu", "RateUsMenu", root => Buttons<SubMenuListener> (root, "LikeButton", "DisLikeButton"));
		for (int i = 1; i <= 3; i++) {
			Prefab ("Tutorial0" + i, "Untagged", root => root.AddComponent<Tutorials> ());
		}
		for (int level = 1; level <= Constants.totalLevels; level++) {
			Prefab ("Levels/Level0" + level, "Untagged", BuildLevel);
		}
	}

	static void BuildGame () {
		hud = Child (null, "HudMenu", "HudMenu");
		Buttons<HudMenuListener> (hud, "PauseButton", "CameraButton", "ActivateDoorButton", "SirenButton", "SettingButton");
		Child (null, "Map", "Map");
		player = Child (null, "Player", "Player");
		player.AddComponent<Rigidbody> ();
		player.AddComponent<AudioSource> ();
		player.AddComponent<MyCarControl> ();
		GameObject sounds = Child (null, "SoundManager", "SoundManager");
		SoundManager soundManager = sounds.AddComponent<SoundManager> ();
		soundManager.backgroundSound = sounds.AddComponent<AudioSource> ();
		soundManager.sirenSound = Child (sounds, "Siren").AddComponent<AudioSource> ();
		// The siren plays on awake.
		soundManager.sirenSound.Play ();
		GameObject camera = Child (null, "MainCamera", "MainCamera");
		CameraManager cameras = camera.AddComponent<CameraManager> ();
		cameras.views = new[] { Child (camera, "BehindView").AddComponent<Camera> (), Child (camera, "TopView").AddComponent<Camera> () };
		cameras.views [1].enabled = false;
		camera.AddComponent<FireTesting> ().NormalCamera = cameras.views [0];
		Timer timer = Child (null, "Timer").AddComponent<Timer> ();
		timer.timerLabel = Child (hud, "TimerLabel");
		timer.timerLabel.AddComponent<Text> ();
		timer.timerBar = Child (hud, "TimerBar").AddComponent<Image> ();
		// Last, as its Awake finds the others by tag.
		Child (null, "GameManager", "GameManager").AddComponent<GameManager> ();
	}

	// Two targets to push, each with a trigger, the parking lot and a kill object.
	static void BuildLevel (GameObject root) {
		for (int i = 1; i <= 2; i++) {
			GameObject target = Child (root, "Target" + i, "Target");
			target.AddComponent<Rigidbody> ().mass = 9000;
			Child (target, "Trigger").AddComponent<Collider> ();
		}
		Child (root, "ParkingLot", "ParkingLot").AddComponent<Collider> ();
		Child (root, "KillObject", "KillObjects").AddComponent<Collider> ();
	}

	static void Prefab (string path, string tag, Action<GameObject> build) {
		Resources.prefabs [path] = () => {
			GameObject root = Child (null, path, tag);
			build (root);
			return root;
		};
	}

	static GameObject Child (GameObject parent, string name, string tag = "Untagged") {
		GameObject child = new GameObject (name);
		child.tag = tag;
		child.transform.parent = parent?.transform;
		return child;
	}

	// UI buttons as the editor makes them: an Image, a Button, then the script that listens.
	static GameObject[] Buttons<T> (GameObject parent, params string[] names) where T : MonoBehaviour, new() {
		return names.Select (name => {
			GameObject button = Child (parent, name);
			button.AddComponent<Image> ();
			button.AddComponent<Button> ();
			button.AddComponent<T> ();
			return button;
		}).ToArray ();
	}

	static GameObject SubMenu (GameObject root, params string[] names) {
		Buttons<SubMenuListener> (root, names);
		Banner (root, "SubMenuBanner");
		return root;
	}

	// A promotion banner inside the holder that it hides when it has no image.
	static void Banner (GameObject parent, string name) {
		Buttons<MyCrossPromotion> (Child (parent, name + "Holder"), name);
	}

	// Opens a scene as the player starts it, and runs its first frame.
	public static void Open (int scene) {
		Register ();
		SceneManager.LoadScene (scene);
		Step ();
	}

	public static void Step (float seconds = 0.25f) {
		PlayerLoop.Step (seconds);
	}

	public static void Click (string button) {
		GameObject.Find (button).GetComponent<Button> ().onClick.Invoke ();
	}

	// A click on the screen, seen by the scripts in the next frame.
	public static void Tap () {
		Input.mouseButtonDown = 0;
		Step ();
	}

	// The physics messages of the car driving into a trigger, or into a kill object.
	public static void Reach (string trigger) {
		player.SendMessage ("OnTriggerEnter", GameObject.Find (trigger).GetComponent<Collider> ());
	}

	public static void Crash () {
		player.SendMessage ("OnCollisionEnter", new Collision (GameObject.Find ("KillObject")));
	}

	// The live copies of prefabs: menus, popups, the level.
	public static string Live () {
		return string.Join (", ", UnityEngine.Object.FindObjectsOfType<GameObject> ().Where (g => g.name.EndsWith ("(Clone)") && g.transform.parent == null).Select (g => g.name));
	}
}
