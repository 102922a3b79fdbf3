/*
 * Drives a level's outcome from the player vehicle's contacts. OnCollisionEnter takes a life for
 * each hit on anything but ground or Enemy colliders while isCollided is open, and by the hit's
 * tag pauses a traffic car for five seconds or, for a walker or prisoner, starts levelFailed.
 * OnTriggerEnter turns the car into robo1, robo2 or robo3 at the truckDes1 to truckDes3 zones and
 * completes the level at truckDes4. A static isCivilienDead flag, checked in Update, starts
 * lvlfailed2 as a second failure path. Dialogs come from GameDialogs on the MainCamera object.
 */
using UnityEngine;
using System.Collections;

public class VehicleCollisionDetecter2 : MonoBehaviour {
	
	/// <summary>
	/// Icons for lives, hidden last first.
	/// </summary>
	public GameObject[] playerLife;

	/// <summary>
	/// One flag shared by all instances of this class, separate from the same-named flags in the
	/// other detecter classes.
	/// </summary>
	public static bool isCivilienDead;
	
	/// <summary>
	/// Lives left and the 1-based index of the next icon to hide; keep it between 1 and
	/// playerLife.Length.
	/// </summary>
	public int lifeCount;
	/// <summary>
	/// Set on losing the last life so further contacts take nothing; any non-ground separation
	/// clears it in OnCollisionExit.
	/// </summary>
	private bool isCollided;
	// Set by the first levelFailed, so a second failure (a walker hit on the last life) adds nothing.
	private bool isLevelFailed;
	/// <summary>
	/// Within this class, tag names this int rather than the inherited tag string.
	/// </summary>
	int tag;
	public TextMesh levelFailComment;
	public GameObject carcamera;
	public GameObject caruicam;
	public GameObject btnCharacter;
	public GameObject gameUI;
	public GameObject lifee;
	public GameObject[] traficCars = new GameObject[0];
	int life = 150;
		public static float distance =0f;
	public GameObject joy1, joy2, joy3;
	public GameObject robo1, robo2, robo3, robo1des, robo2des, robo3des, slope;

	void Start() {
		// Static values persist beyond this object, so each Start clears the flag left by a
		// previous run.
		isCivilienDead = false;
		distance = 15f;
	}
	
	void Update() {
		
		// Logs the flag every frame before testing it.
		UnityEngine.Debug.Log("Citizen Alive = " + isCivilienDead);
		if(isCivilienDead) {
			// Cleared first, so each setting starts lvlfailed2 only once.
			isCivilienDead = false;
			levelFailComment.text = "You Kill The Citizen!";
			StartCoroutine("lvlfailed2");
		}
	}

	void OnCollisionExit (Collision col) {
		if (col.collider.tag!="ground") {
			print (col.collider.name);
			isCollided = false;
		}
	}

	void OnCollisionEnter (Collision col) 
	{
		// Example with lifeCount 2: the first hit hides playerLife[1] and lowers lifeCount to 1;
		// the second hides playerLife[0], starts levelFailed and sets isCollided. Trafic, walker
		// and prisoner contacts also pass here and cost a life.
		if ((col.collider.tag!="ground")&&(col.collider.tag!="Enemy")&&(!isCollided)) { 
			print (col.collider.name);
						Handheld.Vibrate();
			life--;
			playerLife[lifeCount-1].SetActive(false);

			if (lifeCount > 1) {
				lifeCount--;
			} else {
				StartCoroutine("levelFailed");
				isCollided = true;
			}
			
		}
		
		// Tag-specific handling follows regardless of the latch.
		if (col.collider.tag == "trafic") {
			print (col.collider.name);
			col.transform.GetComponentInParent<charterscript2>().enabled = false;
			print ("trafic car collided"+ tag);
			// The coroutine turns the car's charterscript2 back on after five seconds.
			StartCoroutine("addCharterScripttoTraficCar",col);
		}
		
		else if (col.collider.tag == "walker") {
			print (col.collider.name);
			col.transform.GetComponentInParent<CharterScript>().enabled = false;
			col.transform.GetComponentInParent<Animation>().CrossFade("death");
			levelFailComment.text = "You Kill The Citizen!";
			// Any walker hit fails the level, even with lives left.
			StartCoroutine("levelFailed");
			print ("pedestrian collided");
		}
		
		else if(col.collider.tag == "prisoner")
		{
			print (col.collider.name);
			col.transform.GetComponentInParent<charterscript2>().enabled = false;
			col.transform.GetComponentInParent<Animation>().CrossFade("death");
			// Prisoner hits fail the level as walkers do but set no failure text.
			StartCoroutine("levelFailed");
		}
	}

