/*
 * Represents one buyable restaurant decoration, identified by imageName. Ownership is an ES2 bool
 * stored under imageName, and checkBuyState reads it to hide the price and lock. Select clears
 * every object tagged RestaurantItem, highlights this item, and then either hides the panel's
 * purchase button and records the item as the newest of its kind, or shows that button. buyItem
 * saves ownership and records the item the same way.
 */
using UnityEngine;

public class MyRestaurantItems : MonoBehaviour
{
	public string imageName;
	public int	  price;
	public bool	  isBought;
	public bool	  isSelected;
	public GameObject textureSelect;
	public GameObject priceLabel;
	public GameObject unlock;
	public GameObject stouch;
	public MyRestaurantPanelController mrpc;
	// Use this for initialization
	void Start ()
	{
		checkBuyState ();
		isSelected = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	public void disableSelect(){
		isSelected = false;
		textureSelect.SetActive (false);
		stouch.SetActive (false);
	}
	public void Select(){
		
		AudioClip buttonClip = Resources.Load ("Sound/click", typeof(AudioClip)) as AudioClip;
		NGUITools.PlaySound (buttonClip);
		// Selecting an item that is already selected only plays the click.
		if (isSelected == false) {
			GameObject[] childObjects = GameObject.FindGameObjectsWithTag ("RestaurantItem");
			foreach(GameObject child in childObjects){
				MyRestaurantItems mri = child.GetComponent<MyRestaurantItems>();
				if(mri){
					mri.disableSelect();
				}
			}
			Debug.Log ("Selected " + imageName);
			isSelected = true;
			textureSelect.SetActive (true);
			stouch.SetActive (true);
			textureSelect.GetComponent<UITexture>().enabled = true;
			checkBuyState();
			if(isBought){
				mrpc.purchaseButton.SetActive(false);
				saveNewestItem();
			}else{
				mrpc.purchaseButton.SetActive(true);
			}
		}
	}
	public void checkBuyState(){
		// Ownership is only ever turned on here. A missing key leaves isBought as it was.
		if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=" + imageName)) {
			isBought= ES2.Load<bool>(GamePublic.sceneObjectFile+"?tag=" + imageName);
		}
		if (isBought) {
			Debug.Log("image name duoc mua:::::::::::::" + imageName);
			priceLabel.SetActive(false);
			unlock.SetActive(false);
		}
	}
	
	public void buyItem(){
		Debug.Log ("Đã mua " + imageName);
		ES2.Save<bool> (true, GamePublic.sceneObjectFile + "?tag=" + imageName);
		saveNewestItem ();
		checkBuyState();
	}
	public void saveNewestItem(){


		string tableName = string.Empty;
		// The type is the name minus its last digit, so "p3" gives "p". The four names ending in
		// 10 drop two characters, so "lb10" gives "lb".
		string typeOfItem = imageName.Substring (0, imageName.Length - 1);
		if (imageName == "lb10" || imageName == "p10" || imageName == "sb10" || imageName == "st10") {
			typeOfItem = imageName.Substring (0, imageName.Length - 2);
		}

		//trong trường hợp là bàn có cả màu và bộ sưu tập!
		if (imageName.Contains("tb")) {
			string[] nameParts = imageName.Split ('_');
			tableName = nameParts[0];
			typeOfItem = nameParts[1].Substring (0, nameParts[1].Length - 1);
		}



		// Any other type saves nothing.
		switch (typeOfItem) {
		case "tb":
			ES2.Save<string>(imageName,GamePublic.sceneObjectFile+"?tag=newestTable_" + tableName);
			break;
		case "tb1":
			ES2.Save<string>(imageName,GamePublic.sceneObjectFile+"?tag=newestTable_"+tableName);
			break;
		case "st":
			ES2.Save<string>(imageName,GamePublic.sceneObjectFile+"?tag=newestSmallTable");
			break;
		case "p":
			ES2.Save<string>(imageName,GamePublic.sceneObjectFile+"?tag=newestPlate");
			break;
		case "sb":
			ES2.Save<string>(imageName,GamePublic.sceneObjectFile+"?tag=newestSmallBowl");
			break;
		case "lb":
			ES2.Save<string>(imageName,GamePublic.sceneObjectFile+"?tag=newestLargerBowl");
			break;
		}

	}
	
}
