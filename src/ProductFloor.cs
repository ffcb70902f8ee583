using UnityEngine;

public class ProductFloor : MonoBehaviour {
    public GameObject galochlaGO,costGO;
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
        if (PlayerPrefs.HasKey("payFloor" + _id))
        {
            try
            {
                _pay = bool.Parse(PlayerPrefs.GetString("payFloor" + _id));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString("payFloor" + _id) + _pay);
            }
            Debug.LogError(gameObject.name + PlayerPrefs.GetString("payFloor" + _id) + _pay);
        }
        if (!_pay)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey("floor")) {
            Debug.LogError("FLOOR "+PlayerPrefs.GetInt("floor"));
            if (_id == PlayerPrefs.GetInt("floor"))
            {
                _select = true;
                galochlaGO.SetActive(true);
            }
        }
    }
}
