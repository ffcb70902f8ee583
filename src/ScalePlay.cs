/*
 * Resets the scale to 10 on every axis each frame, overriding other changes.
 */
using UnityEngine;

public class ScalePlay : MonoBehaviour {
    void Start () {
	}

	void Update () {
        transform.localScale = new Vector3(10, 10, 10);
    }
}
