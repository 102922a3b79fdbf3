using UnityEngine;

public class PlayerDetector : MonoBehaviour {

	public GameObject player;
	/// <summary>
	/// Static, so every detector shares one value; each Start sets it back to 20.
	/// </summary>
	public static float distance;

	public int tag;
	// Use this for initialization

	bool disCheck;
	void Start () {	
		distance = 20.0f;
		disCheck = false;
	}
	
	// Update is called once per frame

	void Update () {
	}
}
