/*
 * Watches the player's vehicle for collisions and trigger zones and decides from them how the
 * level ends. OnCollisionEnter takes a life for each hit on anything but ground or Enemy colliders
 * while the isCollided latch is open, then acts on the tag of what was hit: a traffic car is
 * paused for five seconds, and a walker or prisoner starts levelFailed. OnTriggerEnter swaps the
 * car for one of three robots at the truckDes1 to truckDes3 zones, or starts levelComplete at
 * truckDes4. Update polls the static isCivilienDead flag as a second failure path through
 * lvlfailed2. Each outcome ends in a GameDialogs dialog on the MainCamera object.
 */
using UnityEngine;
using System.Collections;

public class VehicleCollisionDetecter : MonoBehaviour {
	
	/// <summary>
	/// Life icons, hidden from the end backward as lives are lost.
	/// </summary>
	public GameObject[] playerLife;
	
	/// <summary>
	/// Static, so one flag is shared by every instance of this class; Update clears it after
	/// acting, so setting it once starts lvlfailed2 once.
	/// </summary>
	public static bool isCivilienDead;
	
	/// <summary>
	/// Lives left, and also the 1-based index of the next playerLife icon to hide; it must start
	/// between 1 and playerLife.Length.
	/// </summary>
	public int lifeCount;
	/// <summary>
	/// Closed when the last life goes so later contacts take no more lives; OnCollisionExit opens
	/// it again when a non-ground collider separates.
	/// </summary>
	private bool isCollided;
	// Set by the first levelFailed, so a second failure (a walker hit on the last life) adds nothing.
	private bool isLevelFailed;
	/// <summary>
	/// Inside this class the name tag means this int, hiding the inherited tag string; the trafic
	/// log line prints it.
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
		// Statics outlive this instance, so Start resets them; a flag left set from an earlier run
		// would otherwise fail the level at once.
		isCivilienDead = false;
		distance = 15f;
	}

	void Update() {

		if(isCivilienDead) {
			// Clearing before starting the coroutine gives one lvlfailed2 per setting, not one per
			// frame.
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
		// With lifeCount 3, hits hide playerLife[2] then [1] (lifeCount 3→2→1); the third hides
		// [0], leaves lifeCount at 1, starts levelFailed and closes the latch. Traffic, walker and
		// prisoner hits pass this test too, so they cost a life as well.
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
		
		// These branches run whatever the life check did, even while the latch is closed.
		if (col.collider.tag == "trafic") {
			print (col.collider.name);
			col.transform.GetComponentInParent<charterscript2>().enabled = false;
			print ("trafic car collided"+ tag);
			// The hit car's charterscript2 stays off until this coroutine turns it back on, using
			// the same Collision.
			StartCoroutine("addCharterScripttoTraficCar",col);
		}
		
		else if (col.collider.tag == "walker") {
			print (col.collider.name);
			col.transform.GetComponentInParent<CharterScript>().enabled = false;
			col.transform.GetComponentInParent<Animation>().CrossFade("death");
			levelFailComment.text = "You Kill The Citizen!";
			// A walker hit fails the level at once, however many lives remain.
			StartCoroutine("levelFailed");
			print ("pedestrian collided");
		}
		
		else if(col.collider.tag == "prisoner")
		{
			print (col.collider.name);
			col.transform.GetComponentInParent<charterscript2>().enabled = false;
			col.transform.GetComponentInParent<Animation>().CrossFade("death");
			// Same as a walker hit, except that levelFailComment keeps its text.
			StartCoroutine("levelFailed");
		}
	}
		
	void OnTriggerEnter(Collider other){
		
		// Each truckDes zone hides itself first so it fires once, makes the car kinematic so
		// physics stops moving it, turns off the radar, life display and car cameras, then shows
		// the matching robot, its des object, joystick and slope.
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
		
		// Unlike zone 1, this also points TimeController and JoystickEvent at robo2 and sends
		// SetTar to the MainCamera object and its parents.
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
		
		// Final zone: hides gameUI rather than lifee and ends the level with levelComplete instead
		// of showing a robot.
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
		// Sends the car's first child transform with the hit message, so the car needs at least
		// one child.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("hit", gameObject.transform.GetChild(0));
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<RadarSystem>().enabled = false;
		caruicam.SetActive(false);
		// WaitForSeconds counts scaled time, so this wait must finish before timeScale is zeroed;
		// the dialog then appears over a frozen game.
		yield return new WaitForSeconds(10f);
		Time.timeScale = 0f;
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Debug.Log ("Bhai g dobara start karo");
	}

	/// <summary>
	/// Failure for isCivilienDead: no isLevelFailed guard and no UI teardown, just the failed
	/// dialog after 2 s, then time frozen.
	/// </summary>
	IEnumerator lvlfailed2() {
		yield return new WaitForSeconds(2f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0f;
	}

	IEnumerator levelComplete() {
		// Runs before the wait, while pause is still active and Find can reach it.
		GameObject.Find("pause").SetActive(false);
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
	
	IEnumerator addCharterScripttoTraficCar(Collision col) {
		
		// Five scaled seconds; the Collision kept from the hit gives the car's transform again.
		yield return new WaitForSeconds(5f);
		col.transform.GetComponentInParent<charterscript2>().enabled = true;
	}

}
