using UnityEngine;

public class ProductCollar : MonoBehaviour {
    public GameObject galochlaGO,costGO;
    public int _id;
    public bool _pay = false,_start = false;
    private bool _select= false;
    void OnEnable () {
        SelectAndBay();
    }
    public void SelectAndBay()
    {
        galochlaGO.SetActive(false);
        _select = _start;
        if (PlayerPrefs.HasKey("payCollar" + _id))
        {
            try
            {
                _pay = bool.Parse(PlayerPrefs.GetString("payCollar" + _id));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString("payCollar" + _id) + _pay);
                }
            }
        if (!_pay)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey("collar")) {
            Debug.LogError("COLLAR "+PlayerPrefs.GetInt("collar"));
            if (_id == PlayerPrefs.GetInt("collar"))
            {
                _select = true;
                galochlaGO.SetActive(true);
            }
        }
    }
}
