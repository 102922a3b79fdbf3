/*
 * Fires one enemy's missile. When the static isBulletFired flag is set, Update spawns Missile and
 * effect2 at bulletPos and steers the missile toward the hero held by the sibling EnemyAttack5.
 * ChkFalse later returns nc's gun to idle and clears EnemyAttack5.bulletnew. A trigger contact
 * tagged Player destroys this object and takes shared player health.
 */
using UnityEngine;
using System.Collections;

public class EnemyFireController5 : MonoBehaviour {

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
			// The flag is static, so clearing it here means only the first instance to update
			// after it is set fires.
			isBulletFired=false;
		}
		if (bullet ) {
			// Moves at most 2 units per frame toward the hero, until the 0.25 s destroy lands and
			// the bullet test turns false.
			bullet.transform.position=Vector3.MoveTowards(bullet.transform.position,this.transform.GetComponent<EnemyAttack5>().hero.transform.position,2);
		}
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.GetComponent<Collider>().tag == "Player") {
			print ("Player is fired......!");
			// Destroy takes effect at the end of the frame, so the lines below still run.
			Destroy(this.gameObject);	

			// deactivate the healthbar line rendere and target definder
			col.GetComponentInChildren<LineRenderer>().enabled=false;
			col.GetComponentInChildren<TargetDefiner>().enabled=false;

			col.GetComponent<Animation>().CrossFade("react1");
			// At 0.02 per hit, full health of 1 empties in about 50 hits.
			TimeController.playerMinHealt -=.02f;

			chunks = (GameObject)Instantiate (effect, transform.position, transform.rotation);
		}
	}
	
	IEnumerator ChkFalse()
	{
		yield return new WaitForSeconds (.8f);
		nc.GetComponent<Animation>().CrossFade("gunIdle");
		// EnemyAttack5.bulletnew is cleared 2.8 s (0.8 + 2) after firing.
		yield return new WaitForSeconds(2);
		EnemyAttack5.bulletnew=false;
		
	}
}
