/*
 * Alternates "Sleep" and "DontSleep" commands to the owl's logic on successive Lamp calls,
 * starting with "Sleep".
 */
using UnityEngine;

public class LampSleepOwl : MonoBehaviour 
{

	
	bool downSleep;//если true выкл, если false вкл
	
	
	public GameObject cat;

	void Lamp () 
	{
		if(!downSleep)
		{
			downSleep=true;
			
			cat.GetComponent<GameLogicsOwl>().BtnPress("Sleep");
			
			
		}
		else
		{
			downSleep=false;
			
			cat.GetComponent<GameLogicsOwl>().BtnPress("DontSleep");
		}
	}
}
