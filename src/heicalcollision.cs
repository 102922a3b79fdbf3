/*
 * Fails the level when the vehicle collides with anything not tagged ground, destination or
 * parkref. The isCollided flag lets only one failure start per contact, and OnCollisionExit clears
 * it for any non-ground exit. levelFailed sends hit to the camera, freezes the rigidbody and
 * disables this script. It then waits ten seconds, shows the failed dialog, pauses time and plays
 * the fail sound.
 */
using UnityEngine;
using System.Collections;

public class heicalcollision : MonoBehaviour
{

    RaycastHit hit;
    public GameObject parking,parking3,destinationPoint;
    public GameObject parkingRef,parkingRef2,parkingRef4;
    Camera cam;
    public GameObject[] playerLife;
    int life = 150;
    public static bool pizzaboy=false;
    public AudioClip completeSound,crash;
    public GameObject arrow1, arrow2, arrow3, arrow4, parking22, parking33, parking44;
    public GameObject wall2;
    public GameObject liefs;
    bool p2, p3, p4,p;
    public GameObject gamecontrol;
    public GameObject vanObj;
    public int lifeCount;
    bool isCollided;
    public AudioClip failSound;
    // Use this for initialization
    void Start()
    {
        p = false;
        pizzaboy = false;
        // FindWithTag only finds active objects, so an active object tagged pause has to exist
        // when this runs.
        GameObject.FindWithTag("pause").SetActive(true);
        cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
    }
    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<Collider>().tag == "gfdgfd")
        {
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.collider.tag != "ground" && col.collider.tag != "destination" && col.collider.tag != "parkref" && !isCollided)
        {
           
            Debug.Log("Bus Takra with Cone " + life);
            StartCoroutine("levelFailed");
            isCollided = true;
        }
            if (col.collider.name == "cone")
            {
                Debug.Log("Bus Takra with Cone");
            }
    }
    IEnumerator levelFailed()
    {
        yield return new WaitForSeconds(0.02f);
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("hit");
               GetComponent<Rigidbody>().isKinematic = true;
               // Disabling the script does not stop this coroutine, which keeps running on its
               // MonoBehaviour.
               enabled = false;
               // WaitForSeconds runs on scaled time, so the ten seconds pass before timeScale is
               // set to 0.
               yield return new WaitForSeconds(10f);
               GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
               Time.timeScale = 0;
               Debug.Log("Bhai g dobara start karo");
               GetComponent<AudioSource>().clip = failSound;
               GetComponent<AudioSource>().PlayOneShot(failSound);
    }
    void OnCollisionExit(Collision col)
    {
        if (col.collider.tag != "ground")
        {
            isCollided = false;
        }
    }
}
