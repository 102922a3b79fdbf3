/*
 * Each frame casts a 0.8-unit ray forward from the object's position plus frontoffSets. A hit on
 * anything not tagged digger, ground or Player destroys the fighter and spawns a wreck effect that
 * inherits its velocity plus random spin. It also swaps the helicopter joystick for the blast
 * object, disables the Fighter's RadarSystem and shows the failed dialog after one second.
 */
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
		// Direction and length are both scaled to 0.8, matching the cast distance, so the debug
		// line shows exactly the tested range.
		Vector3 fwd = transform.TransformDirection(Vector3.forward * 0.8f);
		Debug.DrawRay(transform.position + frontoffSets, fwd, Color.red);
		if (Physics.Raycast(transform.position + frontoffSets, fwd, out hit, 0.8f) && hit.collider.tag != "digger" && hit.collider.tag != "ground" && hit.collider.tag != "Player")
		{
			helijoy.SetActive(false);
			heliblast.SetActive(true);
			GameObject.Find("Fighter").GetComponent<RadarSystem>().enabled = false;
			StartCoroutine("Dai_Fail");
			Dead();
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
		if (Effect && fighter)
		{
			GameObject effect2 = Instantiate(Effect, fighter.transform.position, fighter.transform.rotation) as GameObject;
			if (fighter.GetComponent<Rigidbody>() && effect2.GetComponent<Rigidbody>())
			{
				effect2.GetComponent<Rigidbody>().velocity = fighter.GetComponent<Rigidbody>().velocity;
				effect2.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100, 2000));
			}
		}
		Destroy(fighter.gameObject);
	}
}
