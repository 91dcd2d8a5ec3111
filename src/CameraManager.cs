using UnityEngine;

public class CameraManager : MonoBehaviour {

	// The views to switch between; only the current one is enabled.
	public Camera[] views;
	private int currentView;

	// Switches to the next view, after the last back to the first.
	void ChangeCamera () {
		views [currentView].enabled = false;
		currentView = (currentView + 1) % views.Length;
		views [currentView].enabled = true;
	}
}
