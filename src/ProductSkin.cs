using UnityEngine;

public class ProductSkin : MonoBehaviour {
    public GameObject costGO,galochlaGO;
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
        if (PlayerPrefs.HasKey("payCatSkin" + _id))
        {
            try
            {
                _pay = bool.Parse(PlayerPrefs.GetString("payCatSkin" + _id));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString("payCatSkin" + _id) + _pay);
                }
            }
        if (!_pay)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey("catSkin") && _id == PlayerPrefs.GetInt("catSkin"))
        {
            _select = true;
            galochlaGO.SetActive(true);
        }
    }
}
