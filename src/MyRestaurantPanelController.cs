using UnityEngine;

/// <summary>
/// My-restaurant shop. Each category (Table, SmallTable, Plate, LargerBowl) has a grid of
/// RestaurantItem children named after it with "Grid", and an upgrade grid with "UpGrid".
/// </summary>
public class MyRestaurantPanelController : MonoBehaviour
{
	public GameObject purchaseButton;
	public string catolory;

	string[] catolories = { "Table", "SmallTable", "Plate", "LargerBowl" };

	public void showGridItems(string name)
	{
		showOnly(name, "Grid");
	}

	public void showUpGridItems(string name)
	{
		showOnly(name, "UpGrid");
	}

	void showOnly(string name, string grid)
	{
		foreach (string item in catolories)
		{
			transform.Find(item + grid).gameObject.SetActive(item == name);
		}
	}

	/// <summary>
	/// Called by purchaseButton: buys the selected item with coins, or opens the coin shop when the
	/// balance does not cover its price.
	/// </summary>
	public void purchaseItem()
	{
		foreach (GameObject child in GameObject.FindGameObjectsWithTag("RestaurantItem"))
		{
			MyRestaurantItems item = child.GetComponent<MyRestaurantItems>();
			if (item && item.isSelected)
			{
				if (GamePublic.getCoins() >= item.price)
				{
					GamePublic.addCoins(-item.price);
					item.buyItem();
				}
				else
				{
					GamePublic.openCoinPanel();
				}
				return;
			}
		}
	}
}
