/*
 * Drives the gameplay purchase confirmation popup. showConfirmtionPopup pauses the game, spawns
 * ConfirmPopupGameplay and fills its name and price labels from the clicked button's name.
 * BuyItemUpgrade charges GamePublic.upgradeItem in coins or gems, saves the next upgrade level and
 * refreshes the PowerManager found in Start. If funds are short it opens the matching shop
 * instead. Either way it ends in closePopup, which advances the help tutorial or resumes the game.
 */
using UnityEngine;
using System.Collections.Generic;


public class ConfirmPopupControler : MonoBehaviour {

	public UILabel title, price;
	public GameObject iconCoin, iconGem;

	/// <summary>
	/// Found by its clone name in Start; power stays unassigned if no PowerPanel(Clone) exists at
	/// that moment.
	/// </summary>
	GameObject PowerPanel;
	PowerManager power;
	static Dictionary<string,int> cp;

	// Use this for initialization
	void Start () {

		PowerPanel = GameObject.Find ("PowerPanel(Clone)");
		if (PowerPanel != null) {
			power=PowerPanel.GetComponent<PowerManager> ();
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void closePopup(){

		GamePublic.soundClick ();
		// The help tutorial takes priority over resuming; without a PlayGameController the popup
		// is only destroyed.
		if (GameObject.Find ("PlayGameController") != null) {
			PlayGameController playGameController = GameObject.Find ("PlayGameController").GetComponent<PlayGameController> ();
			if (PlayGameController.isHelp) {
				playGameController.nextHelpDayFour ();
			} else if (GamePublic.currentState == GamePublic.GameState.GamePause) {
				playGameController.GameResume ();
			}
		}
		Destroy (gameObject);
	}

	public void showConfirmtionPopup(GameObject btnClicked){
		GamePublic.currentState = GamePublic.GameState.GamePause;

		GameObject popup = Instantiate (Resources.Load ("Prefab/ConfirmPopupGameplay"), Vector3.one, Quaternion.identity) as GameObject;

		GameObject lblName = popup.transform.FindChild ("LabelName").gameObject;
		UILabel item_name = lblName.GetComponent<UILabel> ();

		GameObject lblPrice = popup.transform.FindChild ("LabelPrice").gameObject;
		UILabel item_price = lblPrice.GetComponent<UILabel> ();

		// A button name not listed here leaves the prefab's label text unchanged. These price
		// strings are only displayed; nothing here reads them back.
		switch (btnClicked.transform.name) {
		case "BtnFreeeze":
			item_name.text = "Freeze clients patience for 5 secs.";
			item_price.text = "1";
			break;
		case "BtnRestock":
			item_name.text = "Restock all your food ingredients.";
			item_price.text = "2";
			break;
		case "FastMaker":
			item_name.text = "Sever all of client instantly.";
			item_price.text = "3";
			break;
		}

		GameObject panel = GameObject.Find ("Panel");
		popup.transform.parent = panel.transform;
		popup.transform.localScale = new Vector3 (1f, 1f, 1f);
		// Local scale and position are set after parenting, so they are relative to the panel.
		popup.transform.localPosition = Vector3.one;
		popup.SetActive (true);

	}

	public void BuyItemUpgrade(){
		AudioClip sfxClick = (AudioClip)Resources.Load ("Sound/click", typeof(AudioClip));
		NGUITools.PlaySound (sfxClick);

		// "c" selects coins; any other value selects gems.
		if (GamePublic.typeMoney == "c") {
			// With 50 coins and upgradeItem 30, 30 are deducted, leaving 20. With 20 coins the
			// coin panel opens and nothing is charged.
			if (GamePublic.getCoins () >= GamePublic.upgradeItem) {
				AudioClip purchase = (AudioClip)Resources.Load ("Sound/coin_purchase_upgrade", typeof(AudioClip));
				NGUITools.PlaySound (purchase);

				GamePublic.addCoins (-GamePublic.upgradeItem);

				// Stores cityUpgradeItem + 1 under a key ending in "currentupdatelv" plus the item
				// type, for example "currentupdatelv2" for type 2.
				ES2.Save (GamePublic.cityUpgradeItem+1, GamePublic.sceneObjectFile + "?tag=currentupdatelv" + GamePublic.typeUpgradeItem); 

				upgradeManager.buyItem();


				// Re-evaluates whether this item type can still be bought and what it costs in
				// gems after the purchase.
				power.checkCanBuy (GamePublic.typeUpgradeItem);
				power.checkPriceGems (GamePublic.typeUpgradeItem);

			} else {
				GamePublic.openCoinPanel ();
			}
		} else {


			if (GamePublic.getGems () >= GamePublic.upgradeItem) {
				AudioClip purchase =
					(AudioClip)Resources.Load ("Sound/coin_purchase_upgrade", typeof(AudioClip));
				NGUITools.PlaySound (purchase);

				GamePublic.addGems (-GamePublic.upgradeItem);

				ES2.Save (GamePublic.cityUpgradeItem + 1, GamePublic.sceneObjectFile + "?tag=currentupdatelv" + GamePublic.typeUpgradeItem); 

                upgradeManager.buyItem();
				power.checkCanBuy (GamePublic.typeUpgradeItem);
				power.checkPriceGems (GamePublic.typeUpgradeItem);

			} else {
				GamePublic.openGemPanel ();
			}
		}

		// Runs after a purchase and after a shortfall alike, so the popup always closes.
		closePopup ();



	}
}
