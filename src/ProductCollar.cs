/*
 * On each enable, marks one collar in a shop list: a "True"/"False" string under idGamePrefab +
 * "payCollar" + _id decides whether the price object is hidden, and a check mark shows when the
 * saved "Collar" index equals _id.
 */
using UnityEngine;

public class ProductCollar : MonoBehaviour {
    public GameObject galochlaGO,costGO;
    public int _id;
    public string idGamePrefab = "2";
    public bool _pay = false,_start = false;
    private bool _select= false;
    void OnEnable () {
        SelectAndBay();
    }
    public void SelectAndBay()
    {
        galochlaGO.SetActive(false);
        _select = _start;
        if (PlayerPrefs.HasKey(idGamePrefab + "payCollar" + _id))
        {
            try
            {
                _pay = bool.Parse(PlayerPrefs.GetString(idGamePrefab + "payCollar" + _id));
                // A parsed "False" hides the price here, and the !_pay check below shows it again.
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString(idGamePrefab + "payCollar" + _id) + _pay);
                }
            }
        if (!_pay)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey(idGamePrefab + "Collar")) {
            Debug.LogError("COLLAR "+PlayerPrefs.GetInt(idGamePrefab + "Collar"));
            if (_id == PlayerPrefs.GetInt(idGamePrefab + "Collar"))
            {
                _select = true;
                galochlaGO.SetActive(true);
            }
        }
    }
}
