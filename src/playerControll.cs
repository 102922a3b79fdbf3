/*
 * Handles what happens when the on-foot player touches things. Entering one of seven car triggers
 * readies the matching drivable car and shows the car button. Touching a heli hands control to the
 * helicopter, and a fall trigger plays a death animation and opens the failure dialog. pickCar
 * then swaps the roaming dummy car for its drivable copy, shows the matching UI, enables the car
 * cameras and deactivates the player. State passes between these steps through the static
 * carselected and carstatic, and TimeController.isCar is set whenever the player leaves foot
 * control.
 */
using UnityEngine;
using System.Collections;

public class playerControll : MonoBehaviour {
	public GameObject btnpunch;
	public GameObject carBtn;
	public GameObject joy;
	public GameObject carUICam;
	public GameObject carCam;
	public GameObject btncahracter;
	public GameObject car;
	/// <summary>
	/// One UI per car, matched by number; pickCar shows the one for carselected and hides the other
	/// six.
	/// </summary>
	public GameObject gameUI;
	public GameObject gameUI2;
	public GameObject gameUI3;
	public GameObject gameUI4;
	public GameObject gameUI5;
	public GameObject gameUI6;
	public GameObject gameUI7;
	public GameObject policeSound;
	public GameObject helijoy;
	public static bool gunCanSelectable;
	public static bool isGirlRescued;
	public static bool isGirlRescued2;
	public static bool isGirlRescued3;
	public static bool puaseHandler=true;
	/// <summary>
	/// Each dummycarN is the roaming car whose charterscript2 and wheel tyrerotate scripts are
	/// paused on approach; drivecarN is its drivable copy, moved to the dummy's pose and activated
	/// by pickCar.
	/// </summary>
	public GameObject dummycar1;
	public GameObject dummycar2;
	public GameObject dummycar3;
	public GameObject dummycar4;
	public GameObject dummycar5;
	public GameObject dummycar6;
	public GameObject dummycar7;
	public GameObject drivecar1;
	public GameObject drivecar2;
	public GameObject drivecar3;
	public GameObject drivecar4;
	public GameObject drivecar5;
	public GameObject drivecar6;
	public GameObject drivecar7;
	/// <summary>
	/// Number of the car trigger entered last, 1 to 7, or 0 if none since Start; pickCar reads it
	/// to choose the car.
	/// </summary>
	public static int carselected;
	/// <summary>
	/// Set true by pickCar once a car is taken; while false, leaving a car trigger restarts that
	/// car after a delay.
	/// </summary>
	public static bool carstatic;
	// Use this for initialization
	void Start () {
		// Static fields keep their values when a scene reloads, so these are reset here for each
		// new run.
		puaseHandler = true;
		isGirlRescued = false;
		isGirlRescued2 = false;
		isGirlRescued3 = false;
		carselected = 0;
		carstatic = false;
	}


	void Update () {
		print ("Traffic Check = "+ carstatic);
	}

