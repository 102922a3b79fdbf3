/*
 * Keeps the game's shared level state and pays out the reward when the player reaches the goal.
 * Start puts a long list of static flags, counters and floats back to false or zero, because
 * static fields keep their values across scene loads and would otherwise carry a previous
 * attempt's state into the next one. When the character controller touches the collider named
 * "destination", the stored cash grows by 100 once, the cash label is refreshed, time is frozen,
 * the success dialog opens and the on-screen controls are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class CollisionDetection : MonoBehaviour
{
	public GameObject controls;
	public GameObject car;
	public GameObject fire;
	public GameObject joystickobj;
	public GameObject elephant;
	public GameObject ele;
	public GameObject enemy;
	public GameObject enemycar;
	public GameObject dragon;
	public GameObject roundbull;
	public GameObject hero;
	public GameObject axe;
	public GameObject fire1;
	public GameObject fire2;
	public GameObject fire3;
	public GameObject joysticks;
	public GameObject rod;
	public GameObject cartiltcontrolbuton;
	public GameObject cartiltcamera;
	public GameObject maincamera2;
	public GameObject moveturnjoystick;
	public GameObject character;
	public GameObject characterparent;
	public GameObject cube22;
	public GameObject punch;
	public GameObject arrow;
	public GameObject arrowtank;
	public GameObject cubetank;
	public GameObject joysticktank1;
	public GameObject joysticktank2;
	public GameObject arrowcharacter;
	public GameObject cross;
	public GameObject tankfire;
	public GameObject arrowheli;
	public GameObject canvas;
	public GameObject bikecamera;
	public GameObject playerbike;
	public GameObject arrowbike;
	public GameObject playerCube;
	public GameObject[] cashAnim;
	/// <summary>
	/// Static, so one flag is shared by every instance of this component. Once it is set, later
	/// hits on the destination in the same attempt add no more cash.
	/// </summary>
	private static bool isCashAdded= false;
	public AudioClip helicopter;
	public AudioClip hitsound ;
	public AudioClip hitsound2;
	/// <summary>
	/// Label that shows the stored cash total after the goal reward is added.
	/// </summary>
	public TextMesh tmCash;
	public TextMesh tmperson;
	public GameObject person;
	public GameObject round;
	public static int levelcounter;
	private static int cnt;
	private Vector3 dragony;
	public float speed = 2.0f;
	public GameObject bull1;
	public GameObject bull2;
	public bool countbool;
	public bool dis;
	public bool discar;
	private static bool val2 ;
	public static bool helisound;
	public bool hitanimation;
	public bool hitanimation2;
	public bool dis2;
	public bool dis3;
	public bool dis4;
	public bool dis5;
	public bool dis6;
	public bool dis7;
	public bool dis8;
	public bool dis9;
	public bool dis10;
	public bool dis11;
	public bool dis12;
	public bool enedis1;
	public bool attackchecker;
	public bool axechecker;
	public bool rodchecker;
	public bool attacktime;
	public bool daethcountcheckenemy1;
	public bool daethcountcheckenemy2;
	public bool daethcountcheckenemy3;
	public bool daethcountcheckenemy4;
	public bool daethcountcheckenemy5;
	public bool daethcountcheckenemy6;
	public bool daethcountcheckele1;
	public bool daethcountcheckele2;
	public bool daethcountcheckhipo1;
	public bool daethcountcheckhipo2;
	/// <summary>
	/// These statics are public so other components can read or set them without a reference to
	/// this instance. Any of them that Start resets goes back to false or zero whenever any
	/// instance of this component starts.
	/// </summary>
	public static bool enemycollide;
	public static bool enemycollidecar;
	public static bool enemycollide2;
	public static bool enemycollide3;
	public static bool enemycollide4;
	public static bool enemycollide5;
	public static bool enemycollide6;
	public static bool enemycollide7;
	public static bool enemycollide8;
	public static bool enemycollide9;
	public static bool enemycollide10;
	public static bool enemycollide11;
	public static bool enemycollide12;
	public static bool enecollide1;
	public static bool ele1;
	public static bool ele1car;
	public static bool ele2;
	public static bool ele3;
	public static bool ele4;
	public static bool ele5;
	public static bool ele6;
	public static bool ele7;
	public static bool hipo1;
	public static bool hipo2;
	public static bool hum1;
	public static bool hum2;
	public static bool hum3;
	public static bool ene1;
	public static bool cro1;
	public static bool rihno1;
	public static bool lvlfailedchecker;
	public static bool movetowards;
	public static bool movetowardscar;
	public static bool movetowards2;
	public static bool movetowards3;
	public static bool movetowards4;
	public static bool movetowards5;
	public static int counterarrowcar;
	public static int counterarrowtank;
	public static int counterarrowheli;
	public static int counterarrowbike;
	public static float ds2;
	public static float ds2car;
	public static float ds3;
	public static float ds4;
	public static float ds5;
	public static float ds6;
	public static float ds7;
	public static float ds8;
	public static float ds9;
	public static float ds10;
	public static float ds11;
	public static float ds12;
	public static float ds13;
	public static float eneds1;
	public static float deathcount;
	public static float deathcount2;
	public static float deathcount3;
	public static float deathcount4;
	public static float deathcount5;
	public static float deathcount6;
	public static float deathcount7;
	public static float deathcount8;
	public static float deathcount9;
	public static float deathcount10;
	public static float deathcount11;
	public static float deathcount12;
	public static float enedeathcount1;
	public static float axecounter;
	public static float rodcounter;
	public GameObject[] playerLife;
	public static int count;
	public static bool heart;
	/// <summary>
	/// Runs once when the component first becomes active, before its first Update, and only assigns
	/// values without reading other objects. If several instances exist, each one's Start resets
	/// the same shared statics again.
	/// </summary>
	void Start()
	{
		
		count = 0;
		helisound =false;
		CollisionDetection.counterarrowcar = 0;
		CollisionDetection.counterarrowtank = 0;
		CollisionDetection.counterarrowheli = 0;
		CollisionDetection.counterarrowbike = 0;
		
		CollisionDetection.rihno1 =false;
		CollisionDetection.cro1 = false;
		CollisionDetection.movetowards4 = false;
		CollisionDetection.movetowards5 = false;
		daethcountcheckele1 = false;
		daethcountcheckele2 = false;
		daethcountcheckhipo1 = false;
		daethcountcheckhipo2 = false;
		CollisionDetection.axecounter = 0 ;
		CollisionDetection.rodcounter = 0 ;
		CollisionDetection.lvlfailedchecker = false ; 
		axechecker = false;
		rodchecker = false;
		attacktime = false;
		CollisionDetection.movetowards = false;
		CollisionDetection.movetowardscar = false;
		CollisionDetection.movetowards2 = false;
		CollisionDetection.movetowards3 = false;
		CollisionDetection.heart = false;
		count =0;
		hitanimation = false ;
		attackchecker = false ;
		CollisionDetection.deathcount               = 0 ;
		
		CollisionDetection.ele1  = false ;
		CollisionDetection.deathcount2               = 0 ;
		CollisionDetection.deathcount3               = 0 ;
		CollisionDetection.deathcount4               = 0 ;
		CollisionDetection.deathcount5               = 0 ;
		CollisionDetection.deathcount6               = 0 ;
		CollisionDetection.deathcount7               = 0 ;
		CollisionDetection.deathcount8               = 0 ;
		CollisionDetection.deathcount9               = 0 ;
		CollisionDetection.deathcount10               = 0 ;
		CollisionDetection.deathcount11               = 0 ;
		CollisionDetection.deathcount12               = 0 ;
		
		CollisionDetection.enedeathcount1               = 0 ;
		CollisionDetection.enemycollide  = false ;
		CollisionDetection.enemycollidecar = false ;
		CollisionDetection.enemycollide2  = false ;
		CollisionDetection.enemycollide3  = false ;
		CollisionDetection.enemycollide4  = false ;
		CollisionDetection.enemycollide5  = false ;
		CollisionDetection.enemycollide6  = false ;
		CollisionDetection.enemycollide7  = false ;
		CollisionDetection.enemycollide8  = false ;
		CollisionDetection.enemycollide9  = false ;
		CollisionDetection.enemycollide10 = false ;
		CollisionDetection.enemycollide11 = false ;
		CollisionDetection.enemycollide12 = false ;
		CollisionDetection.enecollide1  = false ;
		CollisionDetection.ele1         = false ;
		CollisionDetection.ele1car      = false ;
		CollisionDetection.ele2         = false ;
		CollisionDetection.ele3         = false ;
		CollisionDetection.ele4         = false ;
		CollisionDetection.ele5         = false ;
		CollisionDetection.ele6         = false ;
		CollisionDetection.ele7         = false ;
		CollisionDetection.hipo1        = false ;
		CollisionDetection.hipo2        = false ;
		CollisionDetection.hum1         = false ;
		CollisionDetection.hum2         = false ;
		CollisionDetection.hum3         = false ;
		CollisionDetection.ene1         = false ;
		dis = false;
		discar = false;
		dis2 = false;
		dis3 = false;
		dis4 = false;
		dis5 = false;
		dis6 = false;
		dis7 = false;
		dis8 = false;
		dis9 = false;
		dis10 = false;
		dis11 = false;
		dis12 = false;
		enedis1 = false;
		cnt = 0;
		// Clearing isCashAdded re-arms the one-time goal reward for a new attempt.
		isCashAdded = false;
		val2 = false;
		CollisionDetection.levelcounter = 0 ;
		countbool = false;
	}
	void Update()
	{
		
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		// Component.name is the owning GameObject's name, so this matches a collider on an object
		// called rodCylinder.
		if(other.GetComponent<Collider>().name == "rodCylinder")
		{
			
		}
	}
	
	
	void OnCollisionEnter(Collision hit )
	{
		// A Unity object reference tests as false when it is unassigned or destroyed, so this
		// branch runs only while car points to a live object.
		if(car)
		{
			if(hit.collider.name=="enemy2")
			{
				
			}
		}
		
	}
	/// <summary>
	/// Unity calls this only on objects moved by a CharacterController, once for each collider
	/// touched during a Move. It can therefore fire frame after frame while the player stays
	/// against the destination, and the isCashAdded check turns those repeats into a single reward.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Matching is by exact object name rather than tag, so any collider named "destination"
		// triggers the goal.
		if (hit.collider.name == "destination") {
			Debug.Log (hit.collider.name);
			
			if (isCashAdded == false) {
				// GetInt returns 0 when "myCash" has never been saved, so a first win stores 100.
				// A stored 250 becomes 350.
				PlayerPrefs.SetInt ("myCash", (PlayerPrefs.GetInt ("myCash") + 100));
				// The value is read back from PlayerPrefs so the label shows exactly what was
				// saved.
				tmCash.text = PlayerPrefs.GetInt ("myCash").ToString ();
				
				// The flag is raised before the dialog call, so an exception further down cannot
				// let a later hit pay out again.
				isCashAdded = true;
				// With timeScale at 0, physics steps and scaled time stop, which pauses play
				// behind the dialog. It stays at 0 until other code sets it back.
				Time.timeScale = 0;
				// FindWithTag runs on every reward. If no object carries the MainCamera tag, or
				// that object lacks GameDialogs, this line throws, leaving the controls visible
				// even though cash and timeScale have already changed.
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
				// Hiding the controls stops input to the player while the success dialog is open.
				controls.SetActive (false);
				
			}			
			
		}
	}
	/// <summary>
	/// Unity calls this when this object's collider stops touching another collider. Leaving a
	/// "ground"-tagged collider only writes a message to the console.
	/// </summary>
	void OnCollisionExit(Collision col)
	{
		if(col.collider.tag=="ground")
		{
			print("helllooooo");
		}
		
		if (col.collider.name == "Cubehelisound")
		{
		}		
	}
}
