/*
 * A ChangeSkinPL message logs and puts the first texture of textureColor on this renderer.
 */
using UnityEngine;

public class pcolor : MonoBehaviour {

	public Texture[] textureColor;
	public wpplayer buttonInterface;
	
	void ChangeSkinPL ()
	 	{   
		Debug.Log("error");
		   renderer.material.mainTexture = textureColor[0];
		}

}
