using UnityEngine;

public class RatingManager : MonoBehaviour {

	private float finishTimePercentage;

	void Start () {

		// CurrentLevel is 1-based, so level 1 uses index 0.
		int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 0) - 1;
		int earnedStars = Constants.starsPerLevel[currentLevel];

		if(this.gameObject.name.Contains("LevelClearMenu"))
		{
			// Share of the time left. Example: 36 of 60 seconds gives 60, which earns 2 stars
			// because the test is strictly above 60.
			finishTimePercentage = (Constants.remainingTime / Constants.timePerLevel[currentLevel]) * 100;
			
			
			if(finishTimePercentage > 60)
			{
				Constants.starsPerLevel[currentLevel] = 3;			
			}else if(finishTimePercentage > 50)
			{
				Constants.starsPerLevel[currentLevel] = 2;
			}else if(finishTimePercentage > 40)
			{
				Constants.starsPerLevel[currentLevel] = 1;
			}else 
			{
				// Below 40 percent still earns 1 star.
				Constants.starsPerLevel[currentLevel] = 1;
			}
			Debug.LogError("start" + finishTimePercentage);
		}else 
		{
			// Any other menu records 0 stars.
			Constants.starsPerLevel[currentLevel] = 0;
		}
		// A replay never lowers the best score earned for this level.
		if(earnedStars > Constants.starsPerLevel[currentLevel])
		{
			Constants.starsPerLevel[currentLevel] = earnedStars;
		}
		MyPlayerPrefs.SaveIntArray("starsPerLevel", Constants.starsPerLevel);
	}
}
