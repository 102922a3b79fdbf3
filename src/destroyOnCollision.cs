using UnityEngine;

public class destroyOnCollision : MonoBehaviour {
	public static Vector3 targetPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// targetPoint is static, so every instance chases the same point, at up to 7 units per
		// frame.
		transform.position =Vector3.MoveTowards(transform.position,targetPoint,7);
	}
	void OnCollisionEnter(Collision col)
	{
		Destroy(this.gameObject);
	}
}
