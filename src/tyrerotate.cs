using UnityEngine;

/// <summary>
/// While enabled, spins its wheel about its x axis at speed degrees a second.
/// </summary>
public class tyrerotate : MonoBehaviour {

	public float speed = 360f;

	void Update () {
		transform.Rotate (speed * Time.deltaTime, 0, 0);
	}
}
