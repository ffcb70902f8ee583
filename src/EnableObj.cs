/*
 * Sets target active to enObj at start; an EnObj message flips enObj and reapplies it.
 */
using UnityEngine;

public class EnableObj : MonoBehaviour {

	public bool enObj;
	public GameObject target;
	
	void Start ()
	{
		NGUITools.SetActive(target, enObj);
	}
	
	void EnObj()
	{
		Debug.Log(enObj);
		enObj=!enObj;
		Start();
	}
}
