/*
 * On each enable, marks one wall in a shop list: a "True"/"False" string under idGamePrefab +
 * "payWall" + idWall decides whether the price object is hidden, and a check mark shows when the
 * saved "Wall" index equals idWall.
 */
using UnityEngine;

public class ProductWall : MonoBehaviour {
    public GameObject galochlaGO,costGO;
    public int idWall;
    public string idGamePrefab = "2";
    public bool payWall,startWall;
    private bool selectWall;
    void OnEnable () {
        SelectAndBay();
    }
    public void SelectAndBay()
    {
        galochlaGO.SetActive(false);
        // selectWall starts from startWall and becomes true only when the saved index matches,
        // while payWall keeps any earlier true if the key is missing.
        selectWall = startWall;
        if (PlayerPrefs.HasKey(idGamePrefab + "payWall" + idWall))
        {
            try
            {
                payWall = bool.Parse(PlayerPrefs.GetString(idGamePrefab + "payWall" + idWall));
                costGO.SetActive(false);
            }
            catch {
                Debug.LogError(gameObject.name + PlayerPrefs.GetString(idGamePrefab + "payWall" + idWall) + payWall);
            }
            Debug.LogError(gameObject.name + PlayerPrefs.GetString(idGamePrefab + "payWall" + idWall) + payWall);
        }
        if (!payWall)
        {
            costGO.SetActive(true);
        }
        if (PlayerPrefs.HasKey(idGamePrefab + "Wall")) {
            Debug.LogError("WALL "+PlayerPrefs.GetInt(idGamePrefab + "Wall"));
            if (idWall == PlayerPrefs.GetInt(idGamePrefab + "Wall"))
            {
                selectWall = true;
                galochlaGO.SetActive(true);
            }
        }
    }
}
