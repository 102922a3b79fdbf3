/*
 * Handles the player car's contacts and trigger entries. Collisions with anything other than
 * ground or Enemy colliders remove one life icon. Losing the last icon, hitting a walker or
 * hitting a prisoner starts the levelFailed sequence. Triggers tagged truckDes1 to truckDes3 swap
 * the car for one of three robots, hiding the car camera and UI and pointing main-camera
 * components at that robot. truckDes4 ends the level in success. A static isCivilienDead flag,
 * polled in Update, lets other code fail the level through lvlfailed2.
 */
using UnityEngine;
using System.Collections;

public class VehicleCollisionDetecter4 : MonoBehaviour {


	/// <summary>
	/// Static, so it is shared by every instance of this class; Start sets it to 15.
	/// </summary>
	public static float distance=0;
	/// <summary>
	/// Life icons are indexed from 0. A counted hit hides playerLife[lifeCount-1], so the array
	/// needs at least lifeCount entries.
	/// </summary>
	public GameObject[] playerLife;

	/// <summary>
	/// Static flag that other code can raise; Update on an active instance clears it and starts
	/// lvlfailed2.
	/// </summary>
	public static bool isCivilienDead;

	/// <summary>
	/// Remaining lives, never taken below 1: the hit that finds it at 1 starts levelFailed instead
	/// of decrementing.
	/// </summary>
	public int lifeCount;

	/// <summary>
	/// Becomes true after the last life is lost and blocks further life loss until OnCollisionExit
	/// clears it.
	/// </summary>
	bool isCollided=false;
	// Set by the first levelFailed, so a second failure (a walker hit on the last life) adds nothing.
	bool isLevelFailed=false;
	
	/// <summary>
	/// Counts down once per counted hit, separately from lifeCount.
	/// </summary>
	private int life=150;

    int tag;

    public TextMesh levelFailComment;

	public GameObject carcamera;
	public GameObject caruicam;
	public GameObject btnCharacter;
	public GameObject gameUI;

	public GameObject lifee;

	public GameObject[] traficCars=new GameObject[0];

	public GameObject joy1;
	public GameObject joy2;
	public GameObject joy3;

	public GameObject robo1;
	public GameObject robo2;
	public GameObject robo3;

	public GameObject robo1des;
	public GameObject robo2des;
	public GameObject robo3des;

	/// <summary>
	/// Shown along with each robot when a truckDes1 to truckDes3 trigger fires.
	/// </summary>
	public GameObject slope;

	// Use this for initialization
	void Start () {
	
		// Static state outlives the instance, so it is reset here; a flag left set before this
		// Start would otherwise fail the level at once.
		isCivilienDead=false;
		distance=15f;
	}
	
	// Update is called once per frame
	void Update () {

		print("Citizen Alive = " + isCivilienDead);

		if(isCivilienDead) {
			// Cleared before starting lvlfailed2, so one raised flag starts the coroutine once
			// rather than every frame.
			isCivilienDead=false;
			levelFailComment.text="You Kill The Citizen!";
			StartCoroutine("lvlfailed2");
		}
	}

    void OnCollisionExit(Collision col)
    {
        // Leaving any non-ground collider re-arms life loss after the final hit has set
        // isCollided.
        if (col.collider.tag != "ground")
        {
            print(col.collider.name);   
            isCollided = false;
        }
    }

	void OnCollisionEnter (Collision col) {

        // Ground and Enemy contacts cost nothing. Every other tag, including trafic, walker and
        // prisoner, costs a life here before the tag checks below run.
        if (col.collider.tag != "ground" && col.collider.tag!="Enemy"&&!isCollided)
        {
            print(col.collider.name);
            Handheld.Vibrate();

            life--;

            // With lifeCount 3, three hits hide playerLife[2], then [1], then [0]. The third hit
            // leaves lifeCount at 1 and starts levelFailed.
            playerLife[lifeCount-1].SetActive(false);

            if (lifeCount > 1)
            {
                lifeCount--;   
            }
            else
            {
                StartCoroutine("levelFailed");   
                isCollided = true;
            }
            
            
        }
        // These tag branches run even while isCollided blocks the life loss above.
        if (col.collider.tag == "trafic")
        {
            print(col.collider.name);
            // Stops that traffic car's charterscript2; addCharterScripttoTraficCar turns it back
            // on after 5 s.
            col.transform.GetComponentInParent<charterscript2>().enabled = false;
            print("trafic car collided"+tag);
            StartCoroutine("addCharterScripttoTraficCar", col);
        }
	
        else if (col.collider.tag == "walker")
        {
            print(col.collider.name);
            // A walker hit fails the level outright, however many lives remain.
            col.transform.GetComponentInParent<CharterScript>().enabled = false;
            col.transform.GetComponentInParent<Animation>().CrossFade("death");
            levelFailComment.text = "You Kill The Citizen!";
            StartCoroutine("levelFailed");
            print("pedestrian collided");
        }
        else if (col.collider.tag == "prisoner")
        {
            print(col.collider.name);
            col.transform.GetComponentInParent<charterscript2>().enabled = false;
            col.transform.GetComponentInParent<Animation>().CrossFade("death");
            StartCoroutine("levelFailed");
        }
    }

