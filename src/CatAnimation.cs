/*
 * Plays a reaction on the cat when this object is touched. Update turns touch phases into flags,
 * and when a touch ends BtnUpdate raycasts. If the ray hits this object, WaitTimeWork plays the
 * "strok" or "hit" animation with the matching sound, then returns to "idle1" after time seconds.
 */
using UnityEngine;
using System.Collections;

public class CatAnimation : MonoBehaviour
{
	public GameObject Cat;
	public AudioClip strok;
	public AudioClip hit;
	public bool downMouse;
	public bool downBtn;
	public bool moveBtn;
	public float time=2f;
	
	GameObject cat;

	void Awake()
	{
	}
	
	void Update()
	{
		// While downBtn is true, all touch input is ignored.
		if(downBtn)
		{
			return;
		}
		
		if(Input.touchCount==0&&!downMouse)
		{
			downMouse=false;
		}
		
		if(Input.touchCount>0)
		{
			for(int i=0; i<Input.touchCount; i++)
			{
				if(Input.GetTouch(i).phase==TouchPhase.Began)
				{
					downMouse=true;
					//Произведено событие нажатия на экран.
				}
				
				if(Input.GetTouch(i).phase==TouchPhase.Ended)
				{
					// moveBtn stays true from any Moved phase until the touch ends, so a drag of
					// any length counts as a stroke and a touch without movement counts as a hit.
					if(!moveBtn)
					{
						BtnUpdate(false);
					}
					else
					{
						BtnUpdate(true);
					}
					downMouse=false;
					moveBtn=false;
					downBtn=false;
					//Событие отпускания кнопки.
				}
				
				if(Input.GetTouch(i).phase==TouchPhase.Moved)
				{
					downBtn=false;
					moveBtn=true;
					//Палец перемещается.
				}
				
				if(Input.GetTouch(i).phase==TouchPhase.Stationary)
				{
					downMouse=false;
				}
			}
		}
	}
	
	void BtnUpdate(bool _move)
	{
	    RaycastHit hit;
	    // The ray starts at Input.mousePosition, not at the touch's own position.
	    var ray=Camera.main.ScreenPointToRay(Input.mousePosition);
 
	    if( Physics.Raycast(ray,out hit,Mathf.Infinity) && hit.collider.name==gameObject.name)
		{
			if(_move)
			{
				StartCoroutine(WaitTimeWork(time,"strok"));
			}
			else
			{
				StartCoroutine(WaitTimeWork(time,"hit"));
			}
		}
	}	
	
	IEnumerator WaitTimeWork(float _time,string _nameBtn)
	{
		Cat.animation.Play(_nameBtn);
		if(_nameBtn=="strok")
		{Cat.audio.clip=strok;}else{Cat.audio.clip=hit;}
		Cat.audio.Play();
		yield return new WaitForSeconds(_time);
		Cat.animation.Play("idle1");
	}
}
