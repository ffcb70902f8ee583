/*
 * Message handlers: Me loads the scene named Me, and LevelRun only logs.
 */
using UnityEngine;

public class LLoad : MonoBehaviour {
	
	void Me()
	{
		Application.LoadLevel("Me");
		Debug.Log("Me");
	}
	
	void LevelRun()
	{
		Debug.Log("LevelRun");
	}
}