	void OnTriggerEnter(Collider other) {

		// Each truckDes trigger hides itself so it fires once. It then freezes the car's Rigidbody
		// and stops its RadarSystem before the matching robot, its des object, its joystick and
		// the slope are shown.
		if (other.tag=="truckDes1") {
			
			print (other.name);
			other.gameObject.SetActive(false);
			// Only GameDialogs is pointed at robo1. The truckDes2 and truckDes3 branches also
			// retarget TimeController and JoystickEvent.
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().fighter=robo1;
			GetComponent<Rigidbody>().isKinematic=true;
			GetComponent<RadarSystem>().enabled=false;
			lifee.SetActive(false);
			caruicam.SetActive(false);
			carcamera.SetActive(false);
			robo1.SetActive(true);
			robo1des.SetActive(true);
			joy1.SetActive(true);
			slope.SetActive(true);
		}
		if (other.tag=="truckDes2") {
			
			print (other.name);
			other.gameObject.SetActive(false);
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().fighter=robo2;
			GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().fighter=robo2;
			GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().robo=robo2;
			GetComponent<Rigidbody>().isKinematic=true;
			GetComponent<RadarSystem>().enabled=false;
			lifee.SetActive(false);
			caruicam.SetActive(false);
			carcamera.SetActive(false);
			robo2.SetActive(true);
			robo2des.SetActive(true);
			joy2.SetActive(true);
			slope.SetActive(true);
			// SendMessageUpwards calls SetTar on the main camera object and its parents; truckDes3
			// sends SetTar2 instead.
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		}
		if (other.tag=="truckDes3") {
			
			print (other.name);
			other.gameObject.SetActive(false);
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().fighter=robo3;
			GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().fighter=robo3;
			GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().robo=robo3;
			GetComponent<Rigidbody>().isKinematic=true;
			GetComponent<RadarSystem>().enabled=false;
			lifee.SetActive(false);
			caruicam.SetActive(false);
			carcamera.SetActive(false);
			robo3.SetActive(true);
			robo3des.SetActive(true);
			joy3.SetActive(true);
			slope.SetActive(true);
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
		}
		// The final trigger ends driving: physics and radar stop, the whole game UI hides, and
		// levelComplete shows the success dialog.
		if (other.tag=="truckDes4") {
			other.gameObject.SetActive(false);
			GetComponent<Rigidbody>().isKinematic=true;
			GetComponent<RadarSystem>().enabled=false;
			gameUI.SetActive(false);
			caruicam.SetActive(false);
			StartCoroutine("levelComplete");
		}
	}

	IEnumerator levelFailed()
	{
		if (isLevelFailed) yield break;
		isLevelFailed = true;
		yield return new WaitForSeconds(0.02f);
		// Find only returns active objects, so a second run would throw here: isLevelFailed
		// ends it above.
		GameObject.Find("pause").SetActive(false);

		carcamera.SetActive(false);
		btnCharacter.SetActive(false);
		gameUI.SetActive(false);
        // Passes the car's first child transform, with the hit message, to the main camera and its
        // parents.
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("hit", gameObject.transform.GetChild(0));
		GetComponent<Rigidbody>().isKinematic=true;
		GetComponent<RadarSystem>().enabled=false;
		caruicam.SetActive(false);
		// WaitForSeconds runs on scaled time, so timeScale is set to 0 only after this wait. A
		// zero scale set earlier would stall the coroutine before the dialog.
		yield return new WaitForSeconds(10f);
        
        Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
        Debug.Log("Bhai g dobara start karo");
    }

	IEnumerator lvlfailed2()
	{
		// Shows the failure dialog 2 s after a raised isCivilienDead flag, then freezes game time.
		yield return new WaitForSeconds(2f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0;
	}

	IEnumerator levelComplete()
	{
		// Runs before the 1 s wait, so the pause object is already gone during the delay.
		GameObject.Find("pause").SetActive(false);
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}

    IEnumerator  addCharterScripttoTraficCar(Collision col)
    {
        // Keeps the Collision for 5 s, then re-enables charterscript2 on the same car. Each new
        // hit on that car starts its own timer, so the earliest timer re-enables the script first.
        yield return new WaitForSeconds(5);
        col.transform.GetComponentInParent<charterscript2>().enabled = true;
    }
	
}
