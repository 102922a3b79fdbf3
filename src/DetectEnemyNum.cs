/*
 * Each frame, casts a ray forward from this object. When it hits a collider tagged "Enemy", it
 * stores that object as the shared target, copies its PlayerDetector tag value into enemyTag and
 * disables its charterscript2. The first hit after Start also sets enemyDetector.canPunch and
 * blends the enemy into its "idle2" animation. Because anicontroller is static, that step then
 * stays blocked for every instance until some Start sets it to true again.
 */
using UnityEngine;



public class DetectEnemyNum : MonoBehaviour
{
	RaycastHit hit;
	
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	
	Ray ray;
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;
	public static int enemyTag;
	public static int enemyTag2;
	public static GameObject target;
	public static bool anicontroller = true;

	public static bool enemyDetected;
	public static bool isCarDestroyed;
	public static bool isCar;
	public static int carCounter;
	
	float rayLength;
	// Use this for initialization
	void Start ()
	{
		// Robots look 5 units ahead and everything else 2; Update passes rayLength to Raycast as
		// the maximum hit distance.
		if(this.transform.GetComponentInParent<enemyDetector>().isRobot)
		{
			rayLength = 5f;
			
		}
		else
		{
			rayLength = 2f;
		}
		enemyTag = 1;
		enemyTag2 = 1;
		anicontroller = true;
		carCounter = 0;
		isCarDestroyed = false;
		isCar = false;

	}
	
	// Update is called once per frame
	void Update ()
	{


		// does the ray intersect any objects
		
		Vector3 fwd = transform.TransformDirection(Vector3.forward * rayLength);
		Debug.DrawRay(transform.position + frontoffSets, fwd, Color.red);
		
		if (Physics.Raycast(transform.position + frontoffSets, fwd, out hit,rayLength))
		{
			if(hit.collider.tag == "Enemy")


			{
				target = hit.collider.gameObject;

				enemyTag = hit.collider.gameObject.GetComponent<PlayerDetector>().tag;
				hit.collider.gameObject.GetComponent<charterscript2>().enabled = false;
				if(anicontroller)
				{
					enemyDetector.canPunch = true;
					hit.collider.gameObject.GetComponent<Animation>().CrossFade("idle2");
					anicontroller = false;
					
				}
				
			}
			
			
		}
		
		
		
	}
}
