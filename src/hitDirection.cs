using UnityEngine;
using UnityEngine.UI;

public class hitDirection : MonoBehaviour {

	public Transform target;
	public Image direction;

	public static hitDirection instance;

	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void directedArrow(Transform enemy) {

		direction.enabled = true;

		// Offset from screen centre, so the angle is measured around the middle of the view.
		Vector3 pos = Camera.main.WorldToScreenPoint(enemy.position) - new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		// Negative z means the enemy is behind the camera, where projection mirrors, so the offset
		// is flipped.
		if (pos.z < 0)
		{
			pos *= -1;
		}

		var angle = Mathf.Atan2(pos.y, pos.x);
		// An enemy straight right (atan2 0) gives a z rotation of -45 degrees.
		angle -= 45 * Mathf.Deg2Rad;

		direction.transform.localRotation = Quaternion.Euler(0, 0, angle*Mathf.Rad2Deg);
		
		// Each hit schedules its own hide half a second later.
		Invoke ("off", 0.5f);
	}

	private void off() {
		direction.enabled = false;
	}
}
