/*
 * Turns horizontal touch drags into a text code that is shown on screen. Each frame, Update scans
 * every touch and logs its phase. On a move it appends a direction token. The cbool flags latch
 * the last direction, so a long drag adds its token only once.
 */
using UnityEngine;

public class AnimationPlay : MonoBehaviour {
	
	
	public bool[] cbool;
	 
	public string code = string.Empty;
	
	void Start () {
		
	}
	
	void Update()
	{
		if(Input.touchCount > 0)
		{
		 int i = 0;
		
		while (i < Input.touchCount) {
			Vector2  tpos = Input.GetTouch(i).deltaPosition; 
			if (Input.GetTouch(i).phase == TouchPhase.Began) { // Нажатие

                Debug.Log("Began"); 
			}

			if (Input.GetTouch(i).phase == TouchPhase.Ended) { // отпускание

                Debug.Log("End");
		
			}

			if (Input.GetTouch(i).phase == TouchPhase.Moved) { // если тащим палец

                Debug.Log("Move"); 
				
				// cbool needs at least two entries. Dragging right, right again, then left yields
				// "x-x".
				if (tpos.x > 0.3f && !cbool[0]) {
				code += "x";
					for(int j = 0; j < cbool.Length; j++){
						cbool[j] = false;
					}
					cbool[0] = true;
			}
			if (tpos.x < -0.3f && !cbool[1]) {
				code += "-x";
					for(int j = 0; j < cbool.Length; j++){
						cbool[j] = false;
					}
					cbool[1] = true;
			}
				
			}
			++i;
		}
		}
	}
	
	void OnGUI(){
		GUI.Label (new Rect (10, 100, 400, 300), code);
	}
}
