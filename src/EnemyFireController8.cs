/*
 * Fires one enemy's missile. When the static isBulletFired flag is set, Update spawns Missile and
 * effect2 at bulletPos and steers the missile toward the hero held by the sibling EnemyAttack8.
 * ChkFalse later returns nc's gun to idle and clears EnemyAttack8.bulletnew. A trigger contact
 * tagged Player destroys this object and takes shared player health.
 */
using UnityEngine;
using System.Collections;

public class EnemyFireController8 : MonoBehaviour {

	public Material newMaterial;
	public static bool isBulletFired ;
	public GameObject bullet;
	public GameObject Missile;
	
	public GameObject chunks;
	public GameObject effect;
	public GameObject chunks2;
	public GameObject effect2;
	public GameObject chunks3;
	public GameObject effect3;
	
	public GameObject nc;
	
	public Transform bulletPos;
	
	public static bool bulletnew;
	
	public static int enemyLifeCount = 0;
	bool check ;
	// Use this for initialization
	void Start () {
		check =false ;   
		bulletnew = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isBulletFired ) {
			bullet = (GameObject)Instantiate (Missile, bulletPos.position, bulletPos.rotation);
			chunks2 = (GameObject)Instantiate (effect2, bulletPos.transform.position, bulletPos.transform.rotation);
			
			if(bullet)
				Destroy(bullet,0.25f);
			
			StartCoroutine("ChkFalse");
			// The flag is shared by all instances, so clearing it here lets only the first
			// instance to update after it is set fire.
			isBulletFired=false;
		}
		if (bullet ) {
			// Steps up to 2 units a frame toward the hero, until the 0.25 s destroy makes the
			// bullet test false.
			bullet.transform.position=Vector3.MoveTowards(bullet.transform.position,this.transform.GetComponent<EnemyAttack8>().hero.transform.position,2);
		}
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.GetComponent<Collider>().tag == "Player") {
			print ("Player is fired......!");
			// Destroy is deferred to the end of the frame, so the reaction below still runs.
			Destroy(this.gameObject);	

			// deactivate the healthbar line rendere and target definder
			col.GetComponentInChildren<LineRenderer>().enabled=false;
			col.GetComponentInChildren<TargetDefiner>().enabled=false;

			col.GetComponent<Animation>().CrossFade("react1");
			// Lowers the health TimeController shows: from 1, about 50 hits at 0.02 empty the bar.
			TimeController.playerMinHealt -=.02f;
			
			chunks = (GameObject)Instantiate (effect, transform.position, transform.rotation);
		}
	}
	
	IEnumerator ChkFalse()
	{
		yield return new WaitForSeconds (.8f);
		nc.GetComponent<Animation>().CrossFade("gunIdle");
		yield return new WaitForSeconds(2);
		// EnemyAttack8.bulletnew is cleared 2.8 s (0.8 + 2) after firing.
		EnemyAttack8.bulletnew=false;
		
	}
}
