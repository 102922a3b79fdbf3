/*
 * Runs a two-entry vehicle selection screen, where exnumber picks entry 1 or 2. Every frame the
 * code shows that entry's objects, stores the choice in the static bus, and sets the static sel
 * flag that allows loading the next scene. Entry 2 is unlocked only while the saved myCash
 * preference is at least 200; otherwise the locked text and price show. Clicks are raycast from
 * the main camera at the mouse position: left and right step exnumber between 1 and 2, and an
 * object named select loads the next level. Android back loads the previous level.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {


    /// <summary>
    /// Read by fireRescue to choose which robot to activate; Start resets it to 1.
    /// </summary>
    public static int bus=1;
    Ray ray;
    RaycastHit hit;
    int exnumber;
    public GameObject textLocked;
    public GameObject prizeObj;

    public GameObject red,yellow;
    public GameObject left, right;
    public GameObject three, four;

    public static bool sel;
    public TextMesh prices;
    public TextMesh totalSCore;
    bool isChanged;
    // Use this for initialization
    void Start()
    {

        bus = 1;
        sel = false;
        exnumber = 1;
        // Shows the saved cash once; it is not refreshed afterwards.
        totalSCore.text = "" + PlayerPrefs.GetInt("myCash").ToString() + "";
        
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            Application.LoadLevel(Application.loadedLevel-1);
        }
        if (exnumber == 1)
        {
            textLocked.SetActive(false);
            sel = true;
            prizeObj.SetActive(false);
        }
        else if (exnumber == 2)
        {
            if (PlayerPrefs.GetInt("myCash") >= 200)
            {
                textLocked.SetActive(false);
                sel = true;
                prizeObj.SetActive(false);
            }
            else
            {
                textLocked.SetActive(true);
                prices.text ="200";
                prizeObj.SetActive(true);
                sel = false;
            }
        }

        // Writes choice as 1 every frame whatever exnumber is.
        PlayerPrefs.SetInt("choice",1);
        Debug.Log("update");
        if(exnumber == 1)
        {
            yellow.SetActive(true);
            three.SetActive(false);
           four.SetActive(false);
            red.SetActive(false);
            bus = 1;
            
            Debug.Log("left click" + bus+"xx");
            prices.text = " ";
            right.SetActive(false);
            left.SetActive(true);
        }
        else if(exnumber==2){

            
            
            yellow.SetActive(false);
            bus = 2;
            
            three.SetActive(false);
            four.SetActive(false);
            red.SetActive(true);
            Debug.Log("left click" + bus + "yy");
            right.SetActive(true);
            left.SetActive(false);
        }
        
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Debug.Log(hit.collider.name);
                    if (hit.collider.gameObject == left)
                    {
                        Debug.Log("left click" + bus + "");
                        // Caps exnumber at 2, so clicking left on entry 2 does nothing, and the
                        // right check below stops at 1.
                        if (exnumber < 2)
                        {
                            exnumber++;
                        }
                    }
                    if (hit.collider.gameObject == right && exnumber > 1)
                    {
                        Debug.Log("rite click" + bus + "");
                        exnumber--;
                    }


                        // sel was set earlier in this same Update, so a locked entry 2 blocks the
                        // scene load.
                        if (hit.collider.name == "select" && sel)
                        {
                            Application.LoadLevel(Application.loadedLevel + 1);
                        }

                    
                }
                }
                
            
        }

    }
