using UnityEngine;

/// <summary>
/// Moves its object upward every frame; it never destroys itself.
/// </summary>
public class DelItSelf : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Step is per frame, not per second: at 60 fps it rises 6 units a second, at 30 fps only
		// 3.
		transform.localPosition = new Vector3 (transform.localPosition.x,transform.localPosition.y+0.1f,transform.localPosition.z); 

	}
}
