/*
 * Plays a fixed, timed fight sequence once when the scene starts: two figures punch in turn while
 * a third reacts, and after three rounds the third plays a death animation. Start launches a
 * coroutine that switches child objects on and off and cross-fades named clips, waiting between
 * steps. Each assigned object needs an Animation component with those clips and enough children
 * for the indices used.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class levl11video : MonoBehaviour
{
	public GameObject fake1;
	public GameObject fake2;
	public GameObject fake3;

	// Use this for initialization
	void Start () {
	// Started by name, so StopCoroutine("Video11") can halt it; the string must match the method
	// name exactly.
	StartCoroutine ("Video11");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator Video11()
	{
	yield return new WaitForSeconds (0.1f);
		// Child 12 on the punchers and child 3 on fake2 are on only while their clip plays, and
		// are switched off before the other side acts.
		fake1.transform.GetChild (12).gameObject.SetActive (true);
		fake3.transform.GetChild (12).gameObject.SetActive (true);
		fake1.GetComponent<Animation>().CrossFade ("punch2");
		fake3.GetComponent<Animation>().CrossFade ("punch4");
		yield return new WaitForSeconds (.5f);
		fake1.transform.GetChild (12).gameObject.SetActive (false);
		fake3.transform.GetChild (12).gameObject.SetActive (false);
		fake2.transform.GetChild (3).gameObject.SetActive (true);
		fake2.GetComponent<Animation>().CrossFade ("react1");
		yield return new WaitForSeconds (1.0f);
		fake2.transform.GetChild (3).gameObject.SetActive (false);
		fake1.transform.GetChild (12).gameObject.SetActive (true);
		fake3.transform.GetChild (12).gameObject.SetActive (true);
		fake3.GetComponent<Animation>().CrossFade ("punch4");
		fake1.GetComponent<Animation>().CrossFade ("punch2");

		yield return new WaitForSeconds (.5f);
		fake2.transform.GetChild (3).gameObject.SetActive (true);
		fake1.transform.GetChild (12).gameObject.SetActive (false);
		fake3.transform.GetChild (12).gameObject.SetActive (false);
		fake2.GetComponent<Animation>().CrossFade ("react1");
		yield return new WaitForSeconds (.5f);
		fake2.transform.GetChild (3).gameObject.SetActive (false);
		fake1.transform.GetChild (12).gameObject.SetActive (true);
		fake3.transform.GetChild (12).gameObject.SetActive (true);
		fake1.GetComponent<Animation>().CrossFade ("punch2");
		fake3.GetComponent<Animation>().CrossFade ("punch4");
		yield return new WaitForSeconds (.5f);
		fake2.transform.GetChild (3).gameObject.SetActive (true);
		fake1.transform.GetChild (12).gameObject.SetActive (false);
		fake3.transform.GetChild (12).gameObject.SetActive (false);
		fake2.GetComponent<Animation>().CrossFade ("react1");
		// Waits add up to 0.1 + 0.5 + 1.0 + 0.5 + 0.5 + 0.5 + 1.0 = 4.1 seconds before the death
		// clip.
		yield return new WaitForSeconds (1.0f);
		fake2.transform.GetChild (3).gameObject.SetActive (false);
		// Child 4 stays enabled; nothing resets it once the coroutine ends.
		fake2.transform.GetChild (4).gameObject.SetActive (true);
		fake2.GetComponent<Animation>().CrossFade ("death");
	}
}
