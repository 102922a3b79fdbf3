/*
 * Each frame casts a 50-unit ray forward from this object's position plus frontoffSets. When it
 * hits anything not tagged Bullet, the hit point goes to the static
 * destroyOnCollision.targetPoint, which every shot object moves toward at up to 7 units per frame.
 */
using UnityEngine;

public class TargetDefiner : MonoBehaviour {
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray ;
	public GameObject Effect ;
	public GameObject fighter ;
	public Vector3 frontoffSets ;
	public Vector3 leftoffSets ;
	public Vector3 riteoffSets ;
	public Vector3 backoffSets ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The forward vector is scaled by 50 so the red debug line is as long as the cast.
		Vector3 fwd = transform.TransformDirection(Vector3.forward*50);
		Debug.DrawRay(transform.position+frontoffSets , fwd, Color.red); 
		if(Physics.Raycast(transform.position+frontoffSets , fwd, out hit, 50))
		{
			print(hit.collider.name);
			if(hit.collider.tag != "Bullet")
			{
				destroyOnCollision.targetPoint =hit.point;
			}
		}



	}
}
