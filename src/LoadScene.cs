/*
 * Acts as a splash screen, waiting waitTime seconds after the scene starts before loading the
 * scene at build index 1.
 */
using UnityEngine;
using System.Collections;

//В данном случае сама сцена контролирующая загрузку сцены
public class LoadScene : MonoBehaviour 
{
	
	public float waitTime=5f;

	IEnumerator Start()
	{
		//ждем заданное, время
		yield return new WaitForSeconds(waitTime);
		
		//Затем загружаем сцену
		Application.LoadLevel(1);
				
	}

}
