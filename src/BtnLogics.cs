/*
 * Greys out or restores the cat's action buttons from saved stats: each rule reads the float
 * "MeatPl" and the int "Money" from PlayerPrefs under the idGamePrefab prefix, then passes a
 * button name to every CatBtn, and only the CatBtn whose btn value matches that name reacts.
 */
using UnityEngine;

public class BtnLogics : MonoBehaviour 
{
	public GameObject play;
	public GameObject mouse;
	public GameObject ball;
	public GameObject meat;
	public GameObject milk;
	public GameObject fish;
	
	/// <summary>
	/// Filled once in Start, so Logic, BtnE and BtnD fail on a null array if they run before then.
	/// </summary>
	CatBtn [] CBs;
	public string idGamePrefab="2";
		
	void Start()
	{
		CBs=FindObjectsOfType(typeof(CatBtn)) as CatBtn[];
		LogicsBtns();
	}
	
	public void LogicsBtns()
	{

		Logic("Play");
		Logic("Mouse");
		Logic("Ball");
		Logic("Meat");
		Logic("Milk");
		Logic("Fish");
		Logic("Heal");
	}
	
	public void LogicsBtnsPlay()
	{
		BtnE("Play");
		BtnE("Mouse");
		BtnE("Ball");
	}
	
	public void Logic(string _nameBtn)
	{
		float _meat = PlayerPrefs.GetFloat(idGamePrefab+"MeatPl");
		int _money = PlayerPrefs.GetInt(idGamePrefab+"Money");
		
		// Play, Mouse and Ball are only ever disabled here; LogicsBtnsPlay or CatBtn after its
		// wait enables them again.
		if(_nameBtn=="Play"&&_meat<6)
		{
			BtnD(_nameBtn);
		}
	
		if(_nameBtn=="Mouse"&&_meat<5)
		{
			BtnD(_nameBtn);
		}
		
		if(_nameBtn=="Ball"&&_meat<4)
		{
			BtnD(_nameBtn);
		}
		
		if(_nameBtn=="Meat"&&_money<30)
		{
			BtnD(_nameBtn);
		}
		
		if(_nameBtn=="Milk"&&_money<50)
		{
			BtnD(_nameBtn);
		}
		
		if(_nameBtn=="Fish"&&_money<80)
		{
			BtnD(_nameBtn);
		}
		
		if(_nameBtn=="Heal"&&_money<10)
		{
			BtnD(_nameBtn);
		}
		
		if(_nameBtn=="Meat"&&_money>=30)
		{
			BtnE(_nameBtn);
		}
		
		if(_nameBtn=="Milk"&&_money>=50)
		{
			BtnE(_nameBtn);
		}
		
		if(_nameBtn=="Fish"&&_money>=80)
		{
			BtnE(_nameBtn);
		}
		
		if(_nameBtn=="Heal"&&_money>=10)
		{
			BtnE(_nameBtn);
		}
		
		// These checks run after the money checks so a "MeatPl" of exactly 100 wins: with Money 90
		// and MeatPl 100, Fish is first enabled and then disabled again.
		if(_nameBtn=="Meat"&&PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")==100)
		{
			BtnD(_nameBtn);
		}
		
		if(_nameBtn=="Milk"&&PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")==100)
		{
			BtnD(_nameBtn);
		}
		
		if(_nameBtn=="Fish"&&PlayerPrefs.GetFloat(idGamePrefab+"MeatPl")==100)
		{
			BtnD(_nameBtn);
		}
		
	}
	
	void BtnE(string _nameBtn)
	{
		foreach(CatBtn _cb in CBs)
		{
			_cb.BtnColorE(_nameBtn);
		}
	}
	
	void BtnD(string _nameBtn)
	{
		foreach(CatBtn _cb in CBs)
		{
			_cb.BtnColorD(_nameBtn);
		}
	}
}
