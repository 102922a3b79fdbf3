/*
 * Has this enemy fire at the hero from 20 units or closer and walk its patrol otherwise. Update
 * first refreshes the distance. On the first approach it disables charterscript2, plays the shot
 * sound, sets the pistol's shooting pose, cross-fades to pistolshoot and raises
 * EnemyFireController9.isBulletFired. Out of range it lowers the flag and, once, puts back the
 * patrol, the pistol's walking pose and walk2. walkAgain waits a second after
 * fireController.isReacting and then resumes walking.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack9 : MonoBehaviour {

	public GameObject hero;
	public GameObject gun;
	public GameObject pistol;
	public GameObject look;

	float speed = 2.0f;
	Animation anim;
	public static bool bulletnew;
	public static bool isEnemyStopped;

	//sound
	public AudioClip enemyfiresound;

	// Use this for initialization
	static float distance=0;
	void Start () {

		bulletnew = false; 
		isEnemyStopped = false;
	}

	// Update is called once per frame
	float speed2;
	void Update () {
		if (hero) {
 			distance = Vector3.Distance(hero.transform.position,transform.position);
		}
		if (fireController.isReacting) {
			StartCoroutine("walkAgain");
		}
		if (distance <= 20) {
			if(!bulletnew){
				// The flag is set before the tag is checked, so it is set for an object of any tag
				// that comes within range.
				bulletnew = true;
				if(transform.tag=="Enemy"){
					EnemyFireController9.isBulletFired = true;
				isEnemyStopped = true;
				GetComponent<AudioSource>().clip = enemyfiresound;
				GetComponent<AudioSource>().PlayOneShot (enemyfiresound);
					transform.GetComponent<charterscript2> ().enabled = false;
					pistol.transform.localPosition = new Vector3(-0.015f,-0.015f,-0.111f);
					pistol.transform.localEulerAngles = new Vector3(75.73783f,-1.504761f,109.0735f);
					transform.GetComponent<Animation>().CrossFade("pistolshoot");
					// Turns the gun to look's world yaw, with pitch and roll set to zero.
					gun.transform.eulerAngles = new Vector3(0,look.transform.eulerAngles.y,0);
				}

			}
		}
		else{
			EnemyFireController9.isBulletFired = false;
			if(isEnemyStopped){

				isEnemyStopped =false;
				transform.GetComponent<charterscript2> ().enabled = true;
				pistol.transform.localPosition = new Vector3(-0.086f,0.019f,-0.037f);
				pistol.transform.localEulerAngles = new Vector3(44.96992f,165.3597f,-111.6749f);
				transform.GetComponent<Animation>().CrossFade("walk2");
			}
		}
	}
	
	void OnDestroy(){
}
	
	IEnumerator walkAgain () {
		yield return new WaitForSeconds (1.0f);

		if (gameObject.transform.GetComponent<charterscript2> ().enabled == true) {
			transform.GetComponent<Animation> ().CrossFade ("walk2");
			fireController.isReacting = false;
		}
	}
}
