/*
 * Handles a projectile's firing and hits. Update spawns a muzzle effect, plays the shot sound and
 * spawns a Missile whenever the static isBulletFired flag is set, then clears it so one request
 * makes one shot. On an Enemy collision, successive hits on the same enemy swap the material of
 * two child meshes in turn. On the third count the enemy is tagged done,
 * TimeController.enemyCounter rises, its movement script is disabled and it is destroyed after its
 * death animation. A walker hit sets Citizen.isCitizenDead and plays its death.
 */
using System.Collections;
using UnityEngine;

public class fireController : MonoBehaviour
{
	/// <summary>
	/// Static hit count of lastHitEnemy, the enemy last hit; a hit on another enemy starts it again.
	/// </summary>
	public static int enemyLifeCount = 0;

	public static bool isBulletFired;

	public static GameObject deadEnemy;

	public Material newMaterial;

	public GameObject bullet;

	public GameObject Missile;

	public GameObject chunks;

	public GameObject effect;

	public GameObject chunks2;

	public GameObject effect2;

	public GameObject chunks3;

	public GameObject effect3;

	public static GameObject lastHitEnemy;

	public Transform bulletPos;

	public AudioClip shotSound;

	public static bool isReacting;

	private void Start()
	{
		isReacting = false;
	}

	private void Update()
	{
		if (isBulletFired)
		{
			chunks2 = Instantiate(effect2, transform.position, transform.rotation) as GameObject;
			GetComponent<AudioSource>().PlayOneShot(shotSound);
			bullet = Instantiate(Missile, bulletPos.position, bulletPos.rotation) as GameObject;
			isBulletFired = false;
		}
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "Enemy")
		{
			print("Enemy is fired......!");
			chunks = Instantiate(effect, transform.position, transform.rotation) as GameObject;
			// Switching targets resets the count, so hits must land on one enemy in a row; for
			// example, hitting A, then B, then A leaves A at count 1.
			if (lastHitEnemy != col.gameObject)
			{
				enemyLifeCount = 0;
			}
			enemyLifeCount++;
			if (enemyLifeCount == 1)
			{
				if (col.transform.GetChild(0).transform.GetChild(0).gameObject)
				{
					lastHitEnemy = col.gameObject;
					col.gameObject.GetComponent<Animation>().CrossFade("react1");
					isReacting = true;
					col.transform.GetChild(0).transform.GetChild(0).GetComponent<MeshRenderer>().material = newMaterial;
				}
				else
				{
					// When the first mesh check fails, the count jumps to 2 so this same hit falls
					// through to the second mesh check below.
					enemyLifeCount = 2;
				}
			}
			if (enemyLifeCount == 2)
			{
				if (col.transform.GetChild(0).transform.GetChild(1).gameObject)
				{
					lastHitEnemy = col.gameObject;
					col.gameObject.GetComponent<Animation>().CrossFade("react1");
					isReacting = true;
					col.transform.GetChild(0).transform.GetChild(1).GetComponent<MeshRenderer>().material = newMaterial;
				}
				else
				{
					enemyLifeCount = 3;
				}
			}
			if (enemyLifeCount == 3)
			{
				// Resets the shared count so the next enemy starts fresh; the tag change to done
				// stops later collisions from matching Enemy.
				enemyLifeCount = 0;
				col.gameObject.tag = "done";
				TimeController.enemyCounter++;
				col.transform.GetChild(0).gameObject.SetActive(false);
				col.gameObject.GetComponent<charterscript2>().enabled = false;
				col.gameObject.GetComponent<Animation>().CrossFade("death1");
				Destroy(col.gameObject, col.gameObject.GetComponent<Animation>()["death1"].clip.length);
			}
		}
		else if (col.collider.tag == "walker")
		{
			Citizen.isCitizenDead = true;
			col.gameObject.GetComponent<CharterScript>().enabled = false;
			col.gameObject.GetComponent<Animation>().CrossFade("death");
			col.gameObject.tag = "done";
		}
		else
		{
			chunks = Instantiate(effect, transform.position, transform.rotation) as GameObject;
		}
	}

	private IEnumerator walkAgain()
	{
		yield return new WaitForSeconds(0.7f);
		if (lastHitEnemy.GetComponent<charterscript2>().enabled)
		{
			lastHitEnemy.GetComponent<Animation>().CrossFade("walk2");
		}
	}
}
