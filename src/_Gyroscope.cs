/*
 * After StartGyroscope, tilts this object about x and z each frame from device acceleration,
 * stopping the tilt at limits set by rotateX and rotateY.
 */
using UnityEngine;

public class _Gyroscope : MonoBehaviour
{
	
	private Vector3 dir;   
	public float speed = 10.0f;
	public float rotateX=5.0f;
	public float rotateY=5.0f;
	private float mX;
	private float mY;

	private bool gyroscope;
	
	public void StartGyroscope()
	{
		gyroscope=true;
	}

    void Update()
	{
		if (!gyroscope) return;
		
		// Calculate dir based on the tilt of the device
        dir = Vector3.zero;
		
		dir.x = Input.acceleration.y;
		dir.z = -Input.acceleration.x;
		
		if (dir.sqrMagnitude > 1)
			dir.Normalize();
		
		mX = transform.eulerAngles.x;
		mY = transform.eulerAngles.z;
		
		// Euler angles wrap to 0..360, so small negative tilts read near 360; each axis blocks
		// further motion outward past its limit but allows motion back.
		if(mX>rotateX && mX<360-rotateX*2 && dir.x>0)
			dir.x=0f;
		if(!(mX>=0 && mX<=rotateX*2 || mX>360-rotateX && mX<=360))
			if(dir.x<0)
				dir.x=0f;
		
		if(mY>rotateY && mY<360-rotateY*2 && dir.z>0)
			dir.z=0f;
		if(!(mY>=0 && mY<=rotateY*2 || mY>360-rotateY && mY<=360))
			if(dir.z<0)
				dir.z=0f;
		
		
		// Multiple the normalized direction by the speed
        dir *= Time.deltaTime * speed;
		
		transform.eulerAngles =new Vector3 (mX+dir.x,0,mY+dir.z);
		
    }
}
