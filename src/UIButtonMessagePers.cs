/*
 * On click, sends a Pers message carrying idPers to target, or to this object when target is
 * unset.
 */
using UnityEngine;

public class UIButtonMessagePers : MonoBehaviour
{
	public GameObject target;
	public int idPers=0;
	
	void OnClick () { if (enabled) Send(); }
	
	void Send ()
	{
		if (string.IsNullOrEmpty(idPers.ToString())) return;
		
		if (target == null) target = gameObject;
		target.SendMessage("Pers", idPers, SendMessageOptions.DontRequireReceiver);
	}
}
