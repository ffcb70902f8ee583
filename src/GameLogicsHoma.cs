/*
 * Runs the same pet logic as GameLogicsCat, with identical costs, thresholds, bar changes and
 * stored keys, and differs only in the animation clips it plays. Start loads the stored weight and
 * balance, sets MeatPl to 10 when it is absent, and collects the scene's MenuInt, MenuTxr and
 * CatBtn objects, which BtnPress then updates. Both classes default idGamePrefab to "2", so they
 * read the same PlayerPrefs keys unless one is changed in the inspector. Coroutines time the clips
 * and the sleep energy loop.
 */
using UnityEngine;
using System.Collections;

public class GameLogicsHoma : MonoBehaviour {

	public string idGamePrefab="2";
	/// <summary>
	/// Starting balance, used only when no Money key is stored.
	/// </summary>
	public int cntMoney = 100;

	public int _Play = 1;
	public int _Mouse = 1;
	public int _Ball = 1;
	public int _Sleep = 1;

	public int _Meat = 3;
	public int _Milk = 2;
	public int _Fish = 1;
	public int _Heal = 1;

	/// <summary>
	/// Default weight, replaced by the stored value; it scales the model in Update.
	/// </summary>
	public float catWeight = 0.4f;

	public AudioClip cry;
	public GameObject playInstans;  //объект созданный игроком для кота
	public GameObject mouseInstans;  //объект созданный игроком для кота
	public GameObject ballInstans;  //объект созданный игроком для кота
	public GameObject smoke;
	public GameObject smokeBtn;
	public GameObject moneyBtn;
	public GameObject night;
	
	public MenuInt[] MIs;
	MenuTxr[] MTs;
	CatBtn[] CBs;

	void Start()
	{
		if(PlayerPrefs.HasKey(idGamePrefab+"Weight"))
		{
			catWeight = PlayerPrefs.GetFloat (idGamePrefab+"Weight");
		}
		// A stored weight is capped at 1.5 here, so the starting scale is at most 3.
		if (catWeight > 1.5f) {
			catWeight=1.5f;
		}
		
		if(PlayerPrefs.HasKey(idGamePrefab+"Money"))
		{
			cntMoney = PlayerPrefs.GetInt (idGamePrefab+"Money");
		}
		// Sets MeatPl to 10 on first run, enough for all three play actions.
		if (!PlayerPrefs.HasKey(idGamePrefab+"MeatPl")) {PlayerPrefs.SetFloat (idGamePrefab+"MeatPl",10);}
		
		MIs = FindObjectsOfType(typeof(MenuInt)) as MenuInt[];
		foreach (MenuInt MI in MIs) {
			MI.CntInt("Money",cntMoney);
			MI.CntWeight("Weight",catWeight);
		}
		MTs = FindObjectsOfType(typeof(MenuTxr)) as MenuTxr[];
		CBs = FindObjectsOfType(typeof(CatBtn)) as CatBtn[];
	}
	
	void Update()
	{
		// The scale is twice the weight, so 0.4 becomes 0.8.
		transform.localScale = new Vector3 (catWeight*2, catWeight*2, catWeight*2);
		
	}
	
	/// <summary>
	/// Every wrapper runs DontSleep before its action, which ends the sleep loop, hides night and
	/// calls BtnColorE on the buttons.
	/// </summary>
	void Play1()
	{
		BtnPress ("DontSleep");
		BtnPress ("Play");
	}
	void Play2()
	{
		BtnPress ("DontSleep");
		BtnPress ("Mouse");
	}
	void Play3()
	{
		BtnPress ("DontSleep");
		BtnPress ("Ball");
	}
	void Meat()
	{
		BtnPress ("DontSleep");
		BtnPress ("Meat");
	}
	void Fish()
	{
		BtnPress ("DontSleep");
		BtnPress ("Fish");
	}
	void Milk()
	{
		BtnPress ("DontSleep");
		BtnPress ("Milk");
	}
	void Heal()
	{
		BtnPress ("DontSleep");
		BtnPress ("Heal");
	}
	void More()
	{
		BtnPress ("DontSleep");
		BtnPress ("More");
	}
	void Toilet()
	{
		BtnPress ("DontSleep");
		BtnPress ("Toilet");
	}
	void Money()
	{
		BtnPress ("DontSleep");
		BtnPress ("Money");
	}
	
