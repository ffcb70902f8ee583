/*
 * Shows just one entry of goPlay, picked by the index saved under idGamePrefab + "Play"; with no
 * saved key, Start leaves every object as it is.
 */
using UnityEngine;

public class GamesPlay : MonoBehaviour {
    public GameObject[] goPlay;
    public string idGamePrefab = "2";
	void Start () {
        if (PlayerPrefs.HasKey(idGamePrefab + "Play")) {
            BayUpdate(PlayerPrefs.GetInt(idGamePrefab + "Play"));
        }
    }
    public void BayUpdate(int _cnt) {
        for (int i = 0; i < goPlay.Length; i++) {
            goPlay[i].SetActive(false);
        }
        goPlay[_cnt].SetActive(true);
        Debug.Log("Play   = " + PlayerPrefs.GetInt(idGamePrefab + "Play"));
    }
}
