/*
 * Each Lamp call alternates the hamster logic between "Sleep" and "DontSleep", beginning with
 * "Sleep".
 */
using UnityEngine;

public class LampSleepHoma : MonoBehaviour {

	
	
	bool downSleep;//если true выкл, если false вкл
	
	public GameObject cat;

	void Lamp () 
	{
		if(!downSleep)
		{
			downSleep=true;
			
			cat.GetComponent<GameLogicsHoma>().BtnPress("Sleep");
			
			
		}
		else
		{
			downSleep=false;
			
			cat.GetComponent<GameLogicsHoma>().BtnPress("DontSleep");
			
		}
	}
}
