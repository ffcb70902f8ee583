/*
 * Initialises AppBrain once when the scene starts, then shows an interstitial advert every time
 * the Escape key, which is the Android back key, is released.
 */
using UnityEngine;

public class main : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
    AppLift.AppBrain.Init();

	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Debug.Log("Main");
            
            AppLift.AppBrain.GetAds().ShowInterstitial(true);
        }

	}

}
