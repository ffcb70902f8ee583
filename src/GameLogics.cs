/*
 * Holds the pet's coins and weight, loads them from PlayerPrefs under keys prefixed with
 * idGamePrefab, and pushes them to every MenuInt display. Each action handler runs BtnPress twice:
 * first with "DontSleep" to wake the pet, then with the action itself. BtnPress rereads the coins,
 * checks cost or need, changes the bars through every MenuTxr, and starts an animation coroutine.
 * Start must run before any action, because it fills the MIs, MTs and CBs arrays that BtnPress
 * loops over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameLogics: MonoBehaviour {
	public string idGamePrefab = "2";
	public AudioClip cry;
	public int cntMoney = 100;

	public int _Play = 1;
	public int _Mouse = 1;
	public int _Ball = 1;
	public int _Sleep = 1;
	
	public int _Meat = 3;
	public int _Milk = 2;
	public int _Fish = 1;
	public int _Heal = 1;
	
	public float catWeight = 0.4f;
	
	public GameObject playInstans;
	public GameObject mouseInstans;
	public GameObject ballInstans;
	public GameObject smoke;
	public GameObject smokeBtn;
	public GameObject moneyBtn;
	public GameObject night;
	public MenuInt[] MIs;
	MenuTxr[] MTs;
	CatBtn[] CBs;

	
	// Use this for initialization
	void Start () {
		// The saved weight replaces the inspector default and is capped at 1.5 on load.
		if(PlayerPrefs.HasKey(idGamePrefab+"Weight"))
		{
			catWeight = PlayerPrefs.GetFloat(idGamePrefab+"Weight");
		}
		if(catWeight>1.5f)
			catWeight = 1.5f;
		
		if(PlayerPrefs.HasKey(idGamePrefab+"Money"))
		{
			cntMoney = PlayerPrefs.GetInt(idGamePrefab+"Money");
		}
		
		// On first run MeatPl is seeded with 10, which is enough for one Play (needs 6) and leaves
		// the other play actions possible afterwards.
		if(!PlayerPrefs.HasKey(idGamePrefab+"MeatPl"))
		{
			PlayerPrefs.SetFloat(idGamePrefab+"MeatPl", 10f);
		}				

		// The three arrays are collected once here. Displays, bars or buttons created later are
		// never updated by this script.
		MIs = FindObjectsOfType(typeof(MenuInt)) as MenuInt[];
		foreach (MenuInt MI in MIs)
		{
			MI.CntInt("Money", cntMoney);
			MI.CntWeight("Weight", catWeight);				
		}
		MTs = FindObjectsOfType(typeof(MenuTxr)) as MenuTxr[];				
		CBs = FindObjectsOfType(typeof(CatBtn)) as CatBtn[];
	}
	void Update () {
		// The pet's scale follows the weight every frame, so the default 0.4 gives 0.8 and the
		// load cap of 1.5 gives 3.
		transform.localScale = new Vector3(catWeight*2, catWeight*2, catWeight*2);
	}
	void Play1()
	{
		BtnPress("DontSleep");
		BtnPress("Play");
	}
	void Play2()
	{
		BtnPress("DontSleep");
		BtnPress("Mouse");
	}
	void Play3()
	{
		BtnPress("DontSleep");
		BtnPress("Ball");
	}
	void Meat()
	{
		BtnPress("DontSleep");
		BtnPress("Meat");
	}
	void Fish()
	{
		BtnPress("DontSleep");
		BtnPress("Fish");
	}
	void Milk()
	{
		BtnPress("DontSleep");
		BtnPress("Milk");
	}
	void Heal()
	{
		BtnPress("DontSleep");
		BtnPress("Heal");
	}
	void More()
	{
		BtnPress("DontSleep");
		BtnPress("More");
	}
	void Toilet()
	{
		BtnPress("DontSleep");
		BtnPress("Toilet");
	}
	void Money()
	{
		BtnPress("DontSleep");
		BtnPress("Money");
	}

	public void BtnPress(string btnName)
	{
		// Every action cancels any running WaitAnim and the repeating WaitSleep, so starting an
		// action always ends sleep energy gain.
		StopAllCoroutines();
		// Coins are reread from PlayerPrefs each time, so every action starts from the value last
		// stored under the Money key. If the key is missing, GetInt returns 0.
		cntMoney = PlayerPrefs.GetInt(idGamePrefab+"Money");
		switch(btnName)
		{
		case "Play":
			// Each play action needs at least as much MeatPl as it then takes away: Play 6, Mouse
			// 5, Ball 4.
			if(PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")>=6f)
			{
				cntMoney+= _Play;//МОНЕТЫ
				foreach (MenuInt MI in MIs)
				{
					MI.CntInt("Money", cntMoney);//МОНЕТЫ
				}
				foreach (MenuTxr MT in MTs)
				{
					MT.AddBar("MeatPl", -6f, 0);
					MT.AddBar("EnergyPl", -6f, 0);
					MT.AddBar("HealPl", -5f, 0);
					MT.AddBar("MousePl", 10f, 0);
				}
				StartCoroutine(WaitAnim(6f, "play"));
			}
			else
			{
				Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
			}
			Debug.Log(btnName);
			break;
		case "Mouse":
			if(PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")>=5f)
			{
				cntMoney+= _Mouse;
				foreach (MenuInt MI in MIs)
				{
					MI.CntInt("Money", cntMoney);//МОНЕТЫ
				}
				foreach (MenuTxr MT in MTs)
				{
					MT.AddBar("MeatPl", -5f, 0);
					MT.AddBar("EnergyPl", -10f, 0);
					MT.AddBar("HealPl", -5f, 0);
					MT.AddBar("MousePl", 8f, 0);
				}
				StartCoroutine(WaitAnim(6f, "mouse"));
			}
			else
			{
				Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
			}
			Debug.Log(btnName);
			break;
		case "Ball":
			if(PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")>=4f)
			{
				cntMoney+= _Ball;
				foreach (MenuInt MI in MIs)
				{
					MI.CntInt("Money", cntMoney);//МОНЕТЫ
				}
				foreach (MenuTxr MT in MTs)
				{
					MT.AddBar("MeatPl", -4f, 0);
					MT.AddBar("EnergyPl", -10f, 0);
					MT.AddBar("HealPl", -5f, 0);
					MT.AddBar("MousePl", 5f, 0);
				}
				StartCoroutine(WaitAnim(5f, "ball"));
			}
			else
			{
				Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
			}
			Debug.Log(btnName);
			break;
		case "Sleep":
			// WaitSleep is started with true, so it keeps adding energy every second until some
			// later BtnPress stops all coroutines.
			animation.Play("Sleep Dog");
			StartCoroutine(WaitSleep(1f, true));
			night.SetActive(true);
			// Greys the action buttons while asleep. The "DontSleep" case restores them.
			foreach (CatBtn CB in CBs)
			{
				CB.BtnColorD("Play");//Grey(невозможно нажать)//спит
				CB.BtnColorD("Mouse");
				CB.BtnColorD("Ball");
				CB.BtnColorD("Meat");
				CB.BtnColorD("Milk");
				CB.BtnColorD("Fish");
				CB.BtnColorD("Heal");
				CB.BtnColorD("Toilet");
			}
			Debug.Log(btnName);
			break;
		case "DontSleep":
			StopAllCoroutines();
			animation.Play("Idle Dog");
			night.SetActive(false);
			foreach (CatBtn CB in CBs)
			{
				CB.BtnColorE("Play");
				CB.BtnColorE("Mouse");
				CB.BtnColorE("Ball");
				CB.BtnColorE("Meat");
				CB.BtnColorE("Milk");
				CB.BtnColorE("Fish");
				CB.BtnColorE("Heal");
				CB.BtnColorE("Toilet");
			}
			Debug.Log(btnName);
			break;
		case "Chair":
			Debug.Log(btnName);
			break;
		case "Meat":
			Debug.LogError(cntMoney+"    "+_Meat+"   "+ PlayerPrefs.GetFloat(idGamePrefab+"MeatPl"));
			// Feeding needs at least the price in coins and MeatPl below 100. With 3 coins and _Meat
			// at 3 it leaves 0; with 2 it fails. The price is also the amount added to MeatPl.
			if(cntMoney>=_Meat&&(PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")<100f))
			{
				Debug.LogError(PlayerPrefs.GetFloat(idGamePrefab+"MeatPl"));
				cntMoney-= _Meat;//МОНЕТЫ "идёт вычеркивание"
				foreach (MenuInt MI in MIs)
				{
					MI.CntInt("Money", cntMoney);//МОНЕТЫ
				}				
				foreach (MenuTxr MT in MTs)
				{
					MT.AddBar("MeatPl", _Meat, _Meat);
					MT.AddBar("MousePl", -5f, 0);
				}
				catWeight+=0.0003f;
				foreach (MenuInt MI in MIs)
				{
					MI.CntWeight("Weight", catWeight);
				}
				StartCoroutine(WaitAnim(5f, "Success Dog"));
			}
			else
			{
				Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
			}
			Debug.Log(btnName);
			break;
		case "Milk":
			if(cntMoney>=_Milk&&(PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")<100f))
			{
				cntMoney-= _Milk;//МОНЕТЫ "идёт вычеркивание"
				foreach (MenuInt MI in MIs)
				{
					MI.CntInt("Money", cntMoney);//МОНЕТЫ
				}
				foreach (MenuTxr MT in MTs)
				{
					MT.AddBar("MeatPl", _Milk, _Milk);
					MT.AddBar("MousePl", -8f, 0);
				}
				catWeight+=0.0005f;
				foreach (MenuInt MI in MIs)
				{
					Debug.Log(PlayerPrefs.GetFloat(idGamePrefab+"EnergyPl")+" Energy");
					MI.CntWeight("Weight", catWeight);
				}
				StartCoroutine(WaitAnim(5f, "Success Dog"));
			}
			else
			{
				Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
			}
			Debug.Log(btnName);
			break;
		case "Fish":
			if(cntMoney>=_Fish&&(PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")<100f))
			{
				cntMoney-= _Fish;//МОНЕТЫ "идёт вычеркивание"
				foreach (MenuInt MI in MIs)
				{
					MI.CntInt("Money", cntMoney);//МОНЕТЫ
				}
				foreach (MenuTxr MT in MTs)
				{
					MT.AddBar("MeatPl", _Fish, _Fish);
					MT.AddBar("MousePl", -55f, 0);
				}
				catWeight+=0.0009f;
				foreach (MenuInt MI in MIs)
				{
					MI.CntWeight("Weight", catWeight);
				}
				StartCoroutine(WaitAnim(5f, "Success Dog"));
			}
			else
			{
				Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
			}
			Debug.Log(btnName);
			break;
		case "Heal":
			// Healing costs a flat 10 and needs at least 10 coins, so 11 coins leave 1.
			if(cntMoney>=10)
			{
				cntMoney-= 10;//МОНЕТЫ "идёт вычеркивание"
				foreach (MenuInt MI in MIs)
				{
					MI.CntInt("Money", cntMoney);//МОНЕТЫ
				}
				foreach (MenuTxr MT in MTs)
				{
					MT.AddBar("HealPl", 100f, 10);
				}
				StartCoroutine(WaitAnim(5f, "Failure Dog"));
				NGUITools.PlaySound(cry, 1f, 1f);
			}
			else
			{
				Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
			}
			Debug.Log(btnName);
			break;
		case "Toilet":
			cntMoney+=10;
			foreach (MenuInt MI in MIs)
			{
				MI.CntInt("Money", cntMoney);//МОНЕТЫ
			}
			// Cleaning hides both the smoke and the button that triggers it.
			smoke.SetActive(false);
			smokeBtn.SetActive(false);
			Debug.Log(btnName);
			break;
		case "Money":
			cntMoney+=5;
			foreach (MenuInt MI in MIs)
			{
				MI.CntInt("Money", cntMoney);//МОНЕТЫ
			}
			// The coin bonus button is hidden after one collection.
			moneyBtn.SetActive(false);
			Debug.Log(btnName);
			break;
			
		case "More":
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
			break;
		}
		
	}
	/// <summary>
	/// Plays the talk clip without StopAllCoroutines, so it can overlap a running action animation
	/// or sleep loop.
	/// </summary>
	void PlayerMicro()
	{
		Debug.Log("Talk");
		StartCoroutine(WaitAnim(5f, "Talk Dog"));
	}
	/// <summary>
	/// For "play", "mouse" and "ball", plays the prop's own "play" clip together with a matching
	/// pet clip. Any other name is played directly on the pet. The wait lasts _time seconds before
	/// returning to "Idle Dog".
	/// </summary>
	IEnumerator WaitAnim(float _time, string _anim)
	{
		Debug.Log(_anim);
		if(_anim == "play")
		{
			playInstans.animation.Play("play");
			animation.PlayQueued("Jump Up Dog", QueueMode.PlayNow);
		}
		else if(_anim == "mouse")
		{
			mouseInstans.animation.Play("play");
			Debug.Log("mouse");
			animation.PlayQueued("Walk Dog", QueueMode.PlayNow);
		}
		else if(_anim == "ball")
		{
			ballInstans.animation.Play("play");
			animation.PlayQueued("Rolling Dog", QueueMode.PlayNow);
		}
		else
		{
			animation.PlayQueued(_anim, QueueMode.PlayNow);
		}
		yield return new WaitForSeconds(_time);
		animation.Play("Idle Dog");
	}
	/// <summary>
	/// Waits _time seconds, adds 5 to EnergyPl on every MenuTxr, then starts a new copy of itself
	/// while _sleep is true. With _time 1, ten seconds asleep means ten additions of 5.
	/// </summary>
	IEnumerator WaitSleep(float _time, bool _sleep)
	{
		yield return new WaitForSeconds(_time);
		foreach (MenuTxr MT in MTs)
		{
			MT.AddBar("EnergyPl", 5f, 0);
		}
		if (_sleep)
			StartCoroutine(WaitSleep(_time, true));
	}
}
