/*
 * Sets up a bottom-centred banner advert when the scene starts and turns ads on. The banner is
 * shown only when the loaded scene is LobbyOwl and hidden in every other scene. Other code can
 * toggle it later through Reclama.
 */
using UnityEngine;

public class AdvertisementManagerOwl : MonoBehaviour
{
    void Start()
    {
        Debug.Log("Unity Calling Start");
		
		AdvertisementHandler.Instantiate(
			"ca-app-pub-XXXXXXXXXXXXXXXX/OWL_AD_UNIT_ID",
			AdvertisementHandler.AdvSize.BANNER,
			AdvertisementHandler.AdvOrientation.HORIZONTAL,
			AdvertisementHandler.Position.BOTTOM,
			AdvertisementHandler.Position.CENTER_HORIZONTAL,
			false,
			AdvertisementHandler.AnimationInType.SLIDE_IN_LEFT,
			AdvertisementHandler.AnimationOutType.FADE_OUT,
			AdvertisementHandler.LevelOfDebug.LOW);

		AdvertisementHandler.EnableAds();

        if (Application.loadedLevelName == "LobbyOwl")
            AdvertisementHandler.ShowAds();
        else
            AdvertisementHandler.HideAds();
    }

    public void Reclama(string _show)
    {
        Debug.Log(_show);
        // Only the exact, case-sensitive string "True" shows the banner; "true", null or any other
        // text hides it.
        if (_show == "True")
            AdvertisementHandler.ShowAds();
        else
            AdvertisementHandler.HideAds();
    }
}
