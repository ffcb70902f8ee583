/*
 * On each enable, marks one floor in a shop list: a "True"/"False" string under idGamePrefab +
 * "payFloor" + _id decides whether the price object is hidden, and a check mark shows when the
 * saved "Floor" index equals _id.
 */
using UnityEngine;

public class ProductFloor : MonoBehaviour {
    public GameObject galochlaGO,costGO;
    public int _id;
    public string idGamePrefab = "2";
    public bool _pay = false, _start = false;
    private bool _select = false;
    void OnEnable () {
        SelectAndBay();
    }
    public void SelectAndBay()
    {
        // The check mark is cleared first, so a floor that was selected before loses it unless the
        // saved index still matches.
        galochlaGO.SetActive(false);
        _select = _start;
        if (PlayerPrefs.HasKey(idGamePrefab + "payFloor" + _id))
        {
            try
            {
                _pay = bool.Parse(PlayerPrefs.GetString(idGamePrefab + "payFloor" + _id));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString(idGamePrefab + "payFloor" + _id) + _pay);
            }
            Debug.LogError(gameObject.name + PlayerPrefs.GetString(idGamePrefab + "payFloor" + _id) + _pay);
        }
        if (!_pay)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey(idGamePrefab + "Floor")) {
            Debug.LogError("FLOOR "+PlayerPrefs.GetInt(idGamePrefab + "Floor"));
            if (_id == PlayerPrefs.GetInt(idGamePrefab + "Floor"))
            {
                _select = true;
                galochlaGO.SetActive(true);
            }
        }
    }
}
