/*
 * Each method only logs its own name; none returns a value or changes state.
 */
using UnityEngine;

public class HomaLogic : MonoBehaviour {
	
	
	void Play1(){
		
		Debug.Log("Play1");
	}
	
	void Play2(){
		Debug.Log("Play2");
		
	}
	void Play3(){
		
		Debug.Log("Play3");
	}
	
	void Meat(){
		Debug.Log("Meat");
	}
	
	void Fish(){
		Debug.Log("Fish");
	}			
	
	void Milk(){
		Debug.Log("Milk");
	}
	
	void Heal(){
		Debug.Log("Heal");
	}
	

}
