/*
 * When the character controller touches a digger-tagged object, switches from helicopter to ground
 * control. The helicopter moves to 3.3 units above the digger and TimeController.isCar turns
 * false. The ground joystick and shoot buttons replace the helicopter joystick, and the stick man
 * is placed at pos and shown. Radar is turned off, the camera gets SetTar, and the digger object
 * is hidden.
 */
using UnityEngine;

public class heliDes : MonoBehaviour {

    public GameObject btnShoot;
    public GameObject joy;
    public GameObject helijoy;
    public GameObject stickMan;
    public GameObject pos;
    public GameObject policeSound;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        

        if (hit.collider.tag == "digger")
        {
            print("its heli");
            transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y + 3.3f, hit.transform.position.z);
            TimeController.isCar = false;
            joy.SetActive(true);
            btnShoot.SetActive(true);
            helijoy.SetActive(false);
            
            stickMan.transform.position = pos.transform.position;
            stickMan.SetActive(true);
            transform.GetChild(0).GetChild(3).tag = "done";
            transform.GetChild(0).GetChild(3).GetComponent<BoxCollider>().enabled = true;
            GetComponent<RadarSystem>().enabled = false;
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
            hit.gameObject.SetActive(false);
        }
    }
}
