/*
 * Runs a character select screen with a carousel, unlocking with saved money, and scene loading.
 * OnEnable reads the balance, the selected index and a comma list of unlocked indices from
 * PlayerPrefs, and marks those entries bought. LeftPlayer and RightPlayer step through the shown
 * characters, and BuyPlayer spends money to unlock the current one. SelectBuy refreshes the labels
 * and swaps the Play and Unlock buttons.
 */
using UnityEngine;

public class wpplayer : MonoBehaviour {
	
	
	public int money;
	
	public int monIndex;
	
	public GameObject btnPlay;
	
	public GameObject btnUnlock;
	
	public UILabel l_money;
	
	public UILabel l_name;
	
	public UILabel l_select;

    /// <summary>
    /// Comma-separated unlocked indices; the default "0" leaves the first character unlocked.
    /// </summary>
    public string buyPlayerString = "0";
	
	public PlayersClass[] monsterGO;
	
	public string[] indexBuy;

    public string animationName = "idle";

	

	void OnEnable () 
	{
        money = PlayerPrefs.GetInt("moneyRun");
		
		for(int i = 0; i < monsterGO.Length; i++)
		{
			NGUITools.SetActive(monsterGO[i].playerGO, false);
		}
		
	// Without a saved index, monIndex keeps its inspector value; an index outside monsterGO throws
	// on the next line.
	if(PlayerPrefs.HasKey("monIndex"))
	{
	
	monIndex = PlayerPrefs.GetInt("monIndex");
	
		
	}
	
		NGUITools.SetActive(monsterGO[monIndex].playerGO, true);
		
		if(PlayerPrefs.HasKey("buyPlayerString"))
		{ 
			buyPlayerString = PlayerPrefs.GetString("buyPlayerString", buyPlayerString);
		}
		
		// For example, "0,2" splits into "0" and "2", which marks entries 0 and 2 bought; a
		// non-numeric entry makes int.Parse throw.
		indexBuy = buyPlayerString.Split(',');
		
		for(int i = 0; i < monsterGO.Length; i++)
		{
			for(int cnt = 0; cnt < indexBuy.Length; cnt++)
			{
			Debug.Log(i + " == " + indexBuy[cnt]);
				if(i == int.Parse(indexBuy[cnt]))
				{
					monsterGO[i].buyPlayer = true;
				}
			}
		}
		
		SelectBuy();
		
	}
	
	void BuyPlayer()
	{
		Debug.Log(monsterGO[monIndex].costPlayer);
		
		// Does nothing if the character is already bought or the balance is too low. For example,
		// with money 500, cost 200 and monIndex 1, 300 is saved and "0" becomes "0,1".
		if(!monsterGO[monIndex].buyPlayer && money >= monsterGO[monIndex].costPlayer)
		{
			money -= monsterGO[monIndex].costPlayer;
			PlayerPrefs.SetInt("moneyRun", money);
			
            buyPlayerString = buyPlayerString + "," + monIndex;
            PlayerPrefs.SetString("buyPlayerString", buyPlayerString);
			
			
			l_money.GetComponent<UILabel>().text = money + " $";
			monsterGO[monIndex].buyPlayer = true;
			
			SelectBuy();
		}
	}
	
	void SelectBuy()
	{
		
		l_money.GetComponent<UILabel>().text = money + " $";
		 
		l_name.GetComponent<UILabel>().text = monsterGO[monIndex].playerName;
		
		if(monsterGO[monIndex].buyPlayer){
			
				NGUITools.SetActive(btnPlay, true);
				NGUITools.SetActive(btnUnlock, false);
				
				
		}
		else
		{ 
				NGUITools.SetActive(btnPlay, false);
				NGUITools.SetActive(btnUnlock, true);

		l_select.GetComponent<UILabel>().text = "Unlock    " + monsterGO[monIndex].costPlayer + " $";
		}
	}
	
	 
	void LeftPlayer () 
	{
		// Stops at the first entry, and RightPlayer likewise stops at the last, so the carousel
		// never wraps around.
		if(monIndex > 0)
		{
		monIndex--;
		
		for(int i = 0; i < monsterGO.Length; i++)
		{
			NGUITools.SetActive(monsterGO[i].playerGO, false);
		}

		SelectBuy();
	
		 NGUITools.SetActive(monsterGO[monIndex].playerGO, true);
		 
		}
		
	}
	
	
	void RightPlayer () 
	{
		if(monIndex < monsterGO.Length-1)
		{
		monIndex++;
		
		for(int i = 0; i < monsterGO.Length; i++)
		{
			NGUITools.SetActive(monsterGO[i].playerGO, false);
		}
		
		SelectBuy();
		 
		 NGUITools.SetActive(monsterGO[monIndex].playerGO, true);
		 
		}
		
	}
	
	
	void LoadFirstLevel (string _level) 
	{
		 // Locked characters cannot start a level, and the index is saved before loading.
		 if(monsterGO[monIndex].buyPlayer)
		{
			 SaveParams();
			 Application.LoadLevel(_level);
			 
		}
		
	}
	
	void SaveParams () {
	
		 
		 
		 PlayerPrefs.SetInt("monIndex", monIndex);
		 
	}
	



/// <summary>
/// Per-character inspector data; colIndex and wpIndex hold names, and wpcontrol reads wpIndex to
/// choose a weapon.
/// </summary>
[System.Serializable]
public class PlayersClass
{
	public GameObject playerGO;
	
	public string playerName;
	
    public string colIndex = "Color1";
	
	public string wpIndex = "Axe01";
	
	public int costPlayer;
	
	public bool buyPlayer;
}

}
