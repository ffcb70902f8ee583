/*
 * Locks a clickable NGUI button behind a countdown once the player can afford it. On click, the
 * button checks its price against stored values. When play is false, the price is the integer
 * shown on the cost label, compared with the coin count saved under idGamePrefab plus "Money".
 * When play is true, the food saved under idGamePrefab plus "MeatPl" must be at least 6. If the
 * check passes, the coroutine hides the cost and background and shows the countdown label. It
 * hands the duration to LblTime, then restores everything after the wait. If it fails, the
 * dontMoney object is shown.
 */
using UnityEngine;
using System.Collections;

public class BtnTime : MonoBehaviour 
{

	public GameObject background;
	public GameObject costGO;
	public GameObject timeGO;
	public GameObject dontMoney;
	public bool play;


	public UILabel ulbl;
	public string idGamePrefab="2";
	public int timeBtn = 10;


	// Use this for initialization
	void Awake () 
	{
		// The countdown label stays hidden until a lock starts.
		NGUITools.SetActive(timeGO, false);
		
		if(costGO)
		{
			// ulbl is only fetched here when costGO is set, yet BtnDisable parses its text, so the
			// label must hold a plain integer.
			ulbl = costGO.GetComponent<UILabel>();
			
		}
	}
	
	
	void OnClick()
	{
		// NGUI click messages can still reach a disabled component, so this skips the lock then.
		if(enabled)
		{
			BtnDisable(timeBtn);
		}
		
	}
	
	public void BtnDisable (float _time)
	{
		
		
		if(!play)//если не играл
		{
			int moneyAll = PlayerPrefs.GetInt(idGamePrefab + "Money");
			
			int priceBtn= int.Parse(ulbl.text);
			
			Debug.Log(moneyAll + "==============" + priceBtn);
			
			
			
			if(moneyAll>= priceBtn)
			{
				Debug.Log("Disable"+_time);
				StartCoroutine(WaitTimeBtn(_time));
				
			}
			else 
			{
				Debug.Log("Dont money");
				NGUITools.SetActive(dontMoney, true);
				
			}
		}
		else //в противном случае
		{
			float foodAll = PlayerPrefs.GetFloat(idGamePrefab + "MeatPl");
			
			Debug.Log(foodAll + "==============" + "6");
			
			if(foodAll >= 6)
			{
				Debug.Log("Disable"+_time);
				StartCoroutine(WaitTimeBtn(_time));
				
			}
			else 
			{
				Debug.Log("Dont food");
				NGUITools.SetActive(dontMoney, true);
				
			}
		}
		
	}
	
	IEnumerator WaitTimeBtn(float _timeBtnDis)
	{
		Debug.LogError("Time btn "+_timeBtnDis);
		// Turning off the collider stops further clicks during the wait.
		collider.enabled = false;
		NGUITools.SetActive(background, false);
		NGUITools.SetActive(costGO, false);
		NGUITools.SetActive(timeGO, true);
		
		timeGO.GetComponent<LblTime>().TimeLbl(_timeBtnDis);
		
		yield return new WaitForSeconds(_timeBtnDis);
		
		collider.enabled = true;
		NGUITools.SetActive(background, true);
		NGUITools.SetActive(costGO, true);
		NGUITools.SetActive(timeGO, false);
		
	}
	
	
}
