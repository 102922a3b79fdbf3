/*
 * Each frame picks the fighter or the car as the target from TimeController.isCar, measures its
 * distance from this object, and enables the child AILook within 60 units, disabling it beyond
 * that.
 */
using UnityEngine;

public class enemyShootController : MonoBehaviour {

    /// <summary>
    /// Static, so every instance writes the same value and the last enemy updated in a frame wins.
    /// </summary>
    public static float distance;
    public GameObject player;
    public GameObject fighter;
    public GameObject car;
	void Start () {
	
	}
    // Update is called once per frame
    void Update()
    {


        if (!TimeController.isCar)
        {
            player = fighter;
        }
        else
        {
            player = car;
        }
        if (player)
        {
            distance = Vector3.Distance(player.transform.position, transform.position);
            if (distance <= 60)
            {
                gameObject.transform.GetComponentInChildren<AILook>().enabled = true;
            }
            else if (distance > 60)
            {
                gameObject.transform.GetComponentInChildren<AILook>().enabled = false;
            }
        }
    }
}
