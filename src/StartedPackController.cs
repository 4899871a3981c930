/*
 * Starter-pack offer: it removes itself once ads removal is saved, closing it shows another popup,
 * and buying passes the pressed button's name to the purchase manager as the product id.
 */
using UnityEngine;

public class StartedPackController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (GamePublic.isSaveRemoveAds()){
			Destroy(this.gameObject);
		}
	}

	public void ClosedStarted() {
        GamePublic.soundClick();        
        GamePublic.showDontMissOutPopUp ();
		Destroy (gameObject);	
		
	}
	public void BuyStarted() {
        GamePublic.soundClick();        
        var p_id = UIButton.current.name;    
		UM_InAppPurchaseManager.instance.Purchase(p_id);		
	}	
}
