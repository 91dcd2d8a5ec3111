/*
 * Spawns the Resources "Bullet" prefab at this object's position and rotation on each left click,
 * and draws a small marker button.
 */
using UnityEngine;

public partial class FireTesting : MonoBehaviour
{
	public Camera NormalCamera;
	public GameObject bullet;

	private void Start()
	{
		bullet = Resources.Load("Bullet") as GameObject;
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			bullet = Instantiate(Resources.Load("Bullet"), transform.position, transform.rotation) as GameObject;
		}
	}

	private void OnGUI()
	{
		// A 10-pixel square centred horizontally and 30% of the way down the screen.
		GUI.Button(new Rect(Screen.width / 2 - 5, Screen.height * 0.3f - 5f, 10f, 10f), string.Empty);
	}
}
