using System;
using System.Collections;
using UnityEngine;

public class frontRaycast : MonoBehaviour
{
	private RaycastHit hit;

	private RaycastHit lefthit;

	private RaycastHit ritehit;

	private RaycastHit backhit;

	private Ray ray;

	public GameObject Effect;

	public GameObject fighter;

	public GameObject helijoy;

	public GameObject heliblast;

	public Vector3 frontoffSets;

	public Vector3 leftoffSets;

	public Vector3 riteoffSets;

	public Vector3 backoffSets;

	private void Start()
	{
	}

	private void Update()
	{
		// Front probe is only 0.8 units long; anything hit other than digger, ground or Player
		// counts as a crash.
		Vector3 vector = base.transform.TransformDirection(Vector3.forward * 0.8f);
		Debug.DrawRay(base.transform.position + new Vector3(this.frontoffSets.x, this.frontoffSets.y, this.frontoffSets.z), vector, Color.red);
		if (Physics.Raycast(base.transform.position + new Vector3(this.frontoffSets.x, this.frontoffSets.y, this.frontoffSets.z), vector, out this.hit, 0.8f) && this.hit.collider.tag != "digger" && this.hit.collider.tag != "ground" && this.hit.collider.tag != "Player")
		{
			this.helijoy.SetActive(false);
			this.heliblast.SetActive(true);
			// Looks up the object named exactly "Fighter"; if it is renamed, Find returns null and
			// this line throws.
			GameObject.Find("Fighter").GetComponent<RadarSystem>().enabled = false;
			// The coroutine runs on this object, so it keeps running after the fighter is
			// destroyed only if this object is not the fighter or its child.
			base.StartCoroutine("Dai_Fail");
			this.Dead();
		}
	}

	private IEnumerator Dai_Fail()
	{
		yield return new WaitForSeconds(1f);
		Time.timeScale = 0f;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	}

	private void Dead()
	{
		if (this.Effect && this.fighter)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.Effect, this.fighter.transform.position, this.fighter.transform.rotation) as GameObject;
			if (this.fighter.GetComponent<Rigidbody>() && gameObject.GetComponent<Rigidbody>())
			{
				gameObject.GetComponent<Rigidbody>().velocity = this.fighter.GetComponent<Rigidbody>().velocity;
				// Debris inherits the fighter's velocity plus a random spin scaled by 100 to 2000.
				gameObject.GetComponent<Rigidbody>().AddTorque(UnityEngine.Random.rotation.eulerAngles * UnityEngine.Random.Range(100, 2000));
			}
		}
		UnityEngine.Object.Destroy(this.fighter.gameObject);
	}
}
