/*
 * Drives one shop item button: it shows the price, marks the item bought from saved prefs, and on
 * click hands the item to BuyApply. The object's tag names the product category, and id and cost
 * come from the inspector. The tag must match one of the category names BuyApply compares against.
 */
using UnityEngine;

public class BtnShopClick : MonoBehaviour {
	public GameObject galochka;
	public GameObject lblCost;
	
	public int id;
	
	public int cost;
	
	public bool selectProduct;
	public bool buyProduct;

	public string idGamePrefab = "2";
	
	
	
	public void OnEnable ()
	{
		lblCost.GetComponent<UILabel>().text = cost.ToString();
		SelectAndBay();
	}
	
 public void SelectAndBay () {
	 galochka.SetActive(false);
	 
	 // This key matches the one BuyApply.BuyBtn writes. For example, prefix "2", tag "Hat" and id
	 // 3 give "2payHat3".
	 if(PlayerPrefs.HasKey(idGamePrefab + "pay" + gameObject.tag + id))
		{
		
		try{
			
				buyProduct = bool.Parse(PlayerPrefs.GetString(idGamePrefab + "pay" + gameObject.tag + id));
				
				lblCost.SetActive(false);
			}
			catch
			{
				Debug.LogError(gameObject.tag + PlayerPrefs.GetString(idGamePrefab + "pay" + gameObject.tag + id) + buyProduct);
				
			}
		
		}	
		
		// If the key is missing or unparsable, buyProduct keeps its previous value.
		if(!buyProduct)
		{
			lblCost.SetActive(true);
		}
 }
 
 
	void OnClick ()
	{
		if (enabled)

		{
			// Clears the mark on every shop button so that only the clicked one shows it.
			BtnShopClick[] BSC = FindObjectsOfType(typeof(BtnShopClick)) as BtnShopClick[];
			
			foreach(BtnShopClick pp in BSC)
			{
				pp.galochka.SetActive(false);
			}
			galochka.SetActive(true);
			
		GameObject _buyApply = GameObject.Find("_Shop");
		if(_buyApply)
			{
			
				if(buyProduct)
				{
					_buyApply.GetComponent<BuyApply>().ApplyProduct(gameObject.tag, id); 
				}
				else
				{
					_buyApply.GetComponent<BuyApply>().BuyProduct(gameObject.tag,id, cost); // передаем имя обьекта и данные о цене  

				
				}
				
			}
		}
	}
}
