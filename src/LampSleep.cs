/*
 * Each Lamp call alternates between sending Sleep and DontSleep to the cat's GameLogics, starting
 * with Sleep.
 */
using UnityEngine;

public class LampSleep : MonoBehaviour {

	bool downSleep;
	
	public GameObject cat;
	
	void Lamp () {
	
		if(!downSleep){
			downSleep = true;
		cat.GetComponent<GameLogics>().BtnPress("Sleep");
		}
		else
		{
			downSleep = false;
		cat.GetComponent<GameLogics>().BtnPress("DontSleep");
		}
			}
}
