/*
 * Start button: a click either enables tilt control on game and hides the button, or, when replay
 * is set, reloads the current scene.
 */
using UnityEngine;


public class StartGame : MonoBehaviour {
	
	
	
	public Trigger trigger;
	public GameObject game;
	public bool replay= false;


	void OnClick ()
	{
		if (enabled)
		{
			if (trigger == Trigger.OnClick) 
			{
				if(!replay)
				{
					game.GetComponent<_Gyroscope>().StartGyroscope();
					NGUITools.SetActive(gameObject,false);
				}
				else
				{
					Application.LoadLevel(Application.loadedLevel); 
				}
			}
		}
	}
	
	public enum Trigger
	{
		OnClick,
	}
}
