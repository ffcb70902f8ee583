/*
 * Cross-fades to a random clip from nameAnim, then repeats every time seconds.
 */
using UnityEngine;
using System.Collections;

public class AnimationRange : MonoBehaviour {
	
	public string[]	nameAnim;
	public int		cnt;
	public float time = 1f;
	
	void Start () 
	{
		StartCoroutine(Anim(time));
	}
	
	
	IEnumerator Anim(float _time)
	{
		// Random.Range with ints excludes the upper bound, so cnt is always a valid index.
		cnt=Random.Range(0,nameAnim.Length);
		animation.CrossFade(nameAnim[cnt],0.3f);
		yield return new WaitForSeconds(_time);
		StartCoroutine(Anim(_time));
	}
}
