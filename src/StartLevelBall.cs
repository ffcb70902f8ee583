/*
 * Loads the scene at build index 1 whenever LevelStart is invoked.
 */
using UnityEngine;

public class StartLevelBall : MonoBehaviour 
{
	
	
	//Когда лежит фон с логотипом
	void LevelStart()
	{
	
		Application.LoadLevel(1);	
	}


}
