using UnityEngine;

/// <summary>
/// The MainCamera's follow script: follows one of four targets at offset, facing it. SetTar to
/// SetTar4 switch to target 1 to 4; hit stops the following, and with a transform faces it.
/// </summary>
public class CameraController : MonoBehaviour {

	public Transform target1;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	public Vector3 offset = new Vector3 (0, 3, -6);
	Transform target;
	bool following = true;

	void Awake () {
		target = target1;
	}

	void Update () {
		if (following && target) {
			transform.position = target.position + offset;
			transform.LookAt (target);
		}
	}

	void SetTar () {
		target = target1;
	}

	void SetTar2 () {
		target = target2;
	}

	void SetTar3 () {
		target = target3;
	}

	void SetTar4 () {
		target = target4;
	}

	void hit () {
		following = false;
	}

	void hit (Transform other) {
		following = false;
		transform.LookAt (other);
	}
}
