using UnityEngine;

public class ProductHat : MonoBehaviour {
    public GameObject costGO,galochlaGO;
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
        if (PlayerPrefs.HasKey("payHat" + _id))
        {
            try
            {
                _pay = bool.Parse(PlayerPrefs.GetString("payHat" + _id));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString("payHat" + _id) + _pay);
            }
            Debug.LogError(gameObject.name + PlayerPrefs.GetString("payHat" + _id) + _pay);
        }
        if (!_pay)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey("hat")) {
            Debug.LogError("Hat " + PlayerPrefs.GetInt("hat"));
            if (_id == PlayerPrefs.GetInt("hat"))
            {
                _select = true;
                galochlaGO.SetActive(true);
            }
        }
    }
}
