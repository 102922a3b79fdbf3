/*
 * Holds scene references and tuning values for a fire area; Start clears the check flag and resets
 * the static counter to 0, and Update does nothing.
 */
using UnityEngine;

public class firearea : MonoBehaviour
{
	public static int counter = 0;

	public Camera cam;

	private RaycastHit hit;

	private Ray ray;

	public GameObject fire;

	public GameObject clone;

	public GameObject dragonMouthPosition;

	public float firerate = 1f;

	public float speed = 5f;

	public float speed2 = 50f;

	private float nextfire;

	private bool check;

	public GameObject cube3;

	public GameObject cube2;

	public GameObject cube1;

	public GameObject groundBase;

	public GameObject touch;

	public TextMesh count;

	private float step;

	private void Start()
	{
		check = false;
		counter = 0;
	}

	private void Update()
	{
	}
}
