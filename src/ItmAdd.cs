/*
 * At start, instantiates each item prefab under rootGrid, then resets the scroll panel and lays
 * out the grid.
 */
using UnityEngine;

public class ItmAdd : MonoBehaviour {

	
	public GameObject rootGrid;
	
	public GameObject[] item;
	
	// Use this for initialization
	void Start () {
		
		for(int i = 0; i < item.Length; i++){
			
			NGUITools.AddChild(rootGrid, item[i]);	
		}
		rootGrid.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
		

		 rootGrid.GetComponent<UIGrid>().Reposition();
	}
	

}
