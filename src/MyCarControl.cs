/*
 * Drives the level outcome for the player's car from physics events. Entering a ParkingLot trigger
 * calls MissionComplete, while hitting a KillObjects collider ends in GameOver, as does the Timer
 * sending GameOver when time runs out. Both outcomes freeze the car's rigidbody and spawn a result
 * menu from Resources. The shared Constants flags isMissionComplete and isGameOver gate the
 * handlers, so once one outcome is set the other cannot follow.
 */
using UnityEngine;

public class MyCarControl : MonoBehaviour {


	private void Start()
	{

		Constants.totalTargets = GameObject.FindGameObjectsWithTag("Target").Length;
	}

	private void OnGUI()
	{

	}

	private void Update()
	{

	}



	/// <summary>
	/// While a trigger child of a Target stays in contact, its parent is made light but heavily
	/// damped (mass 500, drag 50), and OnTriggerExit puts it back to mass 9000 and drag 0.
	/// </summary>
	private void OnTriggerStay(Collider collider)
	{
		if (collider.transform.parent.gameObject.tag == "Target" && !Constants.isMissionComplete && !collider.gameObject.name.Contains("ParkingLot"))
		{
			collider.transform.parent.GetComponent<Rigidbody>().mass = 500f;
			collider.transform.parent.GetComponent<Rigidbody>().drag = 50f;
		}
	}

	void OnTriggerExit(Collider collider)
	{
		if (collider.transform.parent.gameObject.tag == "Target" && !Constants.isMissionComplete)
		{
			collider.transform.parent.GetComponent<Rigidbody>().mass = 9000f;
			collider.transform.parent.GetComponent<Rigidbody>().drag = 0f;
		}
	}

	private void OnTriggerEnter(Collider collide)
	{

		if (collide.gameObject.tag == "ParkingLot" && !Constants.isMissionComplete && !Constants.isGameOver)
		{
			MissionComplete();
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "KillObjects" && !Constants.isMissionComplete && !Constants.isGameOver)
		{
			// Set at once rather than in GameOver, so further collisions and the Timer's Update
			// stop acting during the one-second delay; Invoke finds GameOver by its name, so
			// renaming that method breaks the delay.
			Constants.isGameOver = true;
			Constants.gameOverReason = 1;
			GetComponent<AudioSource>().Play();
			Invoke("GameOver", 1f);
		}
		if (collision.gameObject.tag != "Ground" && !Constants.isGameOver && collision.gameObject.tag != "Thief")
		{		
		}
	}


	private void MissionComplete()
	{
		Debug.Log ("levl complete");
		GetComponent<Rigidbody> ().isKinematic = true;

		Instantiate (Resources.Load ("Menu/LevelClearMenu"));
		Constants.isMissionComplete = true;
	}

	private void StartPlayerAgain()
	{
		GameObject.FindGameObjectWithTag("COM").transform.localEulerAngles = new Vector3(0, 0, 0);
		GetComponent<Rigidbody>().isKinematic = false;
	}

	private void LoadMissionCompleteGUI()
	{
		Instantiate(Resources.Load("Menu/LevelClearMenu"));
	}

	private float progressFactor;
	private float angleProgress;

	private void GameOver()
	{


		GetComponent<Rigidbody>().isKinematic = true;
		Constants.isGameOver = true;
		Instantiate(Resources.Load("Menu/LevelFailedMenu"));
		GameObject.FindGameObjectWithTag("GameManager").SendMessage("HideEveryThing");
	}

	private void LoadGameOverGUI()
	{
	}

}
