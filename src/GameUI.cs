using UnityEngine;

public class GameUI : MonoBehaviour {

	/// <summary>
	/// Raised by enemyDetector when the level fails.
	/// </summary>
	public static int soundoff;
}
