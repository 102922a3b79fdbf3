/*
 * Plays a fixed, timed shooting sequence among three scene objects once, from Start. A single
 * coroutine spawns copies of effect prefabs at marker transforms, switches numbered children of
 * fake1, fake2 and fake3 on and off, and cross-fades named clips on their Animation components.
 * fake1 and fake3 fire two volleys at fake2, which reacts each time. fake2 then fires back and
 * fake3 reacts, and after two more volleys fake2 plays its death clip while the other two go idle.
 */
using System.Collections;
using UnityEngine;

public class lvl13video : MonoBehaviour
{
    /// <summary>
    /// Each of these needs an Animation component holding the clips named below, because children
    /// are reached by index. fake1 and fake3 need at least 14 children, and fake2 needs at least
    /// 16.
    /// </summary>
    public GameObject fake1, fake2, fake3;
    /// <summary>
    /// Each chunks field only keeps the most recent spawned copy. Every new Instantiate overwrites
    /// the reference, and the earlier copies stay in the scene without being tracked here.
    /// </summary>
    public GameObject chunks2, effect2, bulletPos;
    public GameObject chunks22, effect22, bulletPos2;
    public GameObject chunks23, effect23, bulletPos3;

    void Start()
    {
        // The coroutine is started by its name string, so renaming Video13 without changing this
        // string leaves the sequence unstarted.
        StartCoroutine("Video13");
    }
    void Update()
    {
    }
    IEnumerator Video13()
    {
        yield return new WaitForSeconds(0.01f);
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        // Child 13 of each shooter is on for the length of a volley and is switched off again
        // after the following wait.
        fake1.transform.GetChild(13).gameObject.SetActive(true);
        fake3.transform.GetChild(13).gameObject.SetActive(true);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake3.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.3f);
        fake1.transform.GetChild(13).gameObject.SetActive(false);
        fake3.transform.GetChild(13).gameObject.SetActive(false);
        fake2.transform.GetChild(14).gameObject.SetActive(true);
        fake2.GetComponent<Animation>().CrossFade("react1");
        // Timeline so far: 0.01 + 0.3 + 0.5 puts this second volley at about 0.81 s of scaled
        // time.
        yield return new WaitForSeconds(0.5f);
        fake1.transform.GetChild(13).gameObject.SetActive(true);
        fake3.transform.GetChild(13).gameObject.SetActive(true);
        fake2.transform.GetChild(14).gameObject.SetActive(false);
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake3.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.5f);
        fake1.transform.GetChild(13).gameObject.SetActive(false);
        fake3.transform.GetChild(13).gameObject.SetActive(false);
        fake2.transform.GetChild(14).gameObject.SetActive(true);
        fake2.GetComponent<Animation>().CrossFade("react1");
        yield return new WaitForSeconds(0.5f);
        fake1.transform.GetChild(13).gameObject.SetActive(false);
        fake3.transform.GetChild(13).gameObject.SetActive(false);
        // fake2's child 13 turns on here and stays on until the final step, while its child 14 is
        // turned off again before the next volley.
        fake2.transform.GetChild(13).gameObject.SetActive(true);
        chunks23 = Instantiate(effect23, bulletPos3.transform.position, bulletPos3.transform.rotation) as GameObject;
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.3f);
        fake3.GetComponent<Animation>().CrossFade("react1");
        yield return new WaitForSeconds(0.5f);
        fake1.transform.GetChild(13).gameObject.SetActive(true);
        fake3.transform.GetChild(13).gameObject.SetActive(true);
        fake2.transform.GetChild(14).gameObject.SetActive(false);
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake3.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.5f);
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation) as GameObject;
        fake3.GetComponent<Animation>().CrossFade("pistolshoot");
        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation) as GameObject;
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");
        yield return new WaitForSeconds(0.5f);
        fake1.transform.GetChild(13).gameObject.SetActive(false);
        fake3.transform.GetChild(13).gameObject.SetActive(false);
        fake2.transform.GetChild(13).gameObject.SetActive(false);
        fake2.transform.GetChild(14).gameObject.SetActive(false);
        fake2.transform.GetChild(15).gameObject.SetActive(true);
        // Both cross-fades are requested in the same frame, so the later one, death1, is the clip
        // left fading in.
        fake2.GetComponent<Animation>().CrossFade("react1");
        fake2.GetComponent<Animation>().CrossFade("death1");
        // The coroutine reaches this final step at about 3.61 s (0.01 + 0.3 + 0.5×3 + 0.3 + 0.5×3)
        // and then ends, and nothing here resets the objects afterward.
        fake1.GetComponent<Animation>().CrossFade("idle2");
        fake3.GetComponent<Animation>().CrossFade("idle1");
    }
}
