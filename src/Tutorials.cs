/*
 * Shows a chain of tutorial panels with time paused. Each click replaces the panel with the next,
 * and a panel whose name contains 3 resumes time and records IntroStatus 10.
 */
using UnityEngine;

public class Tutorials : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 0f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0))
		{
			// Destroy takes effect at the end of the frame, so the name checks below still run.
			Destroy(this.gameObject);
			if(gameObject.name.Contains("1"))
			{
				Instantiate(Resources.Load("Tutorial02"));
			}
			if(gameObject.name.Contains("2"))
			{
				Instantiate(Resources.Load("Tutorial03"));
			}
			if(gameObject.name.Contains("3"))
			{
				Time.timeScale = 1.0f;
				PlayerPrefs.SetInt("IntroStatus", 10);
			}
		}
	}
}
