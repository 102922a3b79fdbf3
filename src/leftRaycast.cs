/*
 * Each frame casts an 8-unit ray to the object's local left, starting from its position plus
 * frontoffSets. A hit on anything not tagged digger, ground or Player destroys the fighter with a
 * spinning wreck effect and swaps the helicopter joystick for the blast object. It also disables
 * the Fighter's RadarSystem and shows the failed dialog after one second.
 */
using UnityEngine;
using System.Collections;

public class leftRaycast : MonoBehaviour
{
    public GameObject Effect;
    public GameObject fighter,helijoy,heliblast;
    
    RaycastHit hit,lefthit,ritehit,backhit;
    Ray ray;
    public Vector3 frontoffSets,leftoffSets,riteoffSets,backoffSets;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	        // Scaled to 8, the same as the cast distance, so the drawn debug ray covers exactly
	        // the tested span.
	        Vector3 left = transform.TransformDirection(Vector3.left) * 8;
        Debug.DrawRay(transform.position + frontoffSets, left, Color.red);
        if (Physics.Raycast(transform.position + frontoffSets, left, out hit, 8))
        {
            if (hit.collider.tag != "digger" && hit.collider.tag != "ground" && hit.collider.tag != "Player")
            {
                helijoy.SetActive(false);
                heliblast.SetActive(true);
                GameObject.Find("Fighter").GetComponent<RadarSystem>().enabled = false;
                Dead();
                StartCoroutine("Dai_Fail");
            }
        }

	
	}
    IEnumerator Dai_Fail()
    {
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
    }
    /// <summary>
    /// The effect spawns only when both Effect and fighter exist; the torque is a random rotation's
    /// Euler angles times an integer from 100 to 1999.
    /// </summary>
    void Dead()
    {
        if (Effect && fighter)
        {
            GameObject effect2 = Instantiate(Effect, fighter.transform.position, fighter.transform.rotation) as GameObject;
            if (fighter.GetComponent<Rigidbody>() && effect2.GetComponent<Rigidbody>())
            {
                effect2.GetComponent<Rigidbody>().velocity = fighter.GetComponent<Rigidbody>().velocity;
                effect2.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100, 2000));
            }
        }
        Destroy(fighter.gameObject);
    }
}
