using UnityEngine;

public class ProductPlay : MonoBehaviour {
    public GameObject costGO,galochlaGO;
    public int _id;
    public bool _pay=false,_start=false;
    private bool _select=false;
    void OnEnable () {
        SelectAndBay();
    }
    public void SelectAndBay()
    {
        galochlaGO.SetActive(false);
        _select = _start;
        if (PlayerPrefs.HasKey("play" + _id))
        {
            try
            {
                _pay = bool.Parse(PlayerPrefs.GetString("play" + _id));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString("play" + _id)+ _pay);
            }
            Debug.LogError(gameObject.name + PlayerPrefs.GetString("play" + _id) + _pay);
        }
        Debug.LogError(!_pay);
        if (!_pay)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey("play")) {
            Debug.LogError("play " + PlayerPrefs.GetInt("play"));
            if (_id == PlayerPrefs.GetInt("play"))
            {
                _select = true;
                galochlaGO.SetActive(true);
            }
        }
    }
}
