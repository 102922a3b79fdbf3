using UnityEngine;
using System.Collections;

public class Citizen : MonoBehaviour {

	/// <summary>
	/// Static, so any script can raise it; true starts the level-fail sequence.
	/// </summary>
	public static bool isCitizenDead;

	//text mesh
	public TextMesh levelFailComment;

	// Use this for initialization
	void Start () {
		isCitizenDead = false;
	}
	// Update is called once per frame
	void Update () {
		if (isCitizenDead) {
			// Cleared at once so the fail coroutine starts once per signal.
			isCitizenDead = false;
			levelFailComment.text = "You Kill The Citizen!";
			StartCoroutine ("lvlfailed");
		}
	}

	//level fail
	IEnumerator lvlfailed () {
		// Leaves the message up for 2 seconds before the fail dialog; timeScale 0 then freezes
		// play.
		yield return new WaitForSeconds (2.0f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0;
	}

}
