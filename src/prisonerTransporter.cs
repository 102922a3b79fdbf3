/*
 * When this body enters a trigger tagged "busdes", it turns on the next destination chosen by the
 * trigger's name, snaps to the trigger's position and rotation, and pauses its physics, radar and
 * UI camera. movePrisoner then sets the trigger's first child walking after 0.5 s. Five seconds
 * later it hides that child's parent and restores physics, radar and the UI camera.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class prisonerTransporter : MonoBehaviour
{
	public GameObject des2;
	public GameObject des3;
	public GameObject des4;
	public GameObject busCam;
	public GameObject uicam;
	private GameObject prisoner;
	private void Start()
	{
	}
	private void Update()
	{
	}
	private void OnTriggerEnter(Collider other)
	{
		// A busdes trigger with any other name skips the activations but still runs the rest.
		if (other.tag == "busdes")
		{
			if (other.gameObject.name == "busdes1")
			{
				des2.SetActive(true);
			}
			if (other.gameObject.name == "busdes2")
			{
				des3.SetActive(true);
			}
			if (other.gameObject.name == "busdes3")
			{
				des4.SetActive(true);
			}
			other.gameObject.GetComponent<MeshRenderer>().enabled = false;
			transform.position = other.transform.position;
			transform.rotation = other.transform.rotation;
			// movePrisoner reads this field, so it must be set before the coroutine starts.
			prisoner = other.transform.GetChild(0).gameObject;
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<RadarSystem>().enabled = false;
			uicam.SetActive(false);
			other.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine("movePrisoner");
		}
	}
	private IEnumerator movePrisoner()
	{
		yield return new WaitForSeconds(0.5f);
		prisoner.GetComponent<Animation>().CrossFade("walk");
		prisoner.GetComponent<charterscript2>().enabled = true;
		yield return new WaitForSeconds(5f);
		prisoner.transform.parent.gameObject.SetActive(false);
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<RadarSystem>().enabled = true;
		uicam.SetActive(true);
	}
}
