/*
 * Toggles between the shop and game views whenever it receives Shop. Start hides the shop and
 * records the camera's rotation. Opening shows sEnable, hides gEnable and turns the camera to yaw
 * rotateLeft. Closing reapplies every BuyApply's saved products, restores the camera and swaps the
 * panels back.
 */
using UnityEngine;

public class ShopGO : MonoBehaviour {
	
	
	public GameObject sEnable;
	
	public GameObject gEnable;
	
	public Camera cam;
	
	public float rotateLeft = 220f;
	
	private Vector3 camRot;
	
	bool _shop;
	
	void Start () {
		NGUITools.SetActive(sEnable, _shop);
		camRot = cam.transform.eulerAngles;
	}
	
	void Shop () {
		
		_shop = !_shop;
		
		if (_shop) {
		NGUITools.SetActive(sEnable, _shop);
		NGUITools.SetActive(gEnable, !_shop);
		
		cam.transform.eulerAngles = new Vector3(0f, rotateLeft, 0f);
		}	
		
		else {
			BuyApply[] BAs = FindObjectsOfType(typeof(BuyApply)) as BuyApply[];
		for (int i = 0; i < BAs.Length; i++)
		{
			BAs[i].LoadProduct();
		}	
			
			
			
			cam.transform.eulerAngles = camRot;
		NGUITools.SetActive(sEnable, _shop);
		
		NGUITools.SetActive(gEnable, !_shop);
		
		Debug.Log(_shop);
		
		}
	}
	
	
}
