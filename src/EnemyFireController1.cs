/*
 * Drives one enemy's shot. When the static isBulletFired flag is set, Update spawns effect2 and a
 * Missile copy at bulletPos, then pulls the missile toward the hero from EnemyAttack1 until it
 * expires 0.25 seconds later. A trigger hit on a Player-tagged collider logs a message, removes
 * this object, and lowers TimeController.playerMinHealt.
 */
using UnityEngine;
using System.Collections;

public class EnemyFireController1 : MonoBehaviour {
	public Material newMaterial;
	public static bool isBulletFired;
	public GameObject bullet;
	public GameObject Missile;
	public GameObject chunks;
	public	GameObject effect;
	public GameObject chunks2;
	public	GameObject effect2;
	public GameObject chunks3;
	public GameObject effect3;
	public GameObject nc;
	public Transform bulletPos;
	public static bool bulletnew;
	private bool check;

	public static int enemyLifeCount=0;


	void Start () {
		check = false;
		bulletnew = false;
	}
	

	void Update () {

		if(isBulletFired){

			chunks2 = (GameObject)Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);

			bullet = (GameObject)Instantiate (Missile, bulletPos.position, bulletPos.rotation);
			if(bullet)
			{
				Destroy (bullet, 0.25f);
			}

			StartCoroutine("ChkFalse");
		

			isBulletFired=false;

		}

		if(bullet)
		{
			bullet.transform.position = Vector3.MoveTowards(bullet.transform.position,transform.GetComponent<EnemyAttack1> ().hero.transform.position,2);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.GetComponent<Collider> ().tag == "Player") {
			
			print ("Player is fired......!");
			// Destroy takes effect at the end of the frame, so the player reactions below still
			// run.
			Destroy (gameObject);
			col.GetComponentInChildren<LineRenderer> ().enabled = false;
			col.GetComponentInChildren<TargetDefiner> ().enabled = false;
			col.GetComponent<Animation> ().CrossFade ("react1");
			TimeController.playerMinHealt -= 0.02f;
			
			chunks = (GameObject)Instantiate(effect, transform.position, transform.rotation);
		}



	}

	IEnumerator ChkFalse(){
		
		yield return new WaitForSeconds (.8f);
		nc.GetComponent<Animation> ().CrossFade ("gunIdle");
		yield return new WaitForSeconds (2f);
		// Clears EnemyAttack1's static flag 2.8 seconds after the shot, the 0.8 and 2 second waits
		// added together.
		EnemyAttack1.bulletnew = false;
	}
}
