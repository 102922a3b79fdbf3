using UnityEngine;

/// <summary>
/// While enabled its object faces the player that its parent's enemyShootController holds.
/// </summary>
public class AILook : MonoBehaviour {

	void Update () {
		transform.LookAt (GetComponentInParent<enemyShootController> ().player.transform);
	}
}
