using UnityEngine;

/// <summary>
/// While enabled its object faces target; enemyDetector switches it on in place of the patrol.
/// </summary>
public class LookAtTarget : MonoBehaviour {

	public Transform target;

	void Update () {
		transform.LookAt (target);
	}
}
