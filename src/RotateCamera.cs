/*
 * Pans the camera along z and yaws it around y from touch drags, clamping both to ranges set in
 * the inspector.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {
	
	public float cameraLeft =0.9f;
	public float cameraRight =1.4f;
	public float rotateLeft =165.0f;
	public float rotateRight =190.0f;

	void Update ()
	{
		if(Input.touchCount>0)
		{
			for(int i=0; i<Input.touchCount; i++)
			{
				Vector2 _touch =  Input.GetTouch(i).deltaPosition;
				if(Input.GetTouch(i).phase==TouchPhase.Moved)
				{
					RightLeft(_touch.y);
					RotateRightLeft(_touch.x);
				}
			}
		}
		
	}
	
	/// <summary>
	/// A vertical drag moves z by -0.01 per pixel; for example, at z 1.0 a 20-pixel upward drag
	/// gives 0.8, which is clamped up to cameraLeft 0.9.
	/// </summary>
	void RightLeft(float _transform)
	{
		transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z-_transform*0.01f);
		if(transform.position.z<cameraLeft)
			transform.position = new Vector3(transform.position.x,transform.position.y,cameraLeft);
		else if(transform.position.z>cameraRight)
			transform.position = new Vector3(transform.position.x,transform.position.y,cameraRight);
		
		Debug.Log(transform.position.x);
	}
	
	void RotateRightLeft(float _transform)
	{
		transform.Rotate(0, _transform*0.1f,0);
		
		// eulerAngles.y lies in 0..360, so the default 165..190 range needs no wraparound;
		// clamping also zeroes x and z rotation.
		if(transform.eulerAngles.y<rotateLeft)
			transform.eulerAngles = new Vector3(0, rotateLeft,0);
		if(transform.eulerAngles.y>rotateRight)
			transform.eulerAngles = new Vector3(0, rotateRight,0);
	}
}
