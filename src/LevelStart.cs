/*
 * Holds the level at start with MD active and TimeController off, then three seconds after a click
 * on LSB deactivates MD and turns on TimeController and the pause collider.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour {

	public GameObject MD;
	public GameObject LSB;
	public GameObject Loading;
	public Camera cam;

	RaycastHit hit;
	Ray ray;
	// Use this for initialization
	void Start () {
		MD.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().enabled = false;
	}
	void Update(){

		ray = cam.ScreenPointToRay (Input.mousePosition);

		if (Input.GetMouseButtonDown (0)) {
			if(Physics.Raycast (ray, out hit)){
				if (hit.collider.gameObject == LSB) {
					StartCoroutine ("levelStart");
				}
			}
		}
	}


	/// <summary>
	/// Each click on LSB starts another wait, and each wait reruns these steps.
	/// </summary>
	IEnumerator levelStart () {
		yield return new WaitForSeconds (3.0f);
		MD.SetActive (false);
		GameObject.FindWithTag ("pause").GetComponent<BoxCollider> ().enabled = true;
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().enabled = true;

	}
}
