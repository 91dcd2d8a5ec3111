using UnityEngine;

public partial class FireTesting : MonoBehaviour
{
	public Camera NormalCamera;
	public GameObject bullet;

	private void Start()
	{
		bullet = (Resources.Load("Bullet") as GameObject);
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			bullet = (UnityEngine.Object.Instantiate(Resources.Load("Bullet"), base.transform.position, base.transform.rotation) as GameObject);
		}
	}

	private void OnGUI()
	{
		// Offsets of 5 centre the 10x10 marker; at 1920x1080 its corner is (955, 319).
		GUI.Button(new Rect((float)(Screen.width / 2 - 5), (float)Screen.height * 0.3f - 5f, 10f, 10f), string.Empty);
	}
}
