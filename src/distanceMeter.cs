/*
 * Each object carrying this script measures its straight-line distance to the player every frame
 * and stores it in one of twenty static slots shared by all instances. The slot is picked by the
 * numeric tag value on the same object's charterscript2 component, so up to twenty tracked objects
 * with tags 1 to 20 can each publish a distance for other scripts to read. Two objects with the
 * same tag write the same slot, and whichever updates last in a frame wins.
 */
using UnityEngine;

public class distanceMeter : MonoBehaviour
{
    /// <summary>
    /// Being static, these slots belong to the class and not to any one object, so every instance
    /// reads and writes the same twenty values.
    /// </summary>
    public static float distance1 ;
    public static float distance2 ;
    public static float distance3 ;
    public static float distance4 ;
    public static float distance5 ;
    public static float distance6 ;
    public static float distance7 ;
    public static float distance8 ;
    public static float distance9 ;
    public static float distance10;
    public static float distance11;
    public static float distance12;
    public static float distance13;
    public static float distance14;
    public static float distance15;
    public static float distance16;
    public static float distance17;
    public static float distance18;
    public static float distance19;
    public static float distance20;

    /// <summary>
    /// Must be assigned in the Inspector; Update reads its transform every frame and throws if it
    /// is unset.
    /// </summary>
    public GameObject player;
    /// <summary>
    /// Each instance's Start resets all twenty shared slots, not just its own, so an instance that
    /// starts later briefly sets other objects' slots back to 30 until their next Update.
    /// </summary>
    void Start()
    {
        // 30 is the value other scripts see for a slot before its object's first Update has run.
        distance1 = 30f;
        distance2 = 30f;
        distance3 = 30f;
        distance4 = 30f;
        distance5 = 30f;
        distance6 = 30f;
        distance7 = 30f;
        distance8 = 30f;
        distance9 = 30f;
        distance9 = 30f;
        distance10= 30f;
        distance11= 30f;
        distance11 = 30f;
        distance12= 30f;
        distance13= 30f;
        distance14= 30f;
        distance15= 30f;
        distance16= 30f;
        distance17= 30f;
        distance18= 30f;
        distance19= 30f;
        distance20= 30f;
    }

    // Update is called once per frame
    void Update()
    {

        // The chain stops at the first matching tag, and the component is looked up again for each
        // test. A tag outside 1 to 20 matches nothing, so no slot changes and it keeps its last
        // value.
        if (this.gameObject.GetComponent<charterscript2>().tag == 1)
        {
            // Vector3.Distance gives the Euclidean distance, so a player at (0,0,0) and this
            // object at (3,4,0) store 5.
            distance1 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 2)
        {
            distance2 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 3)
        {
            distance3 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 4)
        {
            distance4 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 5)
        {
            distance5 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 6)
        {
            distance6 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 7)
        {
            distance7 = Vector3.Distance(player.transform.position, transform.position);

        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 8)
        {
            distance8 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 9)
        {
            distance9 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 10)
        {
            distance10 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 11)
        {
            distance11 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 12)
        {
            distance12 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 13)
        {
            distance13 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 14)
        {
            distance14 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 15)
        {
            distance15 = Vector3.Distance(player.transform.position, transform.position);

        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 16)
        {
            distance16 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 17)
        {
            distance17 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 18)
        {
            distance18 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 19)
        {
            distance19 = Vector3.Distance(player.transform.position, transform.position);
        }
        else if (this.gameObject.GetComponent<charterscript2>().tag == 20)
        {
            // The last branch; with tag 20 every earlier test is checked before this slot is
            // written.
            distance20 = Vector3.Distance(player.transform.position, transform.position);
        }
    }
}
