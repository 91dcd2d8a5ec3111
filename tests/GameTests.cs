/*
 * Plays the game's features through the host's scenes and prefabs and checks the shared static
 * state, the stored prefs and which prefab copies are live. xUnit builds a new instance for each
 * test, so the constructor resets the prefs, stars, time scale and audio settings that static
 * fields carry from test to test. Each test opens a scene through Game.Open, clicks buttons by
 * object name and steps frames; objects a click creates get Start only in a later Step, which is
 * why many clicks are followed by Game.Step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's features, played through the example's scenes and prefabs.
public class GameTests {

	public GameTests () {
		PlayerPrefs.DeleteAll ();
		// starsPerLevel needs a new array because its initializer read the prefs only once, before
		// any test cleared them.
		Constants.starsPerLevel = new int[Constants.totalLevels];
		Time.timeScale = 1;
		AudioListener.pause = false;
		AudioListener.volume = 1;
	}

	// A level of a player who has seen the tutorial and answered the rate-us prompt.
	static void Play (int level) {
		// 10 is the value that finishing the tutorials and answering the rate-us prompt store, so
		// neither appears; scenetoload names the game scene, as level selection leaves it.
		PlayerPrefs.SetInt ("CurrentLevel", level);
		PlayerPrefs.SetInt ("IntroStatus", 10);
		PlayerPrefs.SetInt ("RateUsStatus", 10);
		Constants.scenetoload = 1;
		Game.Open (1);
	}

	static void OpenLevelSelection () {
		Game.Open (0);
		Game.Click ("PlayButton");
		Game.Step ();
	}

	static bool Live (string name) {
		// Find ignores removed and inactive objects, so a hidden or destroyed object counts as not
		// live.
		return GameObject.Find (name) != null;
	}

	[Fact]
	public void PlayReplacesTheMainAndQuitMenusWithLevelSelection () {
		Game.Open (0);
		// The host builds no quit menu, so the test adds a bare object with that tag and checks
		// that Play removes it.
		new GameObject ("QuitMenu").tag = "QuitMenu";
		Game.Click ("PlayButton");
		Assert.False (Live ("MainMenu(Clone)") || Live ("QuitMenu"));
		Assert.True (Live ("LevelSelection(Clone)"));
	}

	[Fact]
	public void SoundButtonFlipsMuteAndIcon () {
		Game.Open (0);
		Button sound = GameObject.Find ("SoundButton").GetComponent<Button> ();
		// Both sprites are kept so the test can check they are swapped and then swapped back, not
		// replaced.
		Sprite on = sound.image.sprite, off = sound.spriteState.pressedSprite;
		Game.Click ("SoundButton");
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundStatus"));
		Assert.True (AudioListener.pause);
		Assert.Same (off, sound.image.sprite);
		Game.Click ("SoundButton");
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundStatus"));
		Assert.False (AudioListener.pause);
		Assert.Same (on, sound.image.sprite);
		Assert.Same (on, sound.spriteState.pressedSprite);
	}

	[Fact]
	public void StoredMuteIsAppliedWhenTheMenuStarts () {
		PlayerPrefs.SetInt ("SoundStatus", 1);
		Game.Open (0);
		Assert.True (AudioListener.pause);
		Assert.Equal ("SoundOff", GameObject.Find ("SoundButton").GetComponent<Button> ().image.sprite.name);
	}

	[Fact]
	public void RateUsAndMoreAppsOpenTheStore () {
		Game.Open (0);
		Game.Click ("RateUsButton");
		Assert.Equal ("market://details?id=com.example.drivingmissions", Application.openedURL);
		Game.Click ("MoreAppsButton");
		Assert.Equal ("market://search?q=pub:Sample+Studio", Application.openedURL);
	}

	[Fact]
	public void LevelButtonStartsOnlyAnUnlockedLevel () {
		// UnlockedLevels counts from 0: with 1 stored, levels 1 and 2 open and level 3 stays
		// locked.
		PlayerPrefs.SetInt ("UnlockedLevels", 1);
		Constants.scenetoload = 0;
		OpenLevelSelection ();
		Game.Click ("3");
		Assert.True (Live ("LevelSelection(Clone)"));
		Game.Click ("2");
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (1, Constants.scenetoload);
		Assert.True (Live ("Loading(Clone)"));
		Game.Step ();
		Assert.True (Live ("Level02(Clone)"));
	}

	[Fact]
	public void LevelSelectionHighlightsGoesBackAndStartsTheStoredLevel () {
		PlayerPrefs.SetInt ("CurrentLevel", 4);
		OpenLevelSelection ();
		// Level 4's button is at (300, 0, 0) on Game's five-wide grid; the highlighter is expected
		// 10 to the left of it and 40 below it.
		Assert.Equal (new Vector3 (290, -40, 0), GameObject.FindGameObjectWithTag ("SelectedLevel").transform.position);
		Game.Click ("BackButton");
		Assert.False (Live ("LevelSelection(Clone)"));
		// Back to the main menu, then Play, then Next, which starts the stored level 4; each
		// click's objects start in the frame that follows.
		Game.Step ();
		Game.Click ("PlayButton");
		Game.Step ();
		Game.Click ("NextButton");
		Game.Step ();
		Assert.True (Live ("Level04(Clone)"));
	}

	/// <summary>
	/// The eight parts of a level button, in the order Game builds them.
	/// </summary>
	static bool[] Parts (string level) {
		Transform button = GameObject.Find (level).transform;
		return Enumerable.Range (0, 8).Select (i => button.GetChild (i).gameObject.activeSelf).ToArray ();
	}

	[Fact]
	public void UnlockedLevelsOpenWithOneIconAStar () {
		PlayerPrefs.SetInt ("UnlockedLevels", 1);
		Constants.starsPerLevel [0] = 2;
		OpenLevelSelection ();
		// Part 0 is the open frame, 1 the lock, 2 to 4 more open parts and 5 to 7 the stars: level
		// 1 shows two stars, level 2 none, level 3 only its lock.
		Assert.Equal (new[] { true, false, true, true, true, true, true, false }, Parts ("1"));
		Assert.Equal (new[] { true, false, true, true, true, false, false, false }, Parts ("2"));
		Assert.Equal (new[] { false, true, false, false, false, false, false, false }, Parts ("3"));
	}

	[Fact]
	public void UnlockedLevelsIsClampedToTheLastLevel () {
		PlayerPrefs.SetInt ("UnlockedLevels", 25);
		OpenLevelSelection ();
		// 25 is clamped to 19, the index of level 20.
		Assert.Equal (19, PlayerPrefs.GetInt ("UnlockedLevels"));
		Assert.True (Parts ("20") [0]);
	}

	[Fact]
	public void LoadingLoadsTheSceneToLoad () {
		Play (1);
		Constants.scenetoload = 0;
		// Loading's Start opens the scene in scenetoload: 0 removes the game scene's objects, and
		// 1 builds them again.
		Object.Instantiate (Resources.Load ("Menu/Loading"));
		Game.Step ();
		Assert.True (Live ("MainMenu(Clone)"));
		Assert.False (Live ("GameManager"));
		Constants.scenetoload = 1;
		Object.Instantiate (Resources.Load ("Menu/Loading"));
		Game.Step ();
		Assert.True (Live ("GameManager"));
	}

	[Fact]
	public void NewPlayersEvenLevelStartsWithPromptDescriptionAndTutorial () {
		Constants.isGameOver = Constants.isMissionComplete = Constants.isGamePause = true;
		// No IntroStatus or RateUsStatus is stored, which makes this a new player, on an even
		// level.
		PlayerPrefs.SetInt ("CurrentLevel", 2);
		Game.Open (1);
		Assert.False (Constants.isGameOver || Constants.isMissionComplete || Constants.isGamePause);
		Assert.True (Constants.isCharacterMode);
		Assert.True (Live ("Level02(Clone)"));
		Assert.Equal (new Vector3 (12.67186f, -0.4576827f, 157.6f), Game.player.transform.position);
		Assert.Equal (new Vector3 (0, 180, 0), Game.player.transform.eulerAngles);
		Assert.True (Live ("RateUsMenu(Clone)") && Live ("Description(Clone)") && Live ("Tutorial01(Clone)"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, Constants.totalTargets);
	}

	[Fact]
	public void ReturningPlayersOddLevelHasNoPromptNorTutorial () {
		// Level 5 is odd, so no prompt shows even though RateUsStatus is unset.
		PlayerPrefs.SetInt ("CurrentLevel", 5);
		PlayerPrefs.SetInt ("IntroStatus", 10);
		Game.Open (1);
		Assert.Equal (new Vector3 (-3.83f, 0.21f, 197.2f), Game.player.transform.position);
		Assert.False (Live ("RateUsMenu(Clone)") || Live ("Tutorial01(Clone)"));
		Assert.True (Live ("Description(Clone)"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void DescriptionShowsTheLevelTextThenStartsTheMission () {
		Play (3);
		Assert.Equal (Constants.DescriptionPerLevel [2], GameObject.FindGameObjectWithTag ("DescriptionLabel").GetComponent<Text> ().text);
		Assert.False (Game.hud.activeSelf);
		// Open already ran a 0.25-second frame, so the mission screen time becomes 0.25 + 2 =
		// 2.25.
		Game.Step (2);
		Game.Click ("NextButton");
		Assert.True (Game.hud.activeSelf);
		Assert.True (GameObject.Find ("SoundManager").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (2.25f, Constants.missionScreenTime);
		Assert.False (Live ("Description(Clone)"));
	}

	[Fact]
	public void TutorialsFollowEachOtherAndTheLastUnfreezesTime () {
		PlayerPrefs.SetInt ("CurrentLevel", 1);
		Game.Open (1);
		Game.Tap ();
		Assert.False (Live ("Tutorial01(Clone)"));
		Assert.True (Live ("Tutorial02(Clone)"));
		Game.Tap ();
		Assert.True (Live ("Tutorial03(Clone)"));
		Assert.Equal (0, Time.timeScale);
		// The third tap closes the last tutorial, restores time scale 1 and stores IntroStatus 10.
		Game.Tap ();
		Assert.False (Live ("Tutorial03(Clone)"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (10, PlayerPrefs.GetInt ("IntroStatus"));
	}

	[Fact]
	public void HudSwitchesCameraDoorAndSiren () {
		Play (1);
		Game.Click ("NextButton");
		Camera[] views = GameObject.Find ("MainCamera").GetComponent<CameraManager> ().views;
		// There are two views, so two clicks cycle back to the first.
		Game.Click ("CameraButton");
		Assert.True (views [1].enabled && !views [0].enabled);
		Game.Click ("CameraButton");
		Assert.True (views [0].enabled && !views [1].enabled);
		Game.Click ("ActivateDoorButton");
		Assert.False (Constants.isCharacterMode);
		AudioSource siren = GameObject.Find ("Siren").GetComponent<AudioSource> ();
		// BuildGame starts the siren playing, so the first click stops it.
		Game.Click ("SirenButton");
		Assert.False (siren.isPlaying);
		Game.Click ("SirenButton");
		Assert.True (siren.isPlaying);
	}

	[Fact]
	public void SettingsFreezeTimeAndPauseDoesNotStack () {
		Play (1);
		Game.Click ("NextButton");
		Game.Click ("SettingButton");
		Assert.Equal (0, Time.timeScale);
		// Game registers no prefab under this name, so only the copy's name is checked.
		Assert.True (Live ("SettingMenuGamePlay(Clone)"));
		Game.Click ("PauseButton");
		// A second Pause while already paused must not open another pause menu.
		Game.Click ("PauseButton");
		Assert.True (Constants.isGamePause);
		Assert.Single (GameObject.FindGameObjectsWithTag ("PauseMenu"));
	}

	[Fact]
	public void PauseIsIgnoredOnceTheMissionIsComplete () {
		Play (1);
		Game.Click ("NextButton");
		Constants.isMissionComplete = true;
		Game.Click ("PauseButton");
		Assert.False (Live ("PauseMenu(Clone)"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TimerCountsDownAndEndsTheGameUnderOneSecond () {
		Play (1);
		// With Open's 0.25 second, 15.25 of level 1's 60 seconds are gone: 44.75 left, shown as
		// minutes, seconds and hundredths.
		Game.Step (15);
		Text label = GameObject.Find ("Timer").GetComponent<Timer> ().timerLabel.GetComponent<Text> ();
		Image bar = GameObject.Find ("Timer").GetComponent<Timer> ().timerBar;
		Assert.Equal ("00:44:75", label.text);
		Assert.Equal (44.75f / 60, bar.fillAmount);
		// Set to 1 first so the test shows that a timeout stores 0.
		Constants.gameOverReason = 1;
		// 59.5 seconds gone leaves 0.5, under one second, so the timer shows zeros and the level
		// fails.
		Game.Step (44.25f);
		Assert.Equal ("00:00:00", label.text);
		Assert.Equal (0, bar.fillAmount);
		Assert.Equal (0, Constants.gameOverReason);
		Assert.True (Live ("LevelFailedMenu(Clone)"));
	}

	[Fact]
	public void CarDampsTargetsAndParkingCompletesTheMissionOnce () {
		Play (1);
		GameObject target = GameObject.Find ("Target1");
		Collider trigger = target.transform.GetChild (0).GetComponent<Collider> ();
		// Mass 500 and drag 50 hold only while the car is in the trigger; leaving it restores
		// BuildLevel's 9000 and no drag.
		Game.player.SendMessage ("OnTriggerStay", trigger);
		Assert.Equal (500, target.GetComponent<Rigidbody> ().mass);
		Assert.Equal (50, target.GetComponent<Rigidbody> ().drag);
		Game.player.SendMessage ("OnTriggerExit", trigger);
		Assert.Equal (9000, target.GetComponent<Rigidbody> ().mass);
		Assert.Equal (0, target.GetComponent<Rigidbody> ().drag);
		Game.Reach ("ParkingLot");
		// A second arrival must not open a second level-clear menu.
		Game.Reach ("ParkingLot");
		Assert.True (Constants.isMissionComplete);
		Assert.True (Game.player.GetComponent<Rigidbody> ().isKinematic);
		Assert.Single (GameObject.FindGameObjectsWithTag ("LevelCompleteMenu"));
		// Once the mission is complete, the trigger no longer damps the target.
		Game.player.SendMessage ("OnTriggerStay", trigger);
		Assert.Equal (9000, target.GetComponent<Rigidbody> ().mass);
	}

	[Fact]
	public void CrashEndsTheGameOneSecondLater () {
		Play (1);
		Game.Click ("NextButton");
		Game.Crash ();
		Assert.True (Constants.isGameOver);
		Assert.Equal (1, Constants.gameOverReason);
		Assert.True (Game.player.GetComponent<AudioSource> ().isPlaying);
		// The crash came at scene time 0.25; 0.75 more reaches only 1.0, and the next 0.25 frame
		// reaches 1.25, one second after the crash.
		Game.Step (0.75f);
		Assert.False (Live ("LevelFailedMenu(Clone)"));
		Game.Step ();
		Assert.True (Live ("LevelFailedMenu(Clone)"));
		Assert.False (Game.hud.activeSelf);
	}

	[Fact]
	public void LastTargetReachedCompletesTheMissionOneSecondLater () {
		Play (1);
		GameManager manager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		// Level 1 has two targets, so the second update, at scene time 1.25, is the last; the menu
		// is there by 2.25.
		manager.UpdateTargets ();
		Game.Step (1);
		manager.UpdateTargets ();
		Assert.False (Live ("LevelClearMenu(Clone)"));
		Game.Step (1);
		Assert.True (Live ("LevelClearMenu(Clone)"));
	}

	[Theory]
	[InlineData (20, 3)]
	[InlineData (27, 2)]
	[InlineData (33, 1)]
	[InlineData (48, 1)]
	public void LevelClearRatesTheShareOfTimeLeftAndSavesIt (float played, int stars) {
		// Scene time at the parking lot is played + 0.25, out of 60 seconds: 20 leaves 39.75, 27
		// leaves 32.75, 33 leaves 26.75 and 48 leaves 11.75.
		Play (1);
		Game.Step (played);
		Game.Reach ("ParkingLot");
		Game.Step ();
		Assert.Equal (stars, Constants.starsPerLevel [0]);
		Assert.Equal (stars, MyPlayerPrefs.GetIntArray ("starsPerLevel", Constants.totalLevels) [0]);
	}

	[Fact]
	public void ReplayingAClearedLevelKeepsItsBestStars () {
		Play (1);
		Game.Step (20);
		Game.Reach ("ParkingLot");
		Game.Step ();
		Game.Click ("RestartButton");
		Game.Step ();
		// A worse second run, at 48 seconds, must not lower the three stars won in the first.
		Game.Step (48);
		Game.Reach ("ParkingLot");
		Game.Step ();
		Assert.Equal (3, Constants.starsPerLevel [0]);
		Assert.Equal (3, MyPlayerPrefs.GetIntArray ("starsPerLevel", Constants.totalLevels) [0]);
	}

	[Fact]
	public void PauseMenuResumesAndGoesToTheMainMenu () {
		Play (1);
		Game.Click ("NextButton");
		Game.Click ("PauseButton");
		Assert.Equal (0, Time.timeScale);
		Game.Step ();
		Game.Click ("ResumeButton");
		Assert.False (Constants.isGamePause);
		Assert.Equal (1, Time.timeScale);
		Assert.True (Game.hud.activeSelf);
		Assert.False (Live ("PauseMenu(Clone)"));
		Game.Click ("PauseButton");
		Game.Step ();
		Game.Click ("MenuButton");
		Game.Step ();
		Assert.True (Live ("MainMenu(Clone)"));
	}

	[Fact]
	public void LevelClearUnlocksOneLevelAndNextWrapsAfterTheLast () {
		PlayerPrefs.SetInt ("UnlockedLevels", 5);
		Play (20);
		// Next closes the description; clearing level 20 raises UnlockedLevels by one, from 5 to
		// 6, not to the cleared level's index.
		Game.Click ("NextButton");
		Game.Reach ("ParkingLot");
		Game.Step ();
		Assert.Equal (6, PlayerPrefs.GetInt ("UnlockedLevels"));
		Assert.Equal (0, AudioListener.volume);
		// Next after the last level wraps to level 1, and the volume comes back from 0.
		Game.Click ("NextButton");
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (1, AudioListener.volume);
		Game.Step ();
		Assert.True (Live ("Level01(Clone)"));
	}

	[Fact]
	public void FailedLevelKeepsEarnedStarsFreezesAndRestarts () {
		Constants.starsPerLevel [1] = 3;
		// Stars earned before, 3 for level 2, must survive a failed run.
		Play (2);
		Game.Crash ();
		Game.Step (1);
		Game.Step ();
		Assert.Equal (3, Constants.starsPerLevel [1]);
		Assert.Equal (3, MyPlayerPrefs.GetIntArray ("starsPerLevel", Constants.totalLevels) [1]);
		Assert.Equal (0, Time.timeScale);
		// With MusicStatus 1 stored, the restart leaves the volume at 0.
		PlayerPrefs.SetInt ("MusicStatus", 1);
		Game.Click ("RestartButton");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Game.Step ();
		Assert.False (Constants.isGameOver);
		Assert.True (Live ("Level02(Clone)"));
	}

	[Fact]
	public void LikeAnswersTheRateUsPrompt () {
		PlayerPrefs.SetInt ("CurrentLevel", 2);
		PlayerPrefs.SetInt ("IntroStatus", 10);
		Game.Open (1);
		// Level 2 with no RateUsStatus brings up the prompt; Like opens the store page, stores 10
		// and closes the prompt.
		Game.Click ("LikeButton");
		Assert.Equal ("market://details?id=com.example.parkinggame", Application.openedURL);
		Assert.Equal (10, PlayerPrefs.GetInt ("RateUsStatus"));
		Assert.False (Live ("RateUsMenu(Clone)"));
	}

	[Fact]
	public void PromotionBannerShowsItsImageElseHides () {
		Constants.MenuAdsSprite = null;
		Game.Open (0);
		Assert.False (Live ("MenuAdsHolder"));
		Constants.MenuAdsSprite = new Sprite ();
		Game.Open (0);
		Assert.Same (Constants.MenuAdsSprite, GameObject.Find ("MenuAds").GetComponent<Image> ().sprite);
		// Reset because the static field outlives the test.
		Constants.MenuAdsSprite = null;
	}

	[Fact]
	public void ClickFiresABulletFromTheCameraAndTheMarkerIsAtTheAimPoint () {
		Play (1);
		GameObject.Find ("MainCamera").transform.position = new Vector3 (1, 2, 3);
		// The marker's 10-pixel square starts at 955, so it is centred on x 960, half the
		// 1920-pixel screen width.
		Assert.Equal (new Rect (955, 319, 10, 10), Assert.Single (GUI.drawn));
		Game.Tap ();
		Assert.Equal (new Vector3 (1, 2, 3), GameObject.Find ("Bullet(Clone)").transform.position);
	}

	[Fact]
	public void SoundManagerPlaysBackgroundAndSwitchesTheSiren () {
		Play (1);
		GameObject sounds = GameObject.FindGameObjectWithTag ("SoundManager");
		SoundManager manager = sounds.GetComponent<SoundManager> ();
		// SendMessage finds these methods by name even though they are private.
		sounds.SendMessage ("PlaycharacterBGSound");
		Assert.True (manager.backgroundSound.isPlaying);
		sounds.SendMessage ("StopSirenSound");
		Assert.False (manager.sirenSound.isPlaying);
		sounds.SendMessage ("PlaySirenSound");
		Assert.True (manager.sirenSound.isPlaying);
	}
}
