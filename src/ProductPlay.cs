/*
 * On each enable, marks one play item in a shop list: a "True"/"False" string under idGamePrefab +
 * "payPlay" + _id decides whether the price object is hidden, and a check mark shows when the
 * saved "Play" index, also read by GamesPlay, equals _id.
 */
using UnityEngine;

public class ProductPlay : MonoBehaviour {
    public GameObject costGO,galochlaGO;
    public int _id;
    public string idGamePrefab = "2";
    public bool _pay=false,_start=false;
    private bool _select=false;
    void OnEnable () {
        SelectAndBay();
    }
    public void SelectAndBay()
    {
        galochlaGO.SetActive(false);
        _select = _start;
        if (PlayerPrefs.HasKey(idGamePrefab + "payPlay" + _id))
        {
            try
            {
                _pay = bool.Parse(PlayerPrefs.GetString(idGamePrefab + "payPlay" + _id));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString(idGamePrefab + "payPlay" + _id)+ _pay);
            }
            Debug.LogError(gameObject.name + PlayerPrefs.GetString(idGamePrefab + "payPlay" + _id) + _pay);
        }
        Debug.LogError(!_pay);
        if (!_pay)
        {
            // Runs when no key exists or the stored string was "False" or unreadable, so unbought
            // items always show their price.
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey(idGamePrefab + "Play")) {
            Debug.LogError("play " + PlayerPrefs.GetInt(idGamePrefab + "Play"));
            if (_id == PlayerPrefs.GetInt(idGamePrefab + "Play"))
            {
                _select = true;
                galochlaGO.SetActive(true);
            }
        }
    }
}
