/*
 * Runs the shop's preview, purchase and apply flow, and restores saved cosmetic choices. Awake
 * caches every MenuInt and reapplies each category's saved index from PlayerPrefs. A shop button
 * calls BuyProduct or ApplyProduct, which store the pending product and id and show it at once
 * without saving. BuyBtn or ApplyBtn then saves the choice and sends Shop to ShopGO. ShopGO's
 * closing path calls LoadProduct, so an unsaved preview is replaced by the saved state.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Sound")]
public class BuyApply : MonoBehaviour
{
	public AudioClip audioClip;
	public GameObject dontMoney;
	
	public GameObject ShopGO;
	public GameObject btnBuy;
	public GameObject btnApply;
	public GameObject lblMoney;
	
	
	public string product;
	public int id;
	public int money;
	
	/// <summary>
	/// Each array is indexed by the saved or clicked id, and an id at or beyond the array's length
	/// throws.
	/// </summary>
	public Product[] wall;
	public Product[] floor;
	public Product[] carpet;
	public Product[] hat;
	public Product[] collar;
	public Product[] catSkin;
	public Product[] goPlay;
	
	private MenuInt[] MIs;

    public string idGamePrefab = "2";
	
	
	public float volume = 1f;
	
	public float pitch = 1f;
	
	
		[System.Serializable]
	public class Product
	{
		public GameObject _go;
		public Texture _bumpMap;
	}
	
	void Awake () {
		MIs = FindObjectsOfType(typeof(MenuInt)) as MenuInt[];
		LoadProduct();
	}
	
	
	/// <summary>
	/// Keys that were never set read as 0, so each category starts at its first entry.
	/// </summary>
	public void LoadProduct () {
		SelectProdukt("Wall", PlayerPrefs.GetInt(idGamePrefab + "Wall")); 
		SelectProdukt("Floor", PlayerPrefs.GetInt(idGamePrefab + "Floor")); 
		SelectProdukt("Carpet", PlayerPrefs.GetInt(idGamePrefab + "Carpet")); 
		SelectProdukt("Hat", PlayerPrefs.GetInt(idGamePrefab + "Hat")); 	
		SelectProdukt("Collar", PlayerPrefs.GetInt(idGamePrefab + "Collar")); 	
		SelectProdukt("Skin", PlayerPrefs.GetInt(idGamePrefab + "Skin")); 
		SelectProdukt("Play", PlayerPrefs.GetInt(idGamePrefab + "Play")); 			
	}
	
	// Изменения 
	
	void SelectProdukt(string _product, int _cnt){
		
			// Names not listed below do nothing. Wall, Floor, Carpet and Skin swap the renderer's
			// main texture to the entry's _bumpMap. Carpet, Hat and Collar first hide every entry
			// and then show only the chosen one.
			if(_product == "Wall"){
				Debug.Log(PlayerPrefs.GetInt(idGamePrefab + "Wall"));
				wall[_cnt]._go.renderer.material.mainTexture = wall[_cnt]._bumpMap;
			}
			
			if(_product == "Floor"){
				Debug.Log(PlayerPrefs.GetInt(idGamePrefab + "Floor"));
				floor[_cnt]._go.renderer.material.mainTexture = floor[_cnt]._bumpMap;
			}
			
			if(_product == "Carpet"){
				Debug.Log(PlayerPrefs.GetInt(idGamePrefab + "Carpet"));
				for(int i = 0; i < carpet.Length; i++){
					carpet[i]._go.SetActive(false);
				}
				carpet[_cnt]._go.SetActive(true);
				carpet[_cnt]._go.renderer.material.mainTexture = carpet[_cnt]._bumpMap;
			}
			
			if(_product == "Hat"){
				
				for(int i = 0; i < hat.Length; i++){
					hat[i]._go.SetActive(false);
				}
				hat[_cnt]._go.SetActive(true);
			}
			if(_product == "Collar"){
				
				for(int i = 0; i < collar.Length; i++){
					collar[i]._go.SetActive(false);
				}
				collar[_cnt]._go.SetActive(true);
			}
			
			if(_product == "Skin"){
				catSkin[_cnt]._go.renderer.material.mainTexture = catSkin[_cnt]._bumpMap;	 
					 ProductSkin[] PS = FindObjectsOfType(typeof(ProductSkin)) as ProductSkin[];
	
				foreach(ProductSkin pp in PS)
				{
					pp.SelectAndBay();
				}	 
			} 
			if(_product == "Play"){
				
					 // Play changes no visuals here; it only passes the index to each GamesPlay
					 // through BayUpdate.
					 GamesPlay[] GP = FindObjectsOfType(typeof(GamesPlay)) as GamesPlay[];
	
				foreach(GamesPlay pp in GP)
				{
					pp.BayUpdate(_cnt);
				}	 
			} 
			
	}
	
	
	
	 /// <summary>
	 /// Preview only: it shows the buy button and the price and applies the item, but nothing is
	 /// saved until BuyBtn runs.
	 /// </summary>
	 public void BuyProduct(string _product, int _id, int _money){ //передаем данные Продукта
		NGUITools.SetActive(btnApply, false);
		NGUITools.SetActive(btnBuy, true);
		NGUITools.SetActive(lblMoney, true);
		lblMoney.GetComponent<UILabel>().text = _money.ToString()+ "$";
		
		// получаем данные о цене
		product = _product;
		id = _id;
		money = _money;
		
		SelectProdukt(_product, _id);
		Debug.Log("Buy" + _product + _id + _money);
	}
	
	/// <summary>
	/// For an item already bought, this shows the apply button instead of the price and previews
	/// the item.
	/// </summary>
	public void ApplyProduct(string _product, int _id){ //передаем данные Продукта
		NGUITools.SetActive(btnBuy, false);
		NGUITools.SetActive(lblMoney, false);
		NGUITools.SetActive(btnApply, true);
		Debug.Log("ApplyClose" + _product + _id);

		
		product = _product;
		id = _id;
		
		SelectProdukt(_product, _id);
		
		Debug.Log("Apply");
		
	}
	
	/// <summary>
	/// Uses the product, id and money stored by the last BuyProduct call. For example, with a
	/// balance of 100 and a cost of 30, 70 is handed to every cached MenuInt, the item is marked
	/// paid and selected, and the shop is toggled.
	/// </summary>
	public void BuyBtn () {
		int _money = PlayerPrefs.GetInt(idGamePrefab + "Money");
		if(_money >= money)
		{
			_money-=money;
			foreach (MenuInt MI in MIs) MI.CntInt("Money", _money);
		
		PlayerPrefs.SetInt (idGamePrefab + gameObject.tag, id);
		Debug.Log("BuyClose" + product + id + "Cost = " + money +"; Est = "+ _money);
			PlayerPrefs.SetString(idGamePrefab + "pay" + product + id, "true"); 
		Debug.Log("pay" + product + id + " = " + PlayerPrefs.GetString(idGamePrefab + "pay" + product + id));
		
		 PlayerPrefs.SetInt (idGamePrefab + product, id);
			 
			 ShopGO.SendMessage("Shop", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			Debug.Log("Dont money");
			NGUITools.PlaySound(audioClip, volume, pitch);
			NGUITools.SetActive(dontMoney, true);
		}
		 
	}
	
	public void ApplyBtn () {
		 PlayerPrefs.SetInt (idGamePrefab + product, id);
		 ShopGO.SendMessage("Shop", SendMessageOptions.DontRequireReceiver);
	}
}
