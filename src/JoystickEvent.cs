using UnityEngine;

/// <summary>
/// On the MainCamera: the joystick moves the robot under control, forward with the vertical axis
/// and turning with the horizontal one, per second.
/// </summary>
public class JoystickEvent : MonoBehaviour {

	public GameObject robo;
	public float walkSpeed = 3f;
	public float turnSpeed = 90f;

	void Update () {
		if (robo) {
			robo.transform.Rotate (0, Input.GetAxis ("Horizontal") * turnSpeed * Time.deltaTime, 0);
			robo.transform.position += robo.transform.forward * (Input.GetAxis ("Vertical") * walkSpeed * Time.deltaTime);
		}
	}
}
