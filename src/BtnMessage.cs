/*
 * On an NGUI click, sends functionName with the string functionValue to target, or to target and
 * every descendant, without requiring a receiver.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BtnMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName = "ChangeWeapon";
	public string functionValue;
	public bool includeChildren = false;
	bool mStarted = false;

	void Start () { mStarted = true; }

	void OnClick () { if (enabled) Send(); }

	void Send ()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		// A null target falls back to this object, and the assignment persists for later clicks.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			Transform[] transforms = target.GetComponentsInChildren<Transform>();

			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				t.gameObject.SendMessage(functionName, functionValue, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, functionValue, SendMessageOptions.DontRequireReceiver);
		}
	}
}
