/*
 * Runs the level selection screen: it reads the saved count of unlocked levels, unlocks that many
 * buttons each frame, and loads a level scene when a button handler is called. On Android it
 * creates an exit dialog at start and maps Escape to going back two scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection1 : MonoBehaviour
{

	public bool check = false;

	
	public GameObject backBtn;
	public GameObject loading;

	public GameObject left;
	public GameObject rite;

	public GameObject secpart1;
	public GameObject secpart2;
	public GameObject lev;
	RaycastHit hit;
	public GameObject button01;

	/// <summary>
	/// Indexed from 0, and it must hold at least levelOpen entries, because Update unlocks
	/// levels[0] through levels[levelOpen-1].
	/// </summary>
	public GameObject[] levels;
	GameObject lockicon;
	public int levelOpen;

	public AudioClip bsound;

	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;

	void Awake()
	{
		Debug.Log (PlayerPrefs.GetInt("LevelOpen"));
		// GetInt returns 0 for a missing key, so a first run stores 1 and leaves the first level
		// unlocked.
		if (PlayerPrefs.GetInt("LevelOpen") == 0) {
			PlayerPrefs.SetInt("LevelOpen", 1);
		}
		// A stored 16 becomes 15, so levels[0] to levels[14] unlock; values above 16 pass through
		// unchanged.
		if (PlayerPrefs.GetInt("LevelOpen") == 16) {
			PlayerPrefs.SetInt("LevelOpen", 15);
		}
		levelOpen = PlayerPrefs.GetInt("LevelOpen");
		print("levelOPn..... = "+levelOpen);
	}
	void Start()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// Gets a static instance from a Java class and asks it to create the exit dialog; this
			// only runs on Android.
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");

		}
	}

	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Application.platform == RuntimePlatform.Android)
			{
				Application.LoadLevel (Application.loadedLevel - 2);
			}
			
		}

		// Repeated every frame; for levelOpen 3 it enables the buttons of levels[0], [1] and [2]
		// and hides the first child of each.
		for(int i = 0;i<levelOpen;++i)
		{
			levels [i].GetComponent<Button> ().enabled = true;
			lockicon = levels [i].transform.GetChild (0).gameObject;
			lockicon.SetActive (false);
		}
		
		// Casts from the main camera through the pointer every frame; check is true when any
		// collider is hit, and such clicks play bsound.
		check = Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition),out hit);
		
		
		if (check && Input.GetMouseButtonDown (0)) {
			this.GetComponent<AudioSource> ().PlayOneShot (bsound);
			if(hit.collider != null && hit.collider.gameObject!=backBtn && hit.collider.gameObject!=left && hit.collider.gameObject!=rite){
			}
			if(hit.collider.gameObject == backBtn){
			}
			
		}
		
	}
	/// <summary>
	/// Each buttonN handler shows loading, hides that button's Image and loads scene N+2, so
	/// button0 loads scene 2.
	/// </summary>
	public void button0(){
		
		loading.SetActive (true);
		levels [0].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (2);
	}
	
	public void button1(){
		
		loading.SetActive (true);
		levels [1].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (3);
	}
	public void button2(){
		
		loading.SetActive (true);
		levels [2].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (4);
	}
	public void button3(){
		
		loading.SetActive (true);
		levels [3].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (5);
	}
	
	public void button4(){
		
		loading.SetActive (true);
		levels [4].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (6);
	}
	
	public void button5(){
		
		loading.SetActive (true);
		levels [5].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (7);
	}
	public void button6(){
		
		loading.SetActive (true);
		levels [6].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (8);
	}
	public void button7(){
		
		loading.SetActive (true);
		levels [7].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (9);
	}
	public void button8(){
		
		loading.SetActive (true);
		levels [8].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (10);
	}
	
	public void button9(){
		
		loading.SetActive (true);
		levels [9].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (11);
	}
	
	public void button10(){
		
		loading.SetActive (true);
		levels [10].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (12);
	}
	
	public void button11(){
		
		loading.SetActive (true);
		levels [11].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (13);
	}
	
	public void button12(){
		
		loading.SetActive (true);
		levels [12].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (14);
	}
	public void button13(){
		
		loading.SetActive (true);
		levels [13].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (15);
	}
	public void button14(){
		
		loading.SetActive (true);
		levels [14].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (16);
	}
	/// <summary>
	/// Loads scene 18 rather than 17, unlike the N+2 pattern of the other handlers.
	/// </summary>
	public void button15(){
		
		loading.SetActive (true);
		levels [15].GetComponent<Image> ().enabled = false;
		Application.LoadLevel (18);
	}
	
	/// <summary>
	/// Goes back one scene by build index, whereas Escape on Android goes back two.
	/// </summary>
	public void backbuttton(){
		
		Application.LoadLevel(Application.loadedLevel - 1);
	}
	
}
