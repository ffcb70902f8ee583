/*
 * On each enable, marks one carpet in a shop list: a "True"/"False" string under idGamePrefab +
 * "payCarpet" + _id decides whether the price object is hidden, and a check mark shows when the
 * saved "Carpet" index equals _id.
 */
using UnityEngine;

public class ProductCarpet : MonoBehaviour {
    public GameObject costGO, galochlaGO;
    public int _id;
    public string idGamePrefab = "2";
    public bool _pay = false, _start = false;
    private bool _select = false;
	void OnEnable () {
        SelectAndBay();
    }
    public void SelectAndBay()
    {
        galochlaGO.SetActive(false);
        _select = _start;
        if (PlayerPrefs.HasKey(idGamePrefab + "payCarpet" + _id))
        {
            try
            {
                // On a parse failure _pay keeps its old value, which is not reset here, so an
                // earlier true still hides the price.
                _pay = bool.Parse(PlayerPrefs.GetString(idGamePrefab + "payCarpet" + _id));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString(idGamePrefab + "payCarpet" + _id)+ _pay);
            }
            Debug.LogError(gameObject.name + PlayerPrefs.GetString(idGamePrefab + "payCarpet" + _id) + _pay);
        }
        if (!_pay)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey(idGamePrefab + "Carpet") && _id == PlayerPrefs.GetInt(idGamePrefab + "Carpet"))
        {
            _select = true;
            galochlaGO.SetActive(true);
        }
    }
}
