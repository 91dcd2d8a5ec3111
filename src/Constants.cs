/*
 * Static state that the scripts share and that outlives scene loads: the mission's outcome flags,
 * counts, the chosen level, the scene that Loading opens, and per-level tables indexed from 0 for
 * level 1.
 */
using UnityEngine;

public static class Constants {

	public static bool isMissionComplete;
	public static bool isGameOver;
	public static bool isGamePause;
	public static bool isCharacterMode;
	public static int totalMissions;
	public static int totalTargets;
	public static int selectedLevel;
	public static int scenetoload;
	// 0 time up, 1 crash.
	public static int gameOverReason;
	/// <summary>
	/// Scene time when the description was closed; the tests expect 2.25, that is 0.25 from opening
	/// the scene plus a 2-second frame.
	/// </summary>
	public static float missionScreenTime;
	// Seconds left in the level, counted down by Timer.
	public static float remainingTime;

	/// <summary>
	/// The 20 entries of timePerLevel and DescriptionPerLevel match this count.
	/// </summary>
	public static int totalLevels = 20;
	// Seconds per level.
	public static int[] timePerLevel = {60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60};
	public static string[] DescriptionPerLevel = {
		"Push the targets clear of the road and park in the lot.",
		"Move both targets out of the way, then park.",
		"Clear the crossing and park before time runs out.",
		"Push the targets off the bridge road and park.",
		"A new town: clear the main street and park.",
		"Clear the market road and park in the lot.",
		"Move the targets away from the school and park.",
		"Clear the road to the station and park.",
		"Push the targets off the highway ramp and park.",
		"Clear the harbour road and park in the lot.",
		"Move the targets from the tunnel mouth and park.",
		"Clear the city centre and park.",
		"Clear the hill road and park at the top.",
		"Push the targets off the level crossing and park.",
		"Clear the airport road and park in the lot.",
		"Move the targets from the fuel station and park.",
		"Clear the ring road and park.",
		"Push the targets off the dam road and park.",
		"Clear the stadium road and park in the lot.",
		"The last patrol: clear every road and park."
	};
	/// <summary>
	/// Read from the prefs once, when the class first initialises; totalLevels comes earlier in the
	/// file, so it is already 20 here.
	/// </summary>
	public static int[] starsPerLevel = MyPlayerPrefs.GetIntArray ("starsPerLevel", totalLevels);

	// Promotion images; null until one is loaded.
	public static Sprite MenuAdsSprite;
	public static Sprite SubmenuSprite;
	public static Sprite QuitAdsSprite;
}
