/*
 * Optionally wipes all saved PlayerPrefs at start, and loads scenes by name.
 */
using UnityEngine;

public class LogicStart : MonoBehaviour {
	
	
	public bool dellKey;
	
	void Start () {
		if(dellKey){
			PlayerPrefs.DeleteAll();
		}
		
	}

	
	 void LLevelName (string _levelName) {
		Application.LoadLevel(_levelName);
		
	}
	

}
