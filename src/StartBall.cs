/*
 * Textures the ball with _bumpMap[SelectBall] from PlayerPrefs, at start or when UpdateBall is
 * called.
 */
using UnityEngine;

public class StartBall : MonoBehaviour {
	
	public Texture[] _bumpMap;
	
	void Start () 
	{
		UpdateBall();
	}
	
	public void UpdateBall()
	{
		int i=PlayerPrefs.GetInt ("SelectBall");
		gameObject.renderer.material.mainTexture=_bumpMap[i];
	}
}
