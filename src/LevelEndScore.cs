/*
 * When enabled, reads a saved time|stars string for a level, shows the time and activates up to
 * three stars, then raises MaxLevel to the current scene index if it is higher.
 */
using System;
using UnityEngine;

public class LevelEndScore : MonoBehaviour
{
	
	public GameObject star1_GO;
	public GameObject star2_GO;
	public GameObject star3_GO;
	public GameObject time_GO;
	
	public bool startScene;
	public string nameLevelScene = string.Empty;
	
	string _nameLevelScene;
	
	void OnEnable ()
	{
		if(startScene)
			_nameLevelScene=nameLevelScene;
		else
			_nameLevelScene=Application.loadedLevelName;
		
		// The key is the level scene name; for example "12.34|2" shows a time of 12.3 and
		// activates star1 and star2.
		string[] score=PlayerPrefs.GetString(_nameLevelScene).Split('|');
		float time;
		try{
			time=float.Parse(score[0]);
		}catch
		{
			// A missing or unparsable time leaves the display untouched and skips the MaxLevel
			// update.
			return;
		}
	  
		if(startScene)
			time_GO.GetComponent<UILabel>().text=time.ToString("#.#");
		else
			time_GO.GetComponent<UILabel>().text="Time: "+ time.ToString("#.#");
		
		switch(score[1])
		{
			case "3" :
				NGUITools.SetActive(star1_GO, true);
				NGUITools.SetActive(star2_GO, true);
				NGUITools.SetActive(star3_GO, true);
			break;
			case "2" :
				NGUITools.SetActive(star1_GO, true);
				NGUITools.SetActive(star2_GO, true);
			break;
			case "1" :
				NGUITools.SetActive(star1_GO, true);
			break;
		}
		int maxLevel=PlayerPrefs.GetInt("MaxLevel");

		if(maxLevel<Application.loadedLevel)
			PlayerPrefs.SetInt("MaxLevel",Application.loadedLevel);
		
		
	}
	
}
