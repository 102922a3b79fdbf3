/*
 * Runs the main menu. Awake caches a Chartboost interstitial and Start shows it, then initializes
 * Google Mobile Ads and requests a banner and an interstitial. Each frame, mouse clicks are
 * raycast from the main camera and matched by collider name or object. play loads scene 1,
 * moreapps and feedback call AdNetwork, exit opens the quit dialog, yes quits, and no closes the
 * dialog and requests a new interstitial. The Android back key shows an interstitial and opens the
 * same dialog.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {

   Ray ray;
    RaycastHit hit;
    public GameObject dialogexit;
    public GameObject fb,exit,play,moreapps;
    
    public GameObject yes, no;
    /// <summary>
    /// Awake runs before Start, so the cache request is already made when Start asks to show the
    /// interstitial.
    /// </summary>
    void Awake()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
    }
    void Start () {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        GoogleMobileAds.Api.MobileAds.Initialize(AdNetworkID_Android.appId);
        GoogleMobileAdsDemoScript. RequestBanner();
        GoogleMobileAdsDemoScript.RequestInterstitial();
	}
	
	// Update is called once per frame
	void Update () {


        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            GoogleMobileAdsDemoScript.ShowInterstitial();
            dialogexit.SetActive(true);
            fb.SetActive(false);
            play.SetActive(false);
            moreapps.SetActive(false);
        }


        //TOUCH CONTROLE
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                Debug.Log(hit.collider.name);


                if (hit.collider.name == "play")
                {

                    Application.LoadLevel(1);
                }

                if (hit.collider.name == "moreapps" || hit.collider.gameObject == moreapps)
                {
                    AdNetwork.moreAppsLink();
                }
                if (hit.collider.name == "feedback")
                {
                    AdNetwork.SendFeedbackMail();
                }
                if (hit.collider.name == "exit")
                {
                    dialogexit.SetActive(true);
                    fb.SetActive(false);
                    play.SetActive(false);
                    moreapps.SetActive(false);
                }
                // yes and no are matched by object, and the raycast only hits active colliders, so
                // these respond only while the dialog is shown.
                if (hit.collider.gameObject == yes)
                {
                    Application.Quit();
                }
                if (hit.collider.gameObject == no)
                {
                    Debug.Log("quit");
                    dialogexit.SetActive(false);
                    fb.SetActive(true);
                    play.SetActive(true);
                    moreapps.SetActive(true);
                    GoogleMobileAdsDemoScript.RequestInterstitial();
                }
                

            }

        }
    }
    IEnumerator changecolor(GameObject gob)
    {
        yield return new WaitForSeconds(0.2f);
        gob.GetComponent<SpriteRenderer>().color = Color.white;
    }
}
