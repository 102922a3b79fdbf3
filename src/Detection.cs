/*
 * Snaps this object into a parking spot once. A ray cast down along its local up axis, up to 20
 * units, that hits a collider named "Parking" freezes the Rigidbody, copies parkingRef's
 * horizontal position and rotation while keeping the current height, and activates the parking
 * object.
 */
using UnityEngine;

public class Detection : MonoBehaviour {
	public GameObject parking;
	public GameObject parkingRef;
	private bool isParked;
	RaycastHit hit;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 up = transform.TransformDirection(Vector3.up);
		
		if (Physics.Raycast(transform.position,   -up, out hit,20.0f))
		{
			if(hit.collider.name == "Parking" && isParked == false)
			{
				GetComponent<Rigidbody>().isKinematic = true;
				transform.position = new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
				transform.rotation = parkingRef.transform.rotation;
				isParked = true;
				parking.SetActive(true);
			}
		}
	}
}
