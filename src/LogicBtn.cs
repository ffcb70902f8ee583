/*
 * Runs cooldown timers for bonus buttons: a BonusBtn message with an index string starts that
 * entry's countdown of _timelength seconds, and Update swaps its button for a countdown label
 * until the time passes.
 */
using UnityEngine;
using System;

public class LogicBtn : MonoBehaviour
{
	
	public string nameGame="cat";
	public BonusAddDay[] bonus;

	
	void Start () 
	{
		bonus[0]._departureTime=DateTime.Now.AddSeconds(bonus[0]._timelength);
	}
	
	void BonusBtn (string _btn)
	{		
		// _btn must parse as an index into bonus; a press while that countdown runs is ignored.
		if(!bonus[int.Parse(_btn)]._btnDisable)
		{
			bonus[int.Parse(_btn)]._btnDisable=true;
			bonus[int.Parse(_btn)]._departureTime=DateTime.Now.AddSeconds(bonus[int.Parse(_btn)]._timelength);
		}
	}
	
	void Update ()
	{
		for(int i = 0; i <bonus.Length; i++)
		{
			if(bonus[i]._btnDisable)
			{
				bonus[i]._travelTime=bonus[i]._departureTime-DateTime.Now;
				bonus[i]._time=(int)bonus[i]._travelTime.TotalSeconds;
				
				// boolBtn records whether the label or the button is showing, so each swap happens
				// once per transition instead of every frame.
				if(!bonus[i].boolBtn)
				{
					NGUITools.SetActive(bonus[i].backLbl, true);
					NGUITools.SetActive(bonus[i].backBtn, false);
					bonus[i].boolBtn=true;
					Debug.Log("1");
				}
				
				UILabel _lbl=bonus[i].backLbl.GetComponent<UILabel>();
				_lbl.text=bonus[i]._travelTime.Hours+" : "+bonus[i]._travelTime.Minutes+" : "+bonus[i]._travelTime.Seconds;	
				
				// Once the remaining time goes negative the entry re-enables, and on the next
				// frame the else branch restores the button.
				if(bonus[i]._time<0)
				{bonus[i]._btnDisable=false;}	
			}
			else if(bonus[i].boolBtn)
			{
				NGUITools.SetActive(bonus[i].backLbl, false);
				NGUITools.SetActive(bonus[i].backBtn, true);
				bonus[i].boolBtn=false;
				Debug.Log("2");
			}
		}
	}
	
	
	[Serializable]
	public class BonusAddDay
	{
		public string NameDay;
		public string Txt;
		public int Money=1;
		public int _timelength=10;
		public GameObject backBtn;
		public GameObject backLbl;
		public bool boolBtn;
		public bool _btnDisable;
		public DateTime _departureTime;
		public TimeSpan _travelTime;
		public float _time;
	}

}
