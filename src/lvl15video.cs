/*
 * Plays a fixed gunfire sequence once, from Start, through a single coroutine. fake1 and fake2
 * each switch on one child and then fire repeated volleys every half second; each volley spawns
 * copies of effect2 and effect22 at their two markers and cross-fades pistolshoot on the shooters'
 * Animation components. After the last volley, fake3 switches on two of its children, the children
 * turned on at the start go off, and fake1 and fake2 return to idle1.
 */
using System.Collections;
using UnityEngine;

public class lvl15video : MonoBehaviour
{
    /// <summary>
    /// Children are reached by index, so fake1 needs at least 6 children, fake2 at least 14 and
    /// fake3 at least 7. fake1 and fake2 also need an Animation component with pistolshoot and
    /// idle1.
    /// </summary>
    public GameObject fake1, fake2, fake3;
    /// <summary>
    /// Only the latest spawned copy is kept in each chunks field, and earlier copies are left in
    /// the scene untracked.
    /// </summary>
    public GameObject chunks2, effect2, bulletPos;
    public GameObject chunks22, effect22, bulletPos2;

    void Start()
    {
        // The coroutine is looked up by this name string, so it must match the method name
        // exactly.
        StartCoroutine("Video15");
    }
    void Update()
    {
    }
    IEnumerator Video15()
    {
        yield return new WaitForSeconds(0.01f);
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        // fake1's child 5 and fake2's child 13 come on here and stay on until the final step.
        fake1.transform.GetChild(5).gameObject.SetActive(true);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake2.transform.GetChild(13).gameObject.SetActive(true);
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.5f);
        // Steps spawn one or two copies of each effect. Across all seven volley steps (1 + 2 + 2 +
        // 1 + 2 + 2 + 1), that totals 11 copies of effect2 and 11 of effect22.
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        // The repeated CrossFade calls within one frame all request the same clip on fake1.
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        // fake2 only gets pistolshoot in steps that include this call. The steps at about 1.51 s
        // and 3.01 s animate fake1 alone.
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.5f);
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.5f);
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        // This volley lands at about 2.01 s (0.01 + 4×0.5).
        yield return new WaitForSeconds(0.5f);
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.5f);
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.5f);
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.5f);
        // The final step is reached at about 3.51 s (0.01 + 7×0.5), after which the coroutine ends
        // with no reset of these objects.
        fake3.transform.GetChild(6).gameObject.SetActive(true);
        fake3.transform.GetChild(1).gameObject.SetActive(true);
        fake1.transform.GetChild(5).gameObject.SetActive(false);
        fake2.transform.GetChild(13).gameObject.SetActive(false);
        fake2.GetComponent<Animation>().CrossFade("idle1");
        fake1.GetComponent<Animation>().CrossFade("idle1");
    }
}
