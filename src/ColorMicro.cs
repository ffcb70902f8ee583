/*
 * Watches touches and, when one ends, casts a ray from the pointer position into the scene. A hit
 * on the collider named "Micro" flips the micro flag, tints bGround red or white over 0.15
 * seconds, and starts or stops recording through the SingleMicrophoneCapture on the same object.
 */
using UnityEngine;

public class ColorMicro : MonoBehaviour {
	bool downMouse;
	public bool micro;

	public GameObject bGround;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount==0)
		{
			if(!downMouse)
			{
				downMouse = false;
			}
		}
		if(Input.touchCount>0)
		{
			for(int i=0;i<Input.touchCount;i++)
			{				
				if(Input.GetTouch(i).phase == TouchPhase.Began)
				{
					downMouse = true;
				}
				if(Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					downMouse = false;
					BtnMicro();
				}
			}
		}
	}
	void BtnMicro()
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			if(hit.collider.name=="Micro")
			{
				micro = !micro;
				Debug.LogError(hit.collider.name+"=="+gameObject.name+micro);
				ColorBtn(micro);
			}
		}
	}
	void ColorRed()
	{
		ColorBtn(true);
	}
	/// <summary>
	/// This is public, so other scripts can set the tint and recording directly. It does not change
	/// micro, so the next tap on "Micro" still flips whatever micro was before.
	/// </summary>
	public void ColorBtn(bool _micro)
	{
		
		if(_micro)
		{			
			TweenColor.Begin(bGround, 0.15f, Color.red);
			GetComponent<SingleMicrophoneCapture>().StartRec();
		}
		else
		{
			TweenColor.Begin(bGround, 0.15f, Color.white);
			GetComponent<SingleMicrophoneCapture>().StopRec();
		}
		Debug.LogError("_micro"+_micro);
	}
}
