/*
 * Hides its object three seconds after each enable; on first activation, Start hides it after 0.1
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class DontMoney : MonoBehaviour 
{
	
	void Start () {
		StartCoroutine (WaitTimeWork(0.1f));
	}
	
	void OnEnable () {
	
		StartCoroutine (WaitTimeWork(3.0f));
	}
	
	IEnumerator WaitTimeWork (float _time) {
		yield return new WaitForSeconds (_time);
			NGUITools.SetActive(gameObject, false);
		}
}
