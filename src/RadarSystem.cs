using UnityEngine;

/// <summary>
/// Shows the radar panel of the vehicle or fighter it sits on while enabled.
/// </summary>
public class RadarSystem : MonoBehaviour {

	public GameObject radar;

	void OnEnable () {
		radar.SetActive (true);
	}

	void OnDisable () {
		radar.SetActive (false);
	}
}
