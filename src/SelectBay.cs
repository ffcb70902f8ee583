/*
 * On Start, activates only the shopPay entry at index CNT; SelectBayCnt switches entries and
 * throws on an out-of-range index.
 */
using UnityEngine;

public class SelectBay : MonoBehaviour {

    public GameObject[] shopPay;
	public int CNT;
	
	public void Start () {
        SelectBayCnt(CNT);
    }
    public void SelectBayCnt(int _cnt)
    {
        for (int i = 0; i < shopPay.Length; i++) {
            shopPay[i].SetActive(false);
        }
        shopPay[_cnt].SetActive(true);
    }
}
