/*
 * Runs a three-step timed sequence once, from Start. At one-second gaps it spawns copies of
 * effect1, effect2 and effect3 at their markers, and before the second and third spawns it asks
 * the camera hierarchy to retarget. Child 0 of the first marker stays on from 1 s to about 3.2 s.
 */
using System.Collections;
using UnityEngine;

public class lvl14video : MonoBehaviour
{
    public GameObject chunks1, effect1, bulletPos1;
    public GameObject chunks2, effect2, bulletPos2;
    public GameObject chunks3, effect3, bulletPos3;
    public GameObject maincamera;
    void Start()
    {
        StartCoroutine("Video14");
    }
    void Update()
    {
    }
    IEnumerator Video14()
    {
        yield return new WaitForSeconds(1f);
        bulletPos1.transform.GetChild(0).gameObject.SetActive(true);
        chunks1 = Instantiate(effect1, bulletPos1.transform.position, bulletPos1.transform.rotation) as GameObject;
        yield return new WaitForSeconds(1f);
        // SendMessageUpwards calls SetTar3 on every component of maincamera and its ancestors that
        // defines it. With the default options, a missing receiver logs an error.
        maincamera.SendMessageUpwards("SetTar3");
        chunks2 = Instantiate(effect2, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        yield return new WaitForSeconds(1f);
        maincamera.SendMessageUpwards("SetTar4");
        chunks3 = Instantiate(effect3, bulletPos3.transform.position, bulletPos3.transform.rotation) as GameObject;
        yield return new WaitForSeconds(.2f);
        bulletPos1.transform.GetChild(0).gameObject.SetActive(false);
    }
}
