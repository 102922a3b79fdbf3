using UnityEngine;

public class TargetPod : MonoBehaviour {
	public GameObject des;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turned every frame so it keeps facing des as des moves.
		transform.LookAt(des.transform);
	}
}
