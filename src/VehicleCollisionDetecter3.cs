/*
 * Ends the level according to what the player's vehicle touches. Collisions with anything but
 * ground or Enemy colliders take a life while isCollided is open; by tag, traffic cars stop for
 * five seconds, and walkers and prisoners start levelFailed. Trigger zones truckDes1 to truckDes3
 * replace the car with a robot, and truckDes4 starts levelComplete. Update watches the static
 * isCivilienDead flag and starts lvlfailed2 when it is set. The outcome is shown through
 * GameDialogs on the MainCamera object.
 */
using UnityEngine;
using System.Collections;

public class VehicleCollisionDetecter3 : MonoBehaviour {
	
	/// <summary>
	/// Life icons, switched off from the highest index down.
	/// </summary>
	public GameObject[] playerLife;
	
	/// <summary>
	/// Static and shared by all instances of this class; Update resets it once it has acted.
	/// </summary>
	public static bool isCivilienDead;
	
	/// <summary>
	/// Counts remaining lives and indexes playerLife from 1, so its starting value must lie between
	/// 1 and the array length.
	/// </summary>
	public int lifeCount;
	/// <summary>
	/// Blocks further life loss after the last life until a non-ground collider separates.
	/// </summary>
	private bool isCollided;
	// Set by the first levelFailed, so a second failure (a walker hit on the last life) adds nothing.
	private bool isLevelFailed;
	/// <summary>
	/// Shadows the inherited tag within this class; the trafic log prints this integer.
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
		// Clears the static flag on each Start, since statics keep their value past this object.
		isCivilienDead = false;
		distance = 15f;
	}

	void Update() {
		
		// Prints the flag every frame.
		UnityEngine.Debug.Log("Citizen Alive = " + isCivilienDead);
		if(isCivilienDead) {
			// Reset before acting, so one setting means one lvlfailed2.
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
		// Example with lifeCount 1: the hit hides playerLife[0], lifeCount stays 1, levelFailed
		// starts and isCollided closes. Any tagged contact below that isn't ground or Enemy costs
		// a life here too.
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
		
		// These checks run whether or not a life was taken.
		if (col.collider.tag == "trafic") {
			print (col.collider.name);
			col.transform.GetComponentInParent<charterscript2>().enabled = false;
			print ("trafic car collided"+ tag);
			// The car's charterscript2 is off now and comes back on in five seconds.
			StartCoroutine("addCharterScripttoTraficCar",col);
		}
		
		else if (col.collider.tag == "walker") {
			print (col.collider.name);
			col.transform.GetComponentInParent<CharterScript>().enabled = false;
			col.transform.GetComponentInParent<Animation>().CrossFade("death");
			levelFailComment.text = "You Kill The Citizen!";
			// Fails the level on any walker contact, lives left or not.
			StartCoroutine("levelFailed");
			print ("pedestrian collided");
		}
		
		else if(col.collider.tag == "prisoner")
		{
			print (col.collider.name);
			col.transform.GetComponentInParent<charterscript2>().enabled = false;
			col.transform.GetComponentInParent<Animation>().CrossFade("death");
			// Like a walker hit, minus the failure text.
			StartCoroutine("levelFailed");
		}
	}
		
	void OnTriggerEnter(Collider other){
		
		// The zone disables itself so it fires once; the car goes kinematic, the radar, life
		// display and car cameras turn off, and robot 1 with its des object, joystick and slope
		// appears.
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
		
		// Beyond zone 1, retargets TimeController and JoystickEvent and sends SetTar up from the
		// MainCamera object.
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
		
		// The last zone hides gameUI and completes the level.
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
		// Needs at least one child on the car, whose transform travels with hit.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("hit", gameObject.transform.GetChild(0));
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<RadarSystem>().enabled = false;
		caruicam.SetActive(false);
		// This wait uses scaled time, so it must end before timeScale drops to zero.
		yield return new WaitForSeconds(10f);
		Time.timeScale = 0f;
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Debug.Log ("Bhai g dobara start karo");
	}

	/// <summary>
	/// Shows the failed dialog 2 s after the flag is noticed and then freezes time, without the
	/// teardown levelFailed does.
	/// </summary>
	IEnumerator lvlfailed2() {
		
		yield return new WaitForSeconds(2f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0f;
	}
	
	IEnumerator levelComplete() {
		// Hidden now, while pause is still active and Find can return it.
		GameObject.Find("pause").SetActive(false);
		yield return new WaitForSeconds(1f);
		// The success dialog leaves timeScale unchanged.
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
	
	IEnumerator addCharterScripttoTraficCar(Collision col) {
		
		// After five scaled seconds the saved Collision leads back to the traffic car.
		yield return new WaitForSeconds(5f);
		col.transform.GetComponentInParent<charterscript2>().enabled = true;
	}

}
