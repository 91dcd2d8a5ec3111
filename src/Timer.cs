/*
 * Counts down the current level's time from Constants.timePerLevel, writing
 * Constants.remainingTime each frame and showing it as minutes:seconds:hundredths with a fill bar.
 * Once under one second remains, it sends GameOver to the Player.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Timer : MonoBehaviour {

	public Image timerBar;
	public GameObject timerLabel;
	private float minutes;
	private float seconds;
	private float fraction;
	private bool isTimeUp;
	private int currentLevelTime;
	private Text timerText;
	// Use this for initialization
	void Start () {
		isTimeUp = false;
		currentLevelTime = Constants.timePerLevel[PlayerPrefs.GetInt("CurrentLevel", 0) - 1];
		timerText = timerLabel.GetComponent<Text> ();
	}

	void FixedUpdate () {

	}

	void Update()
	{
		if( !Constants.isGameOver && !Constants.isMissionComplete && !Constants.isGamePause && !isTimeUp)
		{
			CountDown();
			if(Constants.remainingTime < 1.0)
			{
				GameObject.FindGameObjectWithTag("Player").gameObject.SendMessage("GameOver");
				timerText.text = string.Format("{0:00}:{1:00}:{2:00}", 0, 0, 0);
				timerBar.fillAmount = 0;
				// isTimeUp stops further countdowns, so GameOver is sent only once.
				isTimeUp = true;
				Constants.gameOverReason = 0;
			}
		}
	}

	void CountDown()
	{
		// Example: a 60 second level 23.53 seconds in gives 36.47, shown as 00:36:47 with fill
		// about 0.61.
		Constants.remainingTime = Mathf.Abs (Time.timeSinceLevelLoad - currentLevelTime);
		
		minutes = Mathf.FloorToInt(Constants.remainingTime / 60F) ;
		seconds = Mathf.FloorToInt(Constants.remainingTime % 60F) ;
		fraction = Mathf.FloorToInt((Constants.remainingTime * 100) % 100);
		timerText.text = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);

		timerBar.fillAmount = Constants.remainingTime / currentLevelTime;
	}
}
