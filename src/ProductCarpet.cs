using UnityEngine;

public class ProductCarpet : MonoBehaviour {
    public GameObject costGO, galochlaGO;
    public int _id;
    public bool _pay = false, _start = false;
    private bool _select = false;
	void OnEnable () {
        SelectAndBay();
    }
    public void SelectAndBay()
    {
        galochlaGO.SetActive(false);
        _select = _start;
        if (PlayerPrefs.HasKey("payCarpet" + _id))
        {
            try
            {
                _pay = bool.Parse(PlayerPrefs.GetString("payCarpet" + _id));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString("payCarpet" + _id)+ _pay);
            }
            Debug.LogError(gameObject.name + PlayerPrefs.GetString("payCarpet" + _id) + _pay);
        }
        if (!_pay)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey("carpet") && _id == PlayerPrefs.GetInt("carpet"))
        {
            _select = true;
            galochlaGO.SetActive(true);
        }
    }
}
