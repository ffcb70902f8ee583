/*
 * On each enable, marks one skin in a shop list: a "True"/"False" string under idGamePrefab +
 * "paySkin" + _id decides whether the price object is hidden, and a check mark shows when the
 * saved "Skin" index equals _id.
 */
using UnityEngine;

public class ProductSkin : MonoBehaviour {
    public GameObject costGO,galochlaGO;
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
        if (PlayerPrefs.HasKey(idGamePrefab + "paySkin" + _id))
        {
            try
            {
                _pay = bool.Parse(PlayerPrefs.GetString(idGamePrefab + "paySkin" + _id));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString(idGamePrefab + "paySkin" + _id) + _pay);
                }
            }
        if (!_pay)
        {
            costGO.SetActive(true);
        }
        // With no "Skin" key, no skin shows a mark.
        if (PlayerPrefs.HasKey(idGamePrefab + "Skin") && _id == PlayerPrefs.GetInt(idGamePrefab + "Skin"))
        {
            _select = true;
            galochlaGO.SetActive(true);
        }
    }
}
