/*
 * Holds the weapon prefabs that wpcontrol picks by name index.
 */
using UnityEngine;

public class wpgroup : MonoBehaviour {
	
	public Transform[] weapons;
}
