/*
 * Shows the seconds left in a countdown. It stores an absolute end time, so the label redraws
 * every frame from the real clock.
 */
using UnityEngine;
	
public class LblTime : MonoBehaviour 
{
	UILabel _ulbl;//для отсчета времени
	float _timelbl;//time=время, lbl=label

	public GameObject playButton;
	public GameObject backGrPic;

    void Start()
    {
        _ulbl = this.GetComponent<UILabel>();
    }

	public void TimeLbl(float _time)
	{
		_timelbl =  _time + Time.time;
	}

	//Запускает отсчет на экране
	void Update()
	{

		// With an end time of 15 at Time.time 12, the label shows 3.
		float _cool = _timelbl - Time.time;

		_ulbl.text = _cool.ToString("#");


		// Once time runs out, it re-enables the button's clicks and background and hides itself.
		if(_cool < 0)
		{
			playButton.collider.enabled = true;

            NGUITools.SetActive(backGrPic, true);//включение фона
            NGUITools.SetActive(this.gameObject, false);//выключение времени

		}

	}
 
}
