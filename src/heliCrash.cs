/*
 * When the character controller hits an object tagged crash while scene index 4 is loaded, hides
 * the fighter and, one second later, pauses time and shows the failed dialog.
 */
using System.Collections;
using UnityEngine;

public class heliCrash : MonoBehaviour
{
	public GameObject fighter;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.collider.tag == "crash" && Application.loadedLevel == 4)
		{
			fighter.SetActive(false);
			StartCoroutine("Dai_Fail");
		}
	}

	private IEnumerator Dai_Fail()
	{
		yield return new WaitForSeconds(1f);
		Time.timeScale = 0f;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	}
}
