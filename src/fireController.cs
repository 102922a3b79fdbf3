using System;
using System.Collections;
using UnityEngine;

public class fireController : MonoBehaviour
{
	/// <summary>
	/// Static hit count of the enemy in obj, the one last hit; a hit on another enemy starts it again.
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

	public static GameObject obj;

	public Transform bulletPos;

	public AudioClip shotSound;

	public static bool isReacting;

	private void Start()
	{
		fireController.isReacting = false;
	}

	private void Update()
	{
		// Another script sets this flag to request one shot; it is cleared after spawning so only
		// one missile is fired per request.
		if (fireController.isBulletFired)
		{
			this.chunks2 = (UnityEngine.Object.Instantiate(this.effect2, base.transform.position, base.transform.rotation) as GameObject);
			base.GetComponent<AudioSource>().PlayOneShot(this.shotSound);
			this.bullet = (UnityEngine.Object.Instantiate(this.Missile, this.bulletPos.position, this.bulletPos.rotation) as GameObject);
			fireController.isBulletFired = false;
		}
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "Enemy")
		{
			MonoBehaviour.print("Enemy is fired......!");
			this.chunks = (UnityEngine.Object.Instantiate(this.effect, base.transform.position, base.transform.rotation) as GameObject);
			if (fireController.obj != col.gameObject)
			{
				fireController.enemyLifeCount = 0;
			}
			fireController.enemyLifeCount++;
			// First hit recolors the first grandchild; if that check fails the count jumps to 2 so
			// the same hit falls through to the next stage.
			if (fireController.enemyLifeCount == 1)
			{
				if (col.transform.GetChild(0).transform.GetChild(0).gameObject)
				{
					fireController.obj = col.gameObject;
					col.gameObject.GetComponent<Animation>().CrossFade("react1");
					fireController.isReacting = true;
					col.transform.GetChild(0).transform.GetChild(0).GetComponent<MeshRenderer>().material = this.newMaterial;
				}
				else
				{
					fireController.enemyLifeCount = 2;
				}
			}
			// Deliberately not else-if, so a skipped stage cascades within one collision.
			if (fireController.enemyLifeCount == 2)
			{
				if (col.transform.GetChild(0).transform.GetChild(1).gameObject)
				{
					fireController.obj = col.gameObject;
					col.gameObject.GetComponent<Animation>().CrossFade("react1");
					fireController.isReacting = true;
					col.transform.GetChild(0).transform.GetChild(1).GetComponent<MeshRenderer>().material = this.newMaterial;
				}
				else
				{
					fireController.enemyLifeCount = 3;
				}
			}
			// Third hit resets the shared count to 0 and retags the enemy "done" so later hits no
			// longer match "Enemy".
			if (fireController.enemyLifeCount == 3)
			{
				fireController.enemyLifeCount = 0;
				col.gameObject.tag = "done";
				TimeController.enemyCounter++;
				col.transform.GetChild(0).gameObject.SetActive(false);
				col.gameObject.GetComponent<charterscript2>().enabled = false;
				col.gameObject.GetComponent<Animation>().CrossFade("death1");
				Animation component = col.gameObject.GetComponent<Animation>();
				// Destroy is delayed by the death clip length so the animation finishes first.
				UnityEngine.Object.Destroy(col.gameObject, component["death1"].clip.length);
			}
		}
		else if (col.collider.tag == "walker")
		{
			// Hitting a walker disables its movement script, plays death and retags it "done" so
			// it is not hit twice.
			Citizen.isCitizenAlive = true;
			col.gameObject.GetComponent<CharterScript>().enabled = false;
			col.gameObject.GetComponent<Animation>().CrossFade("death");
			col.gameObject.tag = "done";
		}
		else
		{
			this.chunks = (UnityEngine.Object.Instantiate(this.effect, base.transform.position, base.transform.rotation) as GameObject);
		}
	}

	/// <summary>
	/// Resumes walking 0.7 s after a hit only if the enemy's movement script is still enabled, i.e.
	/// it has not died.
	/// </summary>
	private IEnumerator walkAgain()
	{
		yield return new WaitForSeconds(0.7f);
		if (fireController.obj.GetComponent<charterscript2>().enabled)
		{
			fireController.obj.GetComponent<Animation>().CrossFade("walk2");
		}
	}
}
