using UnityEngine;

public class CompassArrowHandler : MonoBehaviour {

	public Transform player;

	private float lastRot = 0;

	private float needed = 0;

	private float rotationAmount = 0;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("PlayerController").gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Applies only the yaw change since last frame. A wrap from 359 to 1 gives -358, which
		// turns the same as +2.
		needed = player.rotation.eulerAngles.y - lastRot;
		lastRot = player.rotation.eulerAngles.y;
		transform.RotateAround(transform.position,transform.up,needed);
	}
}
