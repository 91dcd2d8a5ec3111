using UnityEngine;

public static class MyPlayerPrefs {

	// Each value is kept under the key and its index: starsPerLevel0, starsPerLevel1, ...
	public static void SaveIntArray (string key, int[] values) {
		for (int i = 0; i < values.Length; i++) {
			PlayerPrefs.SetInt (key + i, values [i]);
		}
	}

	public static int[] GetIntArray (string key, int size) {
		int[] values = new int[size];
		for (int i = 0; i < size; i++) {
			values [i] = PlayerPrefs.GetInt (key + i, 0);
		}
		return values;
	}
}
