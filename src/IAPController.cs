/*
 * Connects to in-app billing once and turns each successful purchase into an in-game reward. Awake
 * subscribes both result handlers before calling Init, so the connection result is not missed, and
 * keeps this object alive across scene loads so purchases that finish later are still handled. On
 * success, addIap maps the product id to coins, gems or both, and logs the purchase to the
 * Facebook SDK with a fixed US-dollar price; a failed purchase is only written to the log.
 */
using UnityEngine;

public class IAPController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	void Awake() {
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
		
		SA_Singleton<UM_InAppPurchaseManager>.instance.Init();
		DontDestroyOnLoad(gameObject); 
	}

	/// <summary>
	/// The product, price and currency lines are logging only; the reward depends on the product id
	/// alone.
	/// </summary>
	void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {
		
		if(result.isSuccess) {
			Debug.Log("Product " + result.product.id + " purchase Success");
			Debug.Log("Product " + result.product.id + " LocalizedPrice PRICE===" + result.product.LocalizedPrice);
			Debug.Log("Product " + result.product.id + " CurrencyCode PRICE===" + result.product.CurrencyCode);
			Debug.Log("Product " + result.product.id + " ActualPrice PRICE===" + result.product.ActualPrice);
			addIap(result.product.id);
		} else {
			Debug.Log("Product " + result.product.id + " purchase Failed");
		}
		
	}
	
	/// <summary>
	/// Product ids that match no case grant nothing and log nothing. Each case adds its currency
	/// first and then reports a fixed USD amount with a one-entry parameter dictionary.
	/// </summary>
	void addIap(string identify){
		switch(identify){
		case "gems20":
			GamePublic.addGems(20);
			
			var parameters = new System.Collections.Generic.Dictionary<string,object>();
			parameters["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.20gems"; 
			Facebook.Unity.FB.LogPurchase( 2.99f, "USD", parameters);
			break;
		case "gems40":
			GamePublic.addGems(40);
			
			var parameters2 = new System.Collections.Generic.Dictionary<string,object>();
			parameters2["com.renmetro.sandwichFCF3s"] = "com.renmetro.sandwichFCF3.40gems"; 
			Facebook.Unity.FB.LogPurchase( 4.99f, "USD", parameters2);
			break;
		case "gems100":
			GamePublic.addGems(100);
			
			var parameters3 = new System.Collections.Generic.Dictionary<string,object>();
			parameters3["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.100gems"; 
			Facebook.Unity.FB.LogPurchase( 9.99f, "USD", parameters3);
			break;
		case "gems250":
			GamePublic.addGems(250);
			
			var parameters4 = new System.Collections.Generic.Dictionary<string,object>();
			parameters4["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.250gems"; 
			Facebook.Unity.FB.LogPurchase( 19.99f, "USD", parameters4);
			break;
		case "coins2000":
			GamePublic.addCoins(2000);
			
			var parameters10 = new System.Collections.Generic.Dictionary<string,object>();
			parameters10["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.2000coins"; 
			Facebook.Unity.FB.LogPurchase( 2.99f, "USD", parameters10);
			break;
		case "coins4000":
			GamePublic.addCoins(4000);
			
			var parameters11 = new System.Collections.Generic.Dictionary<string,object>();
			parameters11["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.4000coins"; 
			Facebook.Unity.FB.LogPurchase( 4.99f, "USD", parameters11);
			break;
		case "coins10000":
			GamePublic.addCoins(10000);
			
			var parameters12 = new System.Collections.Generic.Dictionary<string,object>();
			parameters12["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.10000coins"; 
			Facebook.Unity.FB.LogPurchase( 9.99f, "USD", parameters12);
			break;
		case "coins25000":
			GamePublic.addCoins(25000);
			
			var parameters13 = new System.Collections.Generic.Dictionary<string,object>();
			parameters13["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.25000coins"; 
			Facebook.Unity.FB.LogPurchase( 19.99f, "USD", parameters13);
			break;
			
		// Bundles add coins and gems together: the first gives 50000 coins and 500 gems, the
		// second 150000 coins and 1500 gems.
		case "pack1":
			GamePublic.addCoins(50000);
			GamePublic.addGems(500);
			
			var parameters5 = new System.Collections.Generic.Dictionary<string,object>();
			parameters5["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.pack1"; 
			Facebook.Unity.FB.LogPurchase( 49.99f, "USD", parameters5);
			break;
		case "pack2":
			GamePublic.addCoins(150000);
			GamePublic.addGems(1500);
			
			var parameters6 = new System.Collections.Generic.Dictionary<string,object>();
			parameters6["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.pack2"; 
			Facebook.Unity.FB.LogPurchase( 99.99f, "USD", parameters6);
			break;
		case "startpacker":
			Debug.Log("co0 chay vao day kooooooooooooooooo");
			// This starter pack pays out only while the remove-ads flag is unsaved, and it then
			// saves that flag. A repeat purchase therefore grants nothing and is not reported to
			// Facebook.
			if( !GamePublic.isSaveRemoveAds()){
				GamePublic.addCoins(2500);
				GamePublic.addGems(25);
				GamePublic.saveRemoveAds();
				var parameters7 = new System.Collections.Generic.Dictionary<string,object>();
				parameters7["com.renmetro.sandwichFCF3"] = "com.renmetro.sandwichFCF3.startpaker"; 
				Facebook.Unity.FB.LogPurchase( 4.99f, "USD", parameters7);	
			}
			
			break;
		}
	}
	
	/// <summary>
	/// The connection result is only logged; purchase handling does not check it.
	/// </summary>
	void OnBillingConnectFinishedAction(UM_BillingConnectionResult result) {
		if(result.isSuccess) {
			Debug.Log("UM Connected");
		} else {
			Debug.Log("Failed to connect");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
