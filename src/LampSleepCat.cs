/*
 * Flips between sleep and wake on each Lamp call, sending "Sleep" first because downSleep starts
 * false.
 */
using UnityEngine;

public class LampSleepCat : MonoBehaviour 
{
	
	bool downSleep;//если true выкл, если false вкл
	
	public GameObject cat;
	
	

	void Lamp () 
	{
		if(!downSleep)
		{
			downSleep=true;
			
			cat.GetComponent<GameLogicsCat>().BtnPress("Sleep");
			
			
		}
		else
		{
			downSleep=false;
			
			cat.GetComponent<GameLogicsCat>().BtnPress("DontSleep");
			
		}
	}
	

	
}
