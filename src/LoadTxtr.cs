/*
 * Assigns one randomly chosen texture from txr to this renderer's material at start.
 */
using UnityEngine;

public class LoadTxtr : MonoBehaviour 
{
	public Texture2D [] txr;

	// Use this for initialization
	void Start () 
	{
		// The int overload excludes the upper bound, so i is always a valid index; txr needs at
		// least one entry.
		int i=Random.Range(0,txr.Length);

		renderer.material.mainTexture=txr[i];
	}
}
