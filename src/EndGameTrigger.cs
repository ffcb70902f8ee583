/*
 * Times the level from Start; when anything enters the trigger, it is destroyed, the elapsed
 * seconds are graded into a medal, and both are saved as "time|medal" under the level name.
 */
using UnityEngine;

public class EndGameTrigger : MonoBehaviour {

	public GameObject YouWin;
	float _timeGame;
	float _time;
	int _medal;
	
	public int timeMedal3=30;
	public int timeMedal2=40;
	public int timeMedal1=50;

	void Start(){
		_time = Time.time;
	}

	void Update(){
		if(Input.GetKeyUp (KeyCode.Escape)){ //exit to menu
			Application.LoadLevel(0);
		}
		_timeGame = Time.time - _time;

	}
	

	void OnTriggerEnter(Collider other) {
		Destroy (other.gameObject);
		
		// Checks the fastest threshold first: 35 seconds misses 30 but beats 40, so the medal is
		// 2.
		if (_timeGame<timeMedal3){
			_medal=3;	
		}else if(_timeGame<timeMedal2){
			_medal=2;	
		}else if(_timeGame<timeMedal1){
			_medal=1;	
		}else{
			_medal=0;
		}
		PlayerPrefs.SetString(Application.loadedLevelName,_timeGame+"|"+_medal);
		Debug.Log(Application.loadedLevelName + "  " + _timeGame + "   " + _medal);
		
		
		//MENU
		if(YouWin){
			YouWin.SetActive(true);	
		}
        
        

	}
}
