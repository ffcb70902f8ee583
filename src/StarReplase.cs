/*
 * Adds addMoney to the total saved under idGamePrefab plus "Money" when something enters the
 * trigger, then removes this pickup.
 */
using UnityEngine;

public class StarReplase : MonoBehaviour {
	int cntMoney;//calk money on game res
	public string idGamePrefab="5";
	public int addMoney=10;
	void OnTriggerEnter(Collider other){
		
		if(PlayerPrefs.HasKey(idGamePrefab+"Money")){
			cntMoney = PlayerPrefs.GetInt(idGamePrefab+"Money");
		}
		PlayerPrefs.SetInt(idGamePrefab+"Money", cntMoney += addMoney);	
		Destroy(gameObject);
	}
}
