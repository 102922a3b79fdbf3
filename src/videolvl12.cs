/*
 * After 8.4 s, shows fake1's child 14, plays its "death1" animation, and disables CharterScript on
 * fake1 and charterscript2 on fake2.
 */
using System.Collections;
using UnityEngine;


public class videolvl12 : MonoBehaviour
{
	public GameObject fake1;
	public GameObject fake2;
	private void Start()
	{
		StartCoroutine("Video12");
	}
	private void Update()
	{
	}
	private IEnumerator Video12()
	{
		yield return new WaitForSeconds(8.4f);
		fake1.transform.GetChild(14).gameObject.SetActive(true);
		fake1.GetComponent<Animation>().CrossFade("death1");
		fake1.GetComponent<CharterScript>().enabled = false;
		fake2.GetComponent<charterscript2>().enabled = false;
	}
}