	/// <summary>
	/// Called only for a CharacterController on this object as it moves into another collider. On a
	/// heli, the joystick and punch give way to the helicopter joystick, the heli's radar turns on
	/// and the player object is switched off.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit) {
		if (hit.collider.tag =="heli") {
			print ("its heli");
			TimeController.isCar = true;
			joy.SetActive (false);
			btnpunch.SetActive (false);
			helijoy.SetActive (true);

			// Turning off the heli's BoxCollider keeps it from registering further hits.
			hit.collider.GetComponent<BoxCollider> ().enabled = false;
			hit.collider.GetComponentInParent<RadarSystem> ().enabled = true;
			// SendMessageUpwards calls SetTar2 on the camera object and on each of its parents; by
			// default it logs an error if no component receives it.
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
			this.gameObject.SetActive (false);
		}
	}
	void OnTriggerEnter(Collider other) {
		// Each car branch stops the dummy's own motion and wheel spin, snaps the drive car onto
		// its position and rotation, and shows the car button.
		if (other.tag == "car") {
			carselected =1;
			dummycar1.GetComponent<charterscript2> ().enabled = false;
			// Children 0 to 3 are taken as the four wheels; a dummy with fewer children throws
			// here.
			dummycar1.transform.GetChild (0).GetComponent<tyrerotate> ().enabled = false;
			dummycar1.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
			dummycar1.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
			dummycar1.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
			// Only this branch and car6 raise the drive car by 1 unit; a dummy at y 0.2 puts the
			// drive car at y 1.2.
			drivecar1.transform.position = new Vector3 (dummycar1.transform.position.x, dummycar1.transform.position.y + 1, dummycar1.transform.position.z);
			drivecar1.transform.rotation = dummycar1.transform.rotation;
			carBtn.SetActive (true);
		}
		if (other.tag == "car2") {
			carselected = 2;
			dummycar2.GetComponent<charterscript2> ().enabled = false;
			dummycar2.transform.GetChild (0).GetComponent<tyrerotate> ().enabled = false;
			dummycar2.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
			dummycar2.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
			dummycar2.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
			drivecar2.transform.position = dummycar2.transform.position;
			drivecar2.transform.rotation = dummycar2.transform.rotation;
			carBtn.SetActive (true);
		}
		if (other.tag == "car3") {
			carselected = 3;
			dummycar3.GetComponent<charterscript2> ().enabled = false;
			dummycar3.transform.GetChild (0).GetComponent<tyrerotate> ().enabled = false;
			dummycar3.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
			dummycar3.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
			dummycar3.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
			drivecar3.transform.position = dummycar3.transform.position;
			drivecar3.transform.rotation = dummycar3.transform.rotation;
			carBtn.SetActive (true);
		}
		if (other.tag == "car4") {
			carselected = 4;
			dummycar4.GetComponent<charterscript2> ().enabled = false;
			dummycar4.transform.GetChild (0).GetComponent<tyrerotate> ().enabled = false;
			dummycar4.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
			dummycar4.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
			dummycar4.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
			drivecar4.transform.position = dummycar4.transform.position;
			drivecar4.transform.rotation = dummycar4.transform.rotation;
			carBtn.SetActive (true);
		}
		if (other.tag == "car5") {
			carselected = 5;
			dummycar5.GetComponent<charterscript2> ().enabled = false;
			dummycar5.transform.GetChild (0).GetComponent<tyrerotate> ().enabled = false;
			dummycar5.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
			dummycar5.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
			dummycar5.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
			drivecar5.transform.position = dummycar5.transform.position;
			drivecar5.transform.rotation = dummycar5.transform.rotation;
			carBtn.SetActive (true);
		}
		if (other.tag == "car6") {
			carselected = 6;
			dummycar6.GetComponent<charterscript2> ().enabled = false;
			dummycar6.transform.GetChild (0).GetComponent<tyrerotate> ().enabled = false;
			dummycar6.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
			dummycar6.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
			dummycar6.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
			drivecar6.transform.position = new Vector3 (dummycar6.transform.position.x, dummycar6.transform.position.y + 1, dummycar6.transform.position.z);
			drivecar6.transform.rotation = dummycar6.transform.rotation;
			carBtn.SetActive (true);
		}
		if (other.tag == "car7") {
			carselected = 7;
			dummycar7.GetComponent<charterscript2> ().enabled = false;
			dummycar7.transform.GetChild (0).GetComponent<tyrerotate> ().enabled = false;
			dummycar7.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
			dummycar7.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
			dummycar7.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
			drivecar7.transform.position = dummycar7.transform.position;
			drivecar7.transform.rotation = dummycar7.transform.rotation;
			carBtn.SetActive (true);
		}
		// Falling hides the controls, turns off the child aim line and TargetDefiner, plays death2
		// and starts lvlfailed.
		if (other.tag == "fall") {
			joy.SetActive (false);
			btnpunch.SetActive (false);
			GetComponentInChildren<LineRenderer> ().enabled = false;
			GetComponentInChildren<TargetDefiner> ().enabled = false;
			this.GetComponent<Animation> ().CrossFade ("death2");
			StartCoroutine ("lvlfailed");
		}
	
	}

	/// <summary>
	/// Leaving any of the seven car triggers hides the car button; carselected is not cleared, so
	/// pickCar still uses the last car entered.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if (other.tag == "car") {
			carBtn.SetActive (false);
		}
		if (other.tag == "car2") {
			carBtn.SetActive (false);
		}
		if (other.tag == "car3") {
			carBtn.SetActive (false);
		}
		if (other.tag == "car4") {
			carBtn.SetActive (false);
		}
		if (other.tag == "car5") {
			carBtn.SetActive (false);
		}
		if (other.tag == "car6") {
			carBtn.SetActive (false);
		}
		if (other.tag == "car7") {
			carBtn.SetActive (false);
		}
			// The restart runs for a car trigger left while no car has been picked. OnAgain needs
			// the collider's object to have charterscript2 and four children with tyrerotate.
			if(!carstatic && other.tag.StartsWith("car")){
		StartCoroutine ("OnAgain", other);
			}
	}

	/// <summary>
	/// levelComplete and levelComplete2 differ only in their delay, 4 s or 0.3 s. WaitForSeconds
	/// counts scaled time, so the wait never ends if timeScale is already 0.
	/// </summary>
	IEnumerator levelComplete() {
		yield return new WaitForSeconds (4f);
		// Time is frozen first, so the success dialog opens over a paused game.
		Time.timeScale = 0f;
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}
	IEnumerator levelComplete2() {
		yield return new WaitForSeconds (0.3f);
		Time.timeScale = 0f;
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}
	IEnumerator lvlfailed() {
		yield return new WaitForSeconds (1.5f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0f;
	}
	/// <summary>
	/// Relies on carselected having been set by OnTriggerEnter. With 0, no branch runs, and car
	/// keeps its earlier or inspector value, which then gets its radar and physics turned on.
	/// carstatic is set first, so later trigger exits no longer restart a dummy.
	/// </summary>
	void pickCar() {
		carstatic = true;
		if (carselected == 1) {
			drivecar1.SetActive (true);
			dummycar1.GetComponent<BoxCollider> ().enabled = false;
			gameUI.SetActive (true);
			gameUI2.SetActive (false);
			gameUI3.SetActive (false);
			gameUI4.SetActive (false);
			gameUI5.SetActive (false);
			gameUI6.SetActive (false);
			gameUI7.SetActive (false);
			// The dummy is hidden so that only the drivable copy remains at that spot.
			dummycar1.SetActive (false);
			car = drivecar1;
		}
		if (carselected == 2) {
			drivecar2.SetActive (true);
			dummycar2.GetComponent<BoxCollider> ().enabled = false;
			gameUI.SetActive (false);
			gameUI2.SetActive (true);
			gameUI3.SetActive (false);
			gameUI4.SetActive (false);
			gameUI5.SetActive (false);
			gameUI6.SetActive (false);
			gameUI7.SetActive (false);
			dummycar2.SetActive (false);
			car = drivecar2;
		}
		if (carselected == 3) {
			drivecar3.SetActive (true);
			dummycar3.GetComponent<BoxCollider> ().enabled = false;
			gameUI.SetActive (false);
			gameUI2.SetActive (false);
			gameUI3.SetActive (true);
			gameUI4.SetActive (false);
			gameUI5.SetActive (false);
			gameUI6.SetActive (false);
			gameUI7.SetActive (false);
			dummycar3.SetActive (false);
			car = drivecar3;
		}
		if (carselected == 4) {
			car = drivecar4;
			drivecar4.SetActive (true);
			dummycar4.GetComponent<BoxCollider> ().enabled = false;
			gameUI.SetActive (false);
			gameUI2.SetActive (false);
			gameUI3.SetActive (false);
			gameUI4.SetActive (true);
			gameUI5.SetActive (false);
			gameUI6.SetActive (false);
			gameUI7.SetActive (false);
			dummycar4.SetActive (false);
		}
		if (carselected == 5) {
			car = drivecar5;
			drivecar5.SetActive (true);
			dummycar5.GetComponent<BoxCollider> ().enabled = false;
			gameUI.SetActive (false);
			gameUI2.SetActive (false);
			gameUI3.SetActive (false);
			gameUI4.SetActive (false);
			gameUI5.SetActive (true);
			gameUI6.SetActive (false);
			gameUI7.SetActive (false);
			dummycar5.SetActive (false);
		}
		if (carselected == 6) {
			car = drivecar6;
			drivecar6.SetActive (true);
			dummycar6.GetComponent<BoxCollider> ().enabled = false;
			gameUI.SetActive (false);
			gameUI2.SetActive (false);
			gameUI3.SetActive (false);
			gameUI4.SetActive (false);
			gameUI5.SetActive (false);
			gameUI6.SetActive (true);
			gameUI7.SetActive (false);
			dummycar6.SetActive (false);
		}
		if (carselected == 7) {
			car = drivecar7;
			drivecar7.SetActive (true);
			dummycar7.GetComponent<BoxCollider> ().enabled = false;
			gameUI.SetActive (false);
			gameUI2.SetActive (false);
			gameUI3.SetActive (false);
			gameUI4.SetActive (false);
			gameUI5.SetActive (false);
			gameUI6.SetActive (false);
			gameUI7.SetActive (true);
			dummycar7.SetActive (false);
		}
		TimeController.isCar = true;
		btnpunch.SetActive (false);
		joy.SetActive (false);
		btncahracter.SetActive (true);
		// Making the Rigidbody non-kinematic hands the chosen car's movement over to physics.
		car.GetComponent<RadarSystem> ().enabled = true;
		car.GetComponent<Rigidbody> ().isKinematic = false;
		carCam.SetActive (true);
		carUICam.SetActive (true);
		// Deactivating this object also stops its running coroutines, such as a pending OnAgain.
		// carBtn is a separate object, so the next line still takes effect.
		this.gameObject.SetActive (false);
		carBtn.SetActive (false);

	}
	/// <summary>
	/// Waits 3 seconds of scaled time, then turns the car's own script and its four wheel scripts
	/// back on, undoing the pause from OnTriggerEnter.
	/// </summary>
	IEnumerator OnAgain (Collider other)
	{
		yield return new WaitForSeconds (3f);
		other.gameObject.GetComponent<charterscript2>().enabled = true;
		other.transform.GetChild (0).GetComponent<tyrerotate> ().enabled = true;
		other.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = true;
		other.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = true;
		other.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = true;
	}
}