	void OnTriggerEnter(Collider other){

		// Zone hides itself so it triggers once, stops the car's physics by making it kinematic,
		// shuts off radar, lives display and car cameras, and brings in robot 1 with its des
		// object, joystick and slope.
		if (other.tag == "truckDes1") {
			print (other.name);
			other.gameObject.SetActive(false);
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().fighter = robo1;
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<RadarSystem>().enabled = false;
			lifee.SetActive(false);
			caruicam.SetActive(false);
			carcamera.SetActive(false);
			robo1.SetActive(true);
			robo1des.SetActive(true);
			joy1.SetActive(true);
			slope.SetActive(true);
		}

		// Zones 2 and 3 also retarget TimeController and JoystickEvent to their robot and send a
		// message to the MainCamera object and its parents.
		if (other.tag == "truckDes2") {
			print (other.name);
			other.gameObject.SetActive(false);
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().fighter = robo2;
			GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().fighter = robo2;
			GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().robo = robo2;
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<RadarSystem>().enabled = false;
			lifee.SetActive(false);
			caruicam.SetActive(false);
			carcamera.SetActive(false);
			robo2.SetActive(true);
			robo2des.SetActive(true);
			joy2.SetActive(true);
			slope.SetActive(true);
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		}

		if (other.tag == "truckDes3") {
			print (other.name);
			other.gameObject.SetActive(false);
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().fighter = robo3;
			GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().fighter = robo3;
			GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().robo = robo3;
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<RadarSystem>().enabled = false;
			lifee.SetActive(false);
			caruicam.SetActive(false);
			carcamera.SetActive(false);
			robo3.SetActive(true);
			robo3des.SetActive(true);
			joy3.SetActive(true);
			slope.SetActive(true);
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar2");
		}

		// Reaching this zone completes the level; gameUI goes instead of lifee.
		if (other.tag == "truckDes4") {			
			other.gameObject.SetActive(false);		
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<RadarSystem>().enabled = false;
			gameUI.SetActive(false);
			caruicam.SetActive(false);
			StartCoroutine("levelComplete");
		}	
	}

	/// <summary>
	/// Waits 0.02 s before tearing down the UI. It runs once: Find("pause") returns only active
	/// objects, so a second run would throw once pause is hidden.
	/// </summary>
	IEnumerator levelFailed() {
		if (isLevelFailed) yield break;
		isLevelFailed = true;
		yield return new WaitForSeconds(0.02f);
		GameObject.Find("pause").SetActive(false);
		carcamera.SetActive(false);
		btnCharacter.SetActive(false);
		gameUI.SetActive(false);
		// Gives the MainCamera object and its parents the car's first child transform along with
		// hit.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("hit", gameObject.transform.GetChild(0));
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<RadarSystem>().enabled = false;
		caruicam.SetActive(false);
		// Measured in scaled time, so this wait runs out before time is frozen on the next line.
		yield return new WaitForSeconds(10f);
		Time.timeScale = 0f;
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Debug.Log ("Bhai g dobara start karo");
	}

	/// <summary>
	/// Shows the failed dialog 2 s after isCivilienDead is seen, then freezes time; it leaves the
	/// UI and physics as they are.
	/// </summary>
	IEnumerator lvlfailed2() {
		
		yield return new WaitForSeconds(2f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0f;
	}
	
	IEnumerator levelComplete() {
		// Pause is hidden before the wait, while Find can still locate it as an active object.
		GameObject.Find("pause").SetActive(false);
		yield return new WaitForSeconds(1f);
		// The success path leaves timeScale unchanged.
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}

	IEnumerator addCharterScripttoTraficCar(Collision col) {
			
		// After five scaled seconds the stored Collision gives the traffic car again so its script
		// can resume.
		yield return new WaitForSeconds(5f);
		col.transform.GetComponentInParent<charterscript2>().enabled = true;
	}
}
