/*
 * Brings in the police on scene 14. When TimeController raises policeon, Update clears the flag
 * and shows both cars. PoliceCame then disables their charterscript2 after 4 s and activates the
 * six officers 1 s later.
 */
using UnityEngine;
using System.Collections;

public class PoliceOn : MonoBehaviour {
	public GameObject pcar1;
	public GameObject pcar2;
	public GameObject pman1;
	public GameObject pman2;
	public GameObject pman3;
	public GameObject pman4;
	public GameObject pman5;
	public GameObject pman6;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevel == 14 && TimeController.policeon ) {
			// The flag is cleared before the coroutine starts, so the same raised value does not
			// start a second PoliceCame next frame.
			TimeController.policeon =false;
			pcar1.SetActive(true);
			pcar2.SetActive(true);
			StartCoroutine ("PoliceCame");
		}
	}
	IEnumerator PoliceCame()
	{
		yield return new WaitForSeconds (4);
		pcar1.GetComponent<charterscript2>().enabled=false;
		pcar2.GetComponent<charterscript2>().enabled=false;

		// The officers appear 5 s (4 + 1) after the cars.
		yield return new WaitForSeconds (1);
		pman1.SetActive(true);
		pman2.SetActive(true);
		pman3.SetActive(true);
		pman4.SetActive(true);
		pman5.SetActive(true);
		pman6.SetActive(true);
	}
}
