/*
 * Builds a level at start by placing the starting block at the origin, then widthLevel platforms
 * in a row to its right at random heights.
 */
using UnityEngine;

public class GenerateLevel : MonoBehaviour 
{
	public Transform startGr;
	public Transform endGr;
	public Transform levelGr;

	public int widthLevel = 5;
	public int offsetY = 5;//Вариант уклона
	public float offsetX= 2f;

	// Use this for initialization
	void Start () 
	{
		//Создаем начальное строение
		Instantiate (startGr, new Vector3 (0f, 0f, 0f), Quaternion.identity);


		
		//Создаем ярус арены
		for (int i = 0; i < widthLevel; i++)
		{
			// x is i*(platformWidth+offsetX)+startWidth/2+platformWidth/2. With both widths at 1
			// and offsetX 2, the platforms sit at 1, 4 and 7. The int Random.Range gives y from 0
			// to offsetY-1.
			Instantiate (levelGr, new Vector3 
			             (i*(levelGr.localScale.x+offsetX)+(startGr.localScale.x/2+levelGr.localScale.x/2),
			              Random.Range(0,offsetY),0f), Quaternion.identity);
		}
		

		
		
	}
	
	
	void Update () 
	{
		
	}
}
