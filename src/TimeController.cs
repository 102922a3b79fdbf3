/*
 * Holds the level's shared static state: player health, kill count, pause, time-over and police
 * flags. Start resets that state each scene and takes the time limit from a table indexed by build
 * index. Each frame Update refreshes the kill and health UI, starts the death sequence, checks the
 * per-scene kill target, handles the pause button via a mouse ray, and runs the countdown. The UI
 * buttons btn_Fire and btn_Fired raise and clear fireController.isBulletFired.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimeController : MonoBehaviour {

	public TextMesh timeTM;
	public Image playerHealthbar;
	public Text target;
	AudioSource audio;
	public AudioClip bulletSound;
	
	public float timeToCompleteLevel;
	public  static bool isTimeOver;
	public  static bool isGamePaused;
	public  static bool isCar;
	public  static bool canShoot;

	public static int enemyCounter=0;
	public static bool policeon;
	// COMPLETE TIME OF EACH LEVEL
	int[] timeToCompleteLevels = new int[] {
		180,  0,50000,50000,50000,50000,
	    50000,50000,50000,50000,50000,50000,
		50000,50000,50000,50000,50000,50000,
		50000,50000,50000,50000						};

	public GameObject buttonPaused;

	bool isLevelFailed;
	public Camera cam;
	RaycastHit hit;
	Ray ray;
	public GameObject fighter;
	public GameObject pistol ;
	public GameObject bloodScreen ;
	public GameObject pause ;
	public static float playerMinHealt = 1f;
	// Use this for initialization
	void Start () {
		pause.SetActive (true);
		policeon =false;
		// The table has 22 entries, so a scene index of 22 or more would throw
		// IndexOutOfRangeException.
		timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
		audio = GetComponent<AudioSource>();
		// Static values survive scene loads, so each is reset here; otherwise health and kills
		// would carry over from the previous level.
		playerMinHealt = 1f;
		enemyCounter= 0;
		isTimeOver=false;
		isGamePaused=false;
		isCar = false;
		isLevelFailed = false;
		canShoot= false;
	}
	
	// Update is called once per frame
	void Update () {
		print ("Poice a gai " + policeon);
		// On scene 14, policeon is raised on every frame the kill count is exactly 1; PoliceOn
		// consumes it.
		if (Application.loadedLevel == 14 && enemyCounter == 1) {
			policeon = true;		
		}
		target.text= enemyCounter.ToString();
		// Health runs from 1 down to 0, which maps directly onto the Image fill amount.
		playerHealthbar.fillAmount = playerMinHealt;
		
		// isLevelFailed makes the failure run once while health stays at or below 0; a thousandth
		// counts as 0, since float error leaves 1 - 5 × 0.2 just above it.
		if (playerMinHealt <= 0.001f && !isLevelFailed) {
			isLevelFailed = true ;
			if(fighter.GetComponent<enemyDetector> ())
			{
				fighter.GetComponent<enemyDetector> ().enabled=false;
			}
		
			StartCoroutine ("lvlfailed");
		}
		
		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.WP8Player) {
			
			Application.LoadLevel (0);
			
		}
		// Kill targets by scene index: 2 to 4 need 3, 5 needs 5, 6 to 8 and 10 need 6, 9 needs 7,
		// 11 and 12 need 9, 13 and 14 need 10, 15 needs 13, and 16 needs 15.
		if (Application.loadedLevel == 2 && enemyCounter >= 3) {
			StartCoroutine("levelComplete");
		}

		if (Application.loadedLevel == 3 && enemyCounter >= 3) {
			StartCoroutine("levelComplete");
		}

		if (Application.loadedLevel == 4 && enemyCounter >= 3) {
			StartCoroutine("levelComplete");
		}

		if (Application.loadedLevel == 5 && enemyCounter >= 5) {
			StartCoroutine("levelComplete");
		}

		if (Application.loadedLevel == 6 || Application.loadedLevel==7 || Application.loadedLevel==8) {
			if (enemyCounter >= 6) {
				StartCoroutine ("levelComplete");
			}
		}
		if (Application.loadedLevel == 9 && enemyCounter >= 7) {
			StartCoroutine("levelComplete");
		}		
		if (Application.loadedLevel == 10 && enemyCounter >= 6) {
			StartCoroutine("levelComplete");
		}

		if (Application.loadedLevel == 11 || Application.loadedLevel==12) {
			if(enemyCounter >= 9) {
				StartCoroutine ("levelComplete");
			}
		}

		if (Application.loadedLevel == 13 || Application.loadedLevel==14) {
			if(enemyCounter >= 10) {
				StartCoroutine ("levelComplete");
			}
		}

		if (Application.loadedLevel == 15 && enemyCounter >= 13) {
			StartCoroutine("levelComplete");
		}

		if (Application.loadedLevel == 16 && enemyCounter >= 15) {
			StartCoroutine("levelComplete");
		}

		ray = cam.ScreenPointToRay (Input.mousePosition);
		
		if (Input.GetMouseButtonDown (0)) {
			// Only a click whose ray first hits buttonPaused pauses the game. A timeScale of 0
			// also freezes scaled waits such as the one in levelComplete.
			if (Physics.Raycast (ray, out hit)) {

			
				if (hit.collider.gameObject == buttonPaused) {
					GetComponent<GameDialogs>().Dia_Paused(true);
					isGamePaused = true;
					Time.timeScale=0 ; 
				}


			}
		}
		// The countdown halts while paused and stops after the first value below 0. For example, a
		// 180 s limit ends after about 180 s of unpaused play.
		if (timeToCompleteLevel >= 0 && !isGamePaused) {
			timeToCompleteLevel -= Time.deltaTime;
		}
		// isTimeOver keeps the times-up dialog from opening on every later frame.
		if (timeToCompleteLevel < 0 && !isTimeOver) {

			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
			isTimeOver = true;
			Time.timeScale = 0;
		}
		// Shows whole seconds left over the limit, for example 179/180. The int cast truncates, so
		// 179.6 reads as 179.
		timeTM.text = ((int)timeToCompleteLevel).ToString () + "/" + 
			timeToCompleteLevels[Application.loadedLevel].ToString();
	}
	IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds (t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
	}
	/// <summary>
	/// Waits 3 s of scaled time, then freezes the game and shows the success dialog on the
	/// MainCamera-tagged object.
	/// </summary>
	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds (3);
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();

	}

	/// <summary>
	/// The death animation is given 3 s before the failure dialog opens and time freezes.
	/// </summary>
	IEnumerator lvlfailed () {
		
		fighter.tag = "done";
		fighter.GetComponent<Animation>().CrossFade("death1");
		yield return new WaitForSeconds (3);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0;
	}

	/// <summary>
	/// Ignored once health is at the 0.001 floor. Otherwise it re-enables the aim line and
	/// TargetDefiner that an enemy hit turns off, and raises the fire flag until btn_Fired clears
	/// it.
	/// </summary>
	public void btn_Fire()
	{
		if (playerMinHealt > 0.001f) {
			audio.PlayOneShot (bulletSound);

			fighter.GetComponentInChildren<LineRenderer>().enabled=true;
			fighter.GetComponentInChildren<TargetDefiner>().enabled=true;

			fighter.GetComponent<Animation> ().CrossFade("gunIdle");
			fireController.isBulletFired=true;

		}

	}
	public void btn_Fired()
	{

		fireController.isBulletFired =false;
	}
}
