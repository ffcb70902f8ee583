using UnityEngine;

public class ProductWall : MonoBehaviour {
    public GameObject galochlaGO,costGO;
    public int idWall;
    public bool payWall,startWall;
    private bool selectWall;
    void OnEnable () {
        SelectAndBay();
    }
    public void SelectAndBay()
    {
        galochlaGO.SetActive(false);
        selectWall = startWall;
        if (PlayerPrefs.HasKey("payWall" + idWall))
        {
            try
            {
                payWall = bool.Parse(PlayerPrefs.GetString("payWall" + idWall));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString("payWall" + idWall) + payWall);
            }
            Debug.LogError(gameObject.name + PlayerPrefs.GetString("payWall" + idWall) + payWall);
        }
        if (!payWall)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey("wall")) {
            Debug.LogError("WALL "+PlayerPrefs.GetInt("wall"));
            if (idWall == PlayerPrefs.GetInt("wall"))
            {
                selectWall = true;
                galochlaGO.SetActive(true);
            }
        }
    }
}
