/*
 * A tappable button of the cat game: when a touch ends it raycasts, and if it was hit it sends its
 * btn name to GameLogics on the "cat" object. Sleep toggles between sending "Sleep" and
 * "DontSleep". Every other button shows col, locks itself through downBtn and asks BtnLogics to
 * refresh all buttons. After time seconds it unlocks only if its name has a threshold that the
 * stats read before the press meet. BtnLogics locks and unlocks buttons through BtnColorD and
 * BtnColorE.
 */
using UnityEngine;
using System.Collections;

public class CatBtn : MonoBehaviour 
{
	public bool downMouse;
	public bool downBtn;
	public float time=2f;
	public Color col=Color.yellow;
	public Color colStart=Color.white;
	bool downSleep;
	GameObject cat;
	public string idGamePrefab="2";
	public enum Btn
	{
		Play,
		Mouse,
		Ball,
		Sleep,
		Chair,
		Meat,
		Milk,
		Fish,
		Heal,
		Toilet,
		Money,
		More,
		Hit
	}
	
	public Btn btn;
	
	void Awake()
	{
		gameObject.renderer.material.color=colStart;
		
		// GameLogics and BtnLogics are fetched from this object on every press, so it must carry
		// both.
		cat=GameObject.Find("cat");
	}
	
	void Update()
	{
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
					downMouse=false;
					BtnUpdate();
					//Событие отпускания кнопки.
				}
			}
		}
	}
	
	void BtnUpdate()
	{
	    RaycastHit hit;
	    var ray=Camera.main.ScreenPointToRay(Input.mousePosition);
 
	    if( Physics.Raycast(ray,out hit,Mathf.Infinity) && hit.collider.name==gameObject.name)
		{
		
			if(gameObject.name!="Sleep")
			{
				StartCoroutine(WaitTimeWork(time,gameObject.name));
			}
			else if(!downSleep)
			{
				downSleep=true;
				Debug.Log(downSleep);
				cat.GetComponent<GameLogics>().BtnPress("Sleep");
			}
			else
			{
				downSleep=false;
				Debug.Log(downSleep);
				cat.GetComponent<GameLogics>().BtnPress("DontSleep");
			}
			
		}
	}	
	
	IEnumerator WaitTimeWork(float _time,string _nameBtn)
	{
		// These values are read before BtnPress and the refresh, so the checks after the wait use
		// the values from before the press.
		float _meat=PlayerPrefs.GetFloat(idGamePrefab+"MeatPl");
		int _money=PlayerPrefs.GetInt(idGamePrefab+"Money");
		
		gameObject.renderer.material.color = col;
		downBtn=true;
		cat.GetComponent<GameLogics>().BtnPress(btn.ToString());
		cat.GetComponent<BtnLogics>().LogicsBtns();
		
		if(_nameBtn=="Meat"||_nameBtn=="Milk"||_nameBtn=="Fish")
		{
			cat.GetComponent<BtnLogics>().LogicsBtnsPlay();
		}
		
		yield return new WaitForSeconds(_time);
		
		// _nameBtn is the object's name, while BtnColorE compares against btn, so the button is
		// re-enabled only when both match. Names without a threshold, such as Chair, get no unlock
		// here.
		if(_nameBtn=="Play"&&_meat>=6)
		{
			BtnColorE(_nameBtn);
		}
	
		if(_nameBtn=="Mouse"&&_meat>=5)
		{
			BtnColorE(_nameBtn);
		}
		
		if(_nameBtn=="Ball"&&_meat>=4)
		{
			BtnColorE(_nameBtn);
		}
		
		if(_nameBtn=="Meat"&&_money>=30)
		{
			BtnColorE(_nameBtn);
		}
		
		if(_nameBtn=="Milk"&&_money>=50)
		{
			BtnColorE(_nameBtn);
		}
		
		if(_nameBtn=="Fish"&&_money>=80)
		{
			BtnColorE(_nameBtn);
		}
		
		if(_nameBtn=="Heal"&&_money>=10)
		{
			BtnColorE(_nameBtn);
		}
	}
	
	public void BtnColorE(string _nameBtn)
	{
		if(btn.ToString()==_nameBtn)
		{
			gameObject.renderer.material.color=colStart;
			downBtn=false;
		}
	}
	
	public void BtnColorD(string _nameBtn)
	{
		if(btn.ToString()==_nameBtn)
		{
			Debug.Log(_nameBtn+"BtnColorD");
			gameObject.renderer.material.color=col;
			downBtn=true;
		}
	}
}
