/*
 * Reacts to the triggers the rescue vehicle enters. A doorCollider starts roboGround, which hides
 * the flying controls, sends SetTar2 to the camera and activates the ground robot matching
 * excavatorselectionscript.bus. A manCollider swaps character1 for character2 and shows the final
 * cube and destination. Entering finalCube starts Dai_Success, which pauses time after one second
 * and shows the success dialog.
 */
using System.Collections;
using UnityEngine;

public class fireRescue : MonoBehaviour
{
	public GameObject robo1;

	public GameObject robo2;

	public GameObject door1;

	public GameObject door2;

	public GameObject joystick2;

	public GameObject jetAffect;

	public GameObject jetAffect2;

	public GameObject btn_rebootfly;

	public GameObject btn_rebootground;

	public GameObject robo1fly;

	public GameObject fighter;

	public GameObject robo2fly;

	public GameObject character1;

	public GameObject character2;

	public GameObject character3;

	public GameObject finalCube;

	public GameObject arrow;

	public GameObject destination;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider collision)
	{
		if (collision.GetComponent<Collider>().tag == "doorCollider")
		{
			StartCoroutine("roboGround");
		}
		if (collision.GetComponent<Collider>().tag == "manCollider")
		{
			character1.SetActive(false);
			character2.SetActive(true);
			finalCube.SetActive(true);
			destination.SetActive(true);
			character3.GetComponent<Animation>().CrossFade("dance");
		}
		if (collision.GetComponent<Collider>().name == "finalCube")
		{
			StartCoroutine("Dai_Success");
		}
	}

	private IEnumerator roboGround()
	{
		// Even a zero wait defers the rest of the routine to a later frame.
		yield return new WaitForSeconds(0f);
		joystick2.SetActive(false);
		btn_rebootfly.SetActive(true);
		btn_rebootground.SetActive(false);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
		// Only bus values 1 and 2 are handled; any other value leaves both robots as they were.
		if (excavatorselectionscript.bus == 1)
		{
			robo1.SetActive(true);
			robo1fly.SetActive(false);
			fighter.transform.position = new Vector3(fighter.transform.position.x, fighter.transform.position.y, fighter.transform.position.z);
		}
		if (excavatorselectionscript.bus == 2)
		{
			robo2.SetActive(true);
			robo2fly.SetActive(false);
			fighter.transform.position = new Vector3(fighter.transform.position.x, fighter.transform.position.y, fighter.transform.position.z);
		}
	}

	private IEnumerator Dai_Success()
	{
		yield return new WaitForSeconds(1f);
		// The wait has to come before the pause, because WaitForSeconds uses scaled time and would
		// never finish once timeScale is 0.
		Time.timeScale = 0f;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
}
