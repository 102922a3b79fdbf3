using UnityEngine;

/// <summary>
/// The patrol its object runs while enabled: along the waypoints at speed units a second, facing
/// the point it walks to, and from the last back to the first. With no waypoints it stands.
/// </summary>
public class CharterScript : MonoBehaviour {

	public Transform[] waypoints = new Transform[0];
	public float speed = 2f;
	int current;

	void Update () {
		if (waypoints.Length == 0) {
			return;
		}
		Vector3 point = waypoints [current].position;
		transform.LookAt (point);
		transform.position = Vector3.MoveTowards (transform.position, point, speed * Time.deltaTime);
		if (transform.position == point) {
			current = (current + 1) % waypoints.Length;
		}
	}
}
