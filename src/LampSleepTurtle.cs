/*
 * Toggles the turtle between "Sleep" and "DontSleep" on each Lamp call; the first call sends
 * "Sleep".
 */
using UnityEngine;

public class LampSleepTurtle : MonoBehaviour 
{


	bool downSleep;//если true выкл, если false вкл
	
	public GameObject cat;

	void Lamp () 
	{
	
		if(!downSleep)
		{
			downSleep=true;
			
			cat.GetComponent<GameLogicsTurtle>().BtnPress("Sleep");
			
			
		}
		else
		{
			downSleep=false;
			
			cat.GetComponent<GameLogicsTurtle>().BtnPress("DontSleep");
		}
	}
	
}
