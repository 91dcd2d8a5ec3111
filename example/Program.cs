// The example: one short game from the main menu, played as a player would, with what the scripts
// did printed after each step.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program {

	/// <summary>
	/// Prints the step, then its state and the live prefab copies, which Game.Live takes from
	/// active root objects whose names end in (Clone).
	/// </summary>
	static void Show (string step, string state) {
		Console.WriteLine ("> " + step);
		Console.WriteLine ("  " + state + " | live: " + Game.Live ());
	}

	/// <summary>
	/// Formats each key as "key value"; a key that was never stored reads as 0, the default passed
	/// to GetInt.
	/// </summary>
	static string Prefs (params string[] keys) {
		return string.Join (", ", Array.ConvertAll (keys, key => key + " " + PlayerPrefs.GetInt (key, 0)));
	}

	/// <summary>
	/// Open registers the scenes and prefabs, loads the menu scene and runs one frame, so the
	/// menu's scripts have had Start before the first click.
	/// </summary>
	static void Main () {
		Game.Open (0);
		Show ("Main menu", Prefs ("SoundStatus"));
		Game.Click ("SoundButton");
		Show ("Sound off", Prefs ("SoundStatus") + ", AudioListener.pause " + AudioListener.pause);
		Game.Click ("SoundButton");
		Show ("Sound on", Prefs ("SoundStatus") + ", AudioListener.pause " + AudioListener.pause);
		Game.Click ("PlayButton");
		// Scripts on objects that a click creates get Start only in a later Step, so one frame
		// passes before the level buttons' parts are read.
		Game.Step ();
		Show ("Play", "level 1 open: " + GameObject.Find ("1").transform.GetChild (0).gameObject.activeSelf + ", level 2 open: " + GameObject.Find ("2").transform.GetChild (0).gameObject.activeSelf + ", highlighter at " + GameObject.FindGameObjectWithTag ("SelectedLevel").transform.position);
		Game.Click ("2");
		Show ("Level 2 tried, locked", Prefs ("UnlockedLevels", "CurrentLevel"));
		Game.Click ("1");
		Show ("Level 1 chosen", Prefs ("CurrentLevel") + ", scenetoload " + Constants.scenetoload);
		// The first frame starts the Loading copy, whose Start loads the scene in
		// Constants.scenetoload; the second frame starts the game scene's scripts.
		Game.Step ();
		Game.Step ();
		Show ("Game scene loaded", "player at " + Game.player.transform.position + ", targets " + Constants.totalTargets + ", time scale " + Time.timeScale + ", HUD shown " + Game.hud.activeSelf);
		Show ("Description", GameObject.FindGameObjectWithTag ("DescriptionLabel").GetComponent<Text> ().text);
		// One tap per tutorial, each in its own frame, as the three tutorials follow one another.
		for (int i = 0; i < 3; i++) {
			Game.Tap ();
			Show ("Tutorial clicked", Prefs ("IntroStatus") + ", time scale " + Time.timeScale);
		}
		Game.Click ("NextButton");
		Show ("Description closed", "HUD shown " + Game.hud.activeSelf + ", background sound " + Sound ("SoundManager") + ", missionScreenTime " + Constants.missionScreenTime);
		Game.Click ("CameraButton");
		Show ("Camera", "top view " + GameObject.Find ("TopView").GetComponent<Camera> ().enabled);
		Game.Click ("ActivateDoorButton");
		Show ("Door", "character mode " + Constants.isCharacterMode);
		Game.Click ("SirenButton");
		Show ("Siren off", "siren " + Sound ("Siren"));
		Game.Click ("SirenButton");
		Show ("Siren on", "siren " + Sound ("Siren"));
		// A single frame that moves scene time on by 20 seconds times the time scale, so Update
		// sees the whole jump at once.
		Game.Step (20);
		Show ("20 seconds driven", "timer " + Timer ());
		GameObject target = GameObject.Find ("Target1");
		// No physics runs here, so the car's trigger messages are sent by hand, with the target's
		// child collider.
		Game.player.SendMessage ("OnTriggerStay", target.transform.GetChild (0).GetComponent<Collider> ());
		Show ("Target pushed", "target mass " + target.GetComponent<Rigidbody> ().mass + ", drag " + target.GetComponent<Rigidbody> ().drag);
		Game.player.SendMessage ("OnTriggerExit", target.transform.GetChild (0).GetComponent<Collider> ());
		Show ("Target left", "target mass " + target.GetComponent<Rigidbody> ().mass + ", drag " + target.GetComponent<Rigidbody> ().drag);
		Game.Reach ("ParkingLot");
		Game.Step ();
		Show ("Parking lot reached", "mission complete " + Constants.isMissionComplete + ", stars " + Constants.starsPerLevel [0] + ", " + Prefs ("UnlockedLevels", "starsPerLevel0"));
		Game.Click ("NextButton");
		Game.Step ();
		Game.Step ();
		Show ("Next level", Prefs ("CurrentLevel"));
		// Level 2 is even and no RateUsStatus was stored, so the rate-us prompt came up when it
		// opened.
		Game.Click ("DisLikeButton");
		Show ("Rate-us prompt answered", Prefs ("RateUsStatus"));
		Game.Click ("NextButton");
		Game.Crash ();
		Show ("Crash", "game over " + Constants.isGameOver + ", reason " + Constants.gameOverReason + ", crash sound " + Game.player.GetComponent<AudioSource> ().isPlaying);
		// Step(1) carries scene time a full second past the crash, and one more frame follows
		// before the HUD and stars are read.
		Game.Step (1);
		Game.Step ();
		Show ("One second later", "HUD shown " + Game.hud.activeSelf + ", stars " + Constants.starsPerLevel [1] + ", time scale " + Time.timeScale);
		Game.Click ("RestartButton");
		Game.Step ();
		Game.Step ();
		Show ("Restart", Prefs ("CurrentLevel") + ", game over " + Constants.isGameOver + ", timer " + Timer ());
		Game.Click ("NextButton");
		Game.Click ("PauseButton");
		Game.Step ();
		Show ("Pause", "paused " + Constants.isGamePause + ", time scale " + Time.timeScale);
		Game.Click ("MenuButton");
		Game.Step ();
		Game.Step ();
		Show ("Menu", "scenetoload " + Constants.scenetoload + ", " + Prefs ("CurrentLevel", "UnlockedLevels"));
	}

	/// <summary>
	/// Find skips objects whose parents are inactive, so a hidden HUD gives null and the text
	/// "hidden".
	/// </summary>
	static string Timer () {
		return GameObject.Find ("TimerLabel") == null ? "hidden" : GameObject.Find ("TimerLabel").GetComponent<Text> ().text;
	}

	static bool Sound (string source) {
		return GameObject.Find (source).GetComponent<AudioSource> ().isPlaying;
	}
}
