/*
 * Ends a robot leg when this object enters one of three destination triggers, tagged robo1des,
 * robo2des or robo3des. Each tag runs the same hand-off. It silences the walking sound, hides the
 * trigger, this object, the matching joy object and the slope, and shows the matching robo1D,
 * robo2D or robo3D object. It then hands control back to the truck by enabling its cameras, life,
 * physics and radar. The three tags lead to truckDes2, truckDes3 and truckDes4 respectively.
 */
using UnityEngine;
using UnityEngine.UI;


public class roboLoading : MonoBehaviour
{
	public GameObject joy1;
	public GameObject joy2;
	public GameObject joy3;
	public GameObject robo2;
	public GameObject robo3;
	public GameObject robo1D;
	public GameObject robo2D;
	public GameObject robo3D;
	public GameObject robo2des;
	public GameObject robo3des;
	public GameObject truckCam;
	public GameObject truck;
	public GameObject truckUICam;
	public GameObject truckDes2;
	public GameObject truckDes3;
	public GameObject truckDes4;
	public GameObject slope;
	public GameObject life;
	public GameObject robotWalk;
	private void Start()
	{
	}
	private void Update()
	{
	}
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "robo1des")
		{
			robotWalk.GetComponent<AudioSource>().enabled = false;
			other.gameObject.SetActive(false);
			// Deactivating this object stops later trigger callbacks, but the rest of this call
			// still runs.
			gameObject.SetActive(false);
			robo1D.SetActive(true);
			joy1.SetActive(false);
			slope.SetActive(false);
			truckUICam.SetActive(true);
			truckCam.SetActive(true);
			truckDes2.SetActive(true);
			life.SetActive(true);
			// Turning kinematic off returns the truck to physics-driven movement.
			truck.GetComponent<Rigidbody>().isKinematic = false;
			truck.GetComponent<RadarSystem>().enabled = true;
		}
		if (other.tag == "robo2des")
		{
			robotWalk.GetComponent<AudioSource>().enabled = false;
			other.gameObject.SetActive(false);
			gameObject.SetActive(false);
			robo2D.SetActive(true);
			joy2.SetActive(false);
			slope.SetActive(false);
			truckUICam.SetActive(true);
			life.SetActive(true);
			truckCam.SetActive(true);
			truckDes3.SetActive(true);
			truck.GetComponent<Rigidbody>().isKinematic = false;
			truck.GetComponent<RadarSystem>().enabled = true;
		}
		if (other.tag == "robo3des")
		{
			robotWalk.GetComponent<AudioSource>().enabled = false;
			other.gameObject.SetActive(false);
			gameObject.SetActive(false);
			robo3D.SetActive(true);
			joy3.SetActive(false);
			slope.SetActive(false);
			life.SetActive(true);
			truckUICam.SetActive(true);
			truckCam.SetActive(true);
			truckDes4.SetActive(true);
			truck.GetComponent<Rigidbody>().isKinematic = false;
			truck.GetComponent<RadarSystem>().enabled = true;
		}
	}
}
