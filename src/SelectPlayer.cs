/*
 * Shows exactly one character object from pers: the first at start, then the one whose index
 * arrives in a Pers message.
 */
using UnityEngine;

public class SelectPlayer : MonoBehaviour {


	public GameObject[]	pers;
	
	void Pers(int _id)
	{
		Debug.Log("Pers"+_id);
		SelectPers(_id);
	}
	
	void Start()
	{
		for(int i=0; i<pers.Length; i++)
		{
			NGUITools.SetActive(pers[i],false);
		}
		NGUITools.SetActive(pers[0],true);
	}
	
	void SelectPers(int _id)
	{
		for(int i=0; i<pers.Length; i++)
		{
			NGUITools.SetActive(pers[i],false);
		}
		NGUITools.SetActive(pers[_id],true);
	}
	
}
