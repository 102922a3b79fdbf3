/*
 * Each frame casts four rays, 4 units long, forward, back, left and right of the player to kill
 * enemies within reach. A hit on an enemy-tagged collider adds one to the shared firearea.counter,
 * disables the enemy's BoxCollider and plays its death animation. It also stops the enemy's
 * CharterScript and hides its life markers, leaving the red one for lifereddisable. The four
 * blocks differ only in direction, offset and which RaycastHit they fill.
 */
using UnityEngine;
using System.Collections;

public class playerscript : MonoBehaviour {
	/// <summary>
	/// hit is reused: the back, left and right results are copied into it before the shared kill
	/// code reads it.
	/// </summary>
	private RaycastHit hit, lefthit, ritehit, backhit;
    private Ray ray; 
	/// <summary>
	/// Overwritten on every kill with children 0 to 4 of the enemy hit, so they only ever point at
	/// the latest one.
	/// </summary>
	public GameObject lifegreen1, lifegreen2, lifegreen3, lifered,round;
	/// <summary>
	/// Start offsets for each ray, added to the world position as they are, so they do not turn
	/// with the player.
	/// </summary>
	public Vector3 frontoffSets,leftoffSets,riteoffSets,backoffSets;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
  
        //the direction of the cast will depends on the way the player is facing
		print("counter   "+firearea.counter);

        // TransformDirection rotates local forward into world space without scaling, so the
        // direction stays 1 unit long.
        Vector3 direction = transform.TransformDirection(Vector3.forward);
		// DrawRay shows just the unit direction, 1 unit long, while the cast reaches 4 units.
		Debug.DrawRay (transform.position + frontoffSets, direction, Color.red);
		if (Physics.Raycast (transform.position+ frontoffSets, direction, out hit,4f)) {
			print("sssss"+hit.collider.name);
			if (hit.collider.tag == "enemy") {
				firearea.counter++;
				// Disabling the collider keeps later rays from hitting this enemy and counting it
				// again.
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
				hit.collider.gameObject.GetComponent<Animation>().CrossFade("death");
				// The enemy needs at least five children, read as green 0 to 2, red 3 and round 4;
				// with fewer, GetChild throws.
				lifegreen1 = hit.collider.gameObject.transform.GetChild(0).gameObject;
				lifegreen2 = hit.collider.gameObject.transform.GetChild(1).gameObject;
				lifegreen3 = hit.collider.gameObject.transform.GetChild(2).gameObject;
				lifered = hit.collider.gameObject.transform.GetChild(3).gameObject;
				round = hit.collider.gameObject.transform.GetChild(4).gameObject;
				hit.collider.gameObject.transform.GetComponent<CharterScript>().enabled = false;
				round.SetActive(false);
				lifegreen1.SetActive(false);
				lifegreen2.SetActive(false);
				lifegreen3.SetActive(false);
				StartCoroutine("lifereddisable");

			}

		}
		//the direction of the cast will depends on the way the player is facing
		Vector3 direction2 = transform.TransformDirection(Vector3.back);
		Debug.DrawRay (transform.position + backoffSets, direction2, Color.red);
		if (Physics.Raycast (transform.position+ backoffSets, direction2, out backhit,4f)) {
			print("sssss"+backhit.collider.name);
			// Copying into hit lets this block run the same kill code as the forward cast.
			hit = backhit;
			if (hit.collider.tag == "enemy") {
				firearea.counter++;
				hit.collider.gameObject.GetComponent<BoxCollider> ().enabled = false;
				hit.collider.gameObject.GetComponent<Animation> ().CrossFade ("death");
				lifegreen1 = hit.collider.gameObject.transform.GetChild (0).gameObject;
				lifegreen2 = hit.collider.gameObject.transform.GetChild (1).gameObject;
				lifegreen3 = hit.collider.gameObject.transform.GetChild (2).gameObject;
				lifered = hit.collider.gameObject.transform.GetChild (3).gameObject;
				round = hit.collider.gameObject.transform.GetChild (4).gameObject;
				hit.collider.gameObject.transform.GetComponent<CharterScript> ().enabled = false;
				round.SetActive (false);
				lifegreen1.SetActive (false);
				lifegreen2.SetActive (false);
				lifegreen3.SetActive (false);
				StartCoroutine ("lifereddisable");

			}
		}
		Vector3 left = transform.TransformDirection(Vector3.left);
		Debug.DrawRay (transform.position + leftoffSets, left, Color.red);
		if (Physics.Raycast (transform.position+ leftoffSets, left, out lefthit,4f)) {
			print("sssss"+lefthit.collider.name);
			hit = lefthit;
			if (hit.collider.tag == "enemy") {
				firearea.counter++;
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
				hit.collider.gameObject.GetComponent<Animation>().CrossFade("death");
				lifegreen1 = hit.collider.gameObject.transform.GetChild(0).gameObject;
				lifegreen2 = hit.collider.gameObject.transform.GetChild(1).gameObject;
				lifegreen3 = hit.collider.gameObject.transform.GetChild(2).gameObject;
				lifered = hit.collider.gameObject.transform.GetChild(3).gameObject;
				round = hit.collider.gameObject.transform.GetChild(4).gameObject;
				hit.collider.gameObject.transform.GetComponent<CharterScript>().enabled = false;
				round.SetActive(false);
				lifegreen1.SetActive(false);
				lifegreen2.SetActive(false);
				lifegreen3.SetActive(false);
				StartCoroutine("lifereddisable");

			}
		}
		Vector3 rite = transform.TransformDirection(Vector3.right);
		Debug.DrawRay (transform.position + riteoffSets, rite, Color.red);
		if (Physics.Raycast (transform.position+ riteoffSets, rite, out ritehit,4f)) {
			print("sssss"+ritehit.collider.name);
			hit = ritehit;
			if (hit.collider.tag == "enemy") {
				firearea.counter++;
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
				hit.collider.gameObject.GetComponent<Animation>().CrossFade("death");
				lifegreen1 = hit.collider.gameObject.transform.GetChild(0).gameObject;
				lifegreen2 = hit.collider.gameObject.transform.GetChild(1).gameObject;
				lifegreen3 = hit.collider.gameObject.transform.GetChild(2).gameObject;
				lifered = hit.collider.gameObject.transform.GetChild(3).gameObject;
				round = hit.collider.gameObject.transform.GetChild(4).gameObject;
				hit.collider.gameObject.transform.GetComponent<CharterScript>().enabled = false;
				round.SetActive(false);
				lifegreen1.SetActive(false);
				lifegreen2.SetActive(false);
				lifegreen3.SetActive(false);
				StartCoroutine("lifereddisable");

			}
		}

	}
	/// <summary>
	/// Hides the red life marker 2 seconds of scaled time after a kill, letting it show briefly
	/// before it disappears. The marker is kept before the wait, since the next kill overwrites
	/// lifered.
	/// </summary>
	IEnumerator lifereddisable() {
		GameObject red = lifered;
		yield return new WaitForSeconds (2f);
		red.SetActive (false);
	}
}