	/// <summary>
	/// Relies on Start having filled MIs, MTs and CBs; an unknown name only stops coroutines and
	/// rereads the balance.
	/// </summary>
	public void BtnPress(string btnName)
	{
		StopAllCoroutines ();
		// The balance comes from PlayerPrefs on each press, and is 0 when the key is missing.
		cntMoney = PlayerPrefs.GetInt (idGamePrefab+"Money");
		switch (btnName) 
		{
		case "Play":
			
			// Play needs MeatPl at 6 or more; on success it adds _Play coins, takes 6 from MeatPl
			// and EnergyPl and 5 from HealPl, and adds 10 to MousePl.
			if( PlayerPrefs.GetFloat(idGamePrefab+"MeatPl") >=6)
			{
				cntMoney += _Play;
				foreach (MenuInt MI in MIs) {
					MI.CntInt ("Money", cntMoney);
				}	
				foreach(MenuTxr MT in MTs){
					MT.AddBar("MeatPl",-6,0);
					MT.AddBar("EnergyPl",-6,0);
					MT.AddBar("HealPl",-5,0);
					MT.AddBar("MousePl",10,0);
				}
				StartCoroutine (WaitAnim (6, "play"));
			}
			else Debug.Log ("Заходите завтра и Вам будет начислено 100 монет");
			Debug.Log (btnName);
			break;
		case "Mouse":
			
			if( PlayerPrefs.GetFloat(idGamePrefab+"MeatPl") >=5)
			{
				cntMoney += _Mouse;
				foreach (MenuInt MI in MIs) {
					MI.CntInt ("Money", cntMoney);
				}
				foreach(MenuTxr MT in MTs){
					MT.AddBar("MeatPl",-5,0);
					MT.AddBar("EnergyPl",-10,0);
					MT.AddBar("HealPl",-5,0);
					MT.AddBar("MousePl",8,0);
				}
				StartCoroutine (WaitAnim (6, "mouse"));
			}
			else Debug.Log ("Заходите завтра и Вам будет начислено 100 монет");
			Debug.Log (btnName);
			break;
		case "Ball":
			
			// Ball has the lowest threshold, 4, and the shortest clip, 5 seconds.
			if( PlayerPrefs.GetFloat(idGamePrefab+"MeatPl") >=4)
			{
				cntMoney += _Ball;
				foreach (MenuInt MI in MIs) {
					MI.CntInt ("Money", cntMoney);
				}
				foreach(MenuTxr MT in MTs){
					MT.AddBar("MeatPl",-4,0);
					MT.AddBar("EnergyPl",-10,0);
					MT.AddBar("HealPl",-5,0);
					MT.AddBar("MousePl",5,0);
				}
				StartCoroutine (WaitAnim (5, "ball"));
			}
			else Debug.Log ("Заходите завтра и Вам будет начислено 100 монет");
			Debug.Log (btnName);
			break;
		case "Sleep":
			// Sleep plays the slip clip, shows night, calls BtnColorD on each action button and
			// starts the energy loop, which adds 5 EnergyPl per second.
			animation.Play("slip");
			StartCoroutine (WaitSleep(1,true));
			night.SetActive(true);
			foreach(CatBtn CB in CBs)
			{
				CB.BtnColorD("Play");
				CB.BtnColorD("Mouse");
				CB.BtnColorD("Ball");
				
				CB.BtnColorD("Meat");
				CB.BtnColorD("Milk");
				CB.BtnColorD("Fish");
				CB.BtnColorD("Heal");
				CB.BtnColorD("Toilet");
			}
			Debug.Log (btnName);
			break;
		case "DontSleep":
			StopAllCoroutines();
			animation.Play("idle");
			night.SetActive(false);
			foreach(CatBtn CB in CBs)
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
			Debug.Log (btnName);
			break;
		case "Chair":
			Debug.Log (btnName);
			break;
		case "Meat":
			Debug.LogError (cntMoney +"    "+ _Meat+"   "+PlayerPrefs.GetFloat(idGamePrefab+"MeatPl"));
			// Meat, Milk and Fish each need enough coins and MeatPl below 100. With a balance of 3
			// and MeatPl at 99: the balance becomes 0, MeatPl gets AddBar(3,3), MousePl drops by 5
			// and weight rises by 0.0003.
			if (cntMoney >= _Meat&& PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")<100) 
			{
				Debug.LogError(PlayerPrefs.GetFloat(idGamePrefab+"MeatPl"));
				cntMoney -= _Meat;
				foreach (MenuInt MI in MIs) {
					MI.CntInt("Money",cntMoney);
				}
				foreach(MenuTxr MT in MTs){
					MT.AddBar("MeatPl",_Meat,_Meat);
					MT.AddBar("MousePl",-5,0);
				}
				catWeight += 0.0003f;
				foreach (MenuInt MI in MIs){
					MI.CntWeight("Weight",catWeight);
				}
				StartCoroutine (WaitAnim (5,"eda"));
			}
			else Debug.Log ("Заходите завтра и Вам будет начислено 100 монет");
			Debug.Log (btnName);
			break;
		case "Milk":
			if (cntMoney >= _Milk&& PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")<100)
			{
				cntMoney -= _Milk;
				foreach (MenuInt MI in MIs){
					MI.CntInt("Money",cntMoney);
				}
				foreach(MenuTxr MT in MTs){
					MT.AddBar("MeatPl",_Milk,_Milk);
					MT.AddBar("MousePl",-8,0);
				}
				catWeight += 0.0005f;
				foreach (MenuInt MI in MIs){
					Debug.Log (PlayerPrefs.GetFloat(idGamePrefab+"EnergyPl")+" Energy");
					MI.CntWeight("Weight",catWeight);
				}
				// Milk and Heal play the voda clip, while Meat and Fish play eda.
				StartCoroutine (WaitAnim (5,"voda"));
			}
			else Debug.Log ("Заходите завтра и Вам будет начислено 100 монет");
			Debug.Log (btnName);
			break;
		case "Fish":
			if (cntMoney >= _Fish&& PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")<100)
			{
				cntMoney -= _Fish;
				foreach (MenuInt MI in MIs){
					MI.CntInt("Money",cntMoney);
				}
				foreach(MenuTxr MT in MTs){
					MT.AddBar("MeatPl",_Fish,_Fish);
					MT.AddBar("MousePl",-55,0);
				}
				catWeight += 0.0009f;
				foreach (MenuInt MI in MIs){
					MI.CntWeight("Weight",catWeight);
				}
				StartCoroutine (WaitAnim (5,"eda"));
			}
			else Debug.Log ("Заходите завтра и Вам будет начислено 100 монет");
			Debug.Log (btnName);
			break;
		case "Heal":
			// Heal always costs 10 coins, sends 100 to HealPl and plays the cry sound.
			if (cntMoney >= 10)
			{
				cntMoney -= 10;
				foreach (MenuInt MI in MIs){
					MI.CntInt("Money",cntMoney);
				}
				foreach(MenuTxr MT in MTs){
					MT.AddBar("HealPl", 100f,10);
				}
				StartCoroutine (WaitAnim (5,"voda"));
				NGUITools.PlaySound(cry);
			}
			else Debug.Log ("Заходите завтра и Вам будет начислено 100 монет");
			Debug.Log (btnName);
			break;
		case "Toilet":
			// Toilet adds 10 coins and Money adds 5, with no condition; each hides its button.
			cntMoney += 10;
			foreach(MenuInt MI in MIs){
				MI.CntInt ("Money",cntMoney);
			}
			smoke.SetActive(false);
			smokeBtn.SetActive(false);
			Debug.Log (btnName);
			break;
		case "Money":
			cntMoney += 5;
			foreach(MenuInt MI in MIs){
				MI.CntInt ("Money",cntMoney);
			}
			moneyBtn.SetActive (false);
			Debug.Log (btnName);
			break;
		case "More":
			// Opens a store page in the browser; nothing else changes.
			Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio");
			break;
		}
	}
	
	void PlayerMicro()
	{
		Debug.Log ("Talk");
		// Plays the listen clip for 5 seconds before returning to idle.
		StartCoroutine (WaitAnim (5,"listen")); 
	}
	
	/// <summary>
	/// The play, mouse and ball names also start the prop object's "play" clip; the cat plays play,
	/// or play1 for both mouse and ball. Any other name is played as a clip directly. After _time
	/// seconds the idle clip resumes unless coroutines are stopped.
	/// </summary>
	IEnumerator WaitAnim(float _time,string _anim)
	{
		Debug.Log (_anim);
		if(_anim =="play")
		{
			playInstans.animation.Play("play");
			animation.PlayQueued("play",QueueMode.PlayNow);
		}
		else if(_anim =="mouse")
		{
			mouseInstans.animation.Play("play");
			Debug.Log ("mouse");
			animation.PlayQueued("play1",QueueMode.PlayNow);
		}
		else if(_anim =="ball")
		{
			ballInstans.animation.Play("play");
			animation.PlayQueued("play1",QueueMode.PlayNow);
		}
		else
		{
			animation.PlayQueued(_anim,QueueMode.PlayNow);
		}
		yield return new WaitForSeconds (_time);
		animation.Play ("idle");
	}
	
	/// <summary>
	/// Adds 5 EnergyPl per interval and restarts itself, so the chain lasts until StopAllCoroutines
	/// runs in BtnPress.
	/// </summary>
	IEnumerator WaitSleep(float _time,bool _sleep)
	{
		yield return new WaitForSeconds (_time);
		foreach(MenuTxr MT in MTs){
			MT.AddBar("EnergyPl",5,0);
		}
		if (_sleep){StartCoroutine (WaitSleep(_time,true));}
	}
}
