using UnityEngine;
using Xunit;

public class GameTests {

	[Fact]
	public void LevelClearMenuRatesAndSavesStars () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("CurrentLevel", 1);
		Constants.GameStartTime = 40;
		GameObject menu = new GameObject ("LevelClearMenu(Clone)");
		menu.AddComponent<RatingManager> ();
		PlayerLoop.Step (0);
		Assert.Equal (3, Constants.starsPerLevel [0]);
		Assert.Equal (3, MyPlayerPrefs.GetIntArray ("starsPerLevel", Constants.totalLevels) [0]);
	}
}
