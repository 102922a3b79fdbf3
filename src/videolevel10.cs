/*
 * Plays a scripted exchange on start in which fake1 fires three times and fake2 reacts after each
 * shot. Each shot shows fake1's child 13, spawns effect2 at bulletPos and crossfades to
 * "pistolshoot". Half a second later it hides child 13, shows fake2's child 14 and plays "react1",
 * then hides child 14 again one second later. After the third shot, fake2 shows child 15 and plays
 * "death1" instead. The timeline runs 0.5+0.5+1+0.5+1+0.5 = 4 s.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class videolevel10 : MonoBehaviour
{
	public GameObject fake1;
	public GameObject fake2;
	public GameObject chunks2;
	public GameObject effect2;
	public GameObject bulletPos;
	private void Start()
	{
		StartCoroutine("video10");
	}
	private void Update()
	{
	}
	private IEnumerator video10()
	{
		yield return new WaitForSeconds(0.5f);
		fake1.transform.GetChild(13).gameObject.SetActive(true);
		// chunks2 keeps only the most recent effect instance; earlier ones are not tracked.
		chunks2 = (GameObject)Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
		fake1.GetComponent<Animation>().CrossFade("pistolshoot");
		yield return new WaitForSeconds(0.5f);
		fake2.transform.GetChild(14).gameObject.SetActive(true);
		fake1.transform.GetChild(13).gameObject.SetActive(false);
		fake2.GetComponent<Animation>().CrossFade("react1");
		yield return new WaitForSeconds(1f);
		fake2.transform.GetChild(14).gameObject.SetActive(false);
		fake1.transform.GetChild(13).gameObject.SetActive(true);
		chunks2 = (GameObject)Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
		fake1.GetComponent<Animation>().CrossFade("pistolshoot");
		yield return new WaitForSeconds(0.5f);
		fake2.transform.GetChild(14).gameObject.SetActive(true);
		fake1.transform.GetChild(13).gameObject.SetActive(false);
		fake2.GetComponent<Animation>().CrossFade("react1");
		yield return new WaitForSeconds(1f);
		fake2.transform.GetChild(14).gameObject.SetActive(false);
		fake1.transform.GetChild(13).gameObject.SetActive(true);
		chunks2 = (GameObject)Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
		fake1.GetComponent<Animation>().CrossFade("pistolshoot");
		yield return new WaitForSeconds(0.5f);
		fake2.transform.GetChild(14).gameObject.SetActive(false);
		fake2.transform.GetChild(15).gameObject.SetActive(true);
		fake1.transform.GetChild(13).gameObject.SetActive(false);
		fake2.GetComponent<Animation>().CrossFade("death1");
	}
}
