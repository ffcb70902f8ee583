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
		string[] a=PlayerPrefs.GetString(_nameLevelScene).Split('|');
		float b;
		try{
			b=float.Parse(a[0]);
		}catch
		{
			// A missing or unparsable time leaves the display untouched and skips the MaxLevel
			// update.
			return;
		}
	  
		if(startScene)
			time_GO.gameObject.GetComponent<UILabel>().text=b.ToString("#.#");
		else
			time_GO.gameObject.GetComponent<UILabel>().text="Time: "+ b.ToString("#.#");
		
		string _boolStar = a[1];
		switch(_boolStar)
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
		int i=PlayerPrefs.GetInt("MaxLevel");

		if(i<Application.loadedLevel)
			PlayerPrefs.SetInt("MaxLevel",Application.loadedLevel);
		
		
	}
	
}
