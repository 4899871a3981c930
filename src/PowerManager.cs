using UnityEngine;

/// <summary>
/// The upgrade (power) panel. Its items are the PowerPanelItem-tagged ShopItemManagers; its buy
/// button hands the selected one to the confirmation popup, whose BuyItemUpgrade pays for it.
/// </summary>
public class PowerManager : MonoBehaviour
{
	/// <summary>
	/// Called by the buy button. ShopItemManager.price is the price and priceString the money:
	/// "c" for coins, anything else gems.
	/// </summary>
	public void buyItem()
	{
		GamePublic.soundClick();
		foreach (GameObject item in GameObject.FindGameObjectsWithTag("PowerPanelItem"))
		{
			ShopItemManager shopItem = item.GetComponent<ShopItemManager>();
			if (shopItem && shopItem.isSelectItem)
			{
				GamePublic.shopItemManager = shopItem;
				GamePublic.cityUpgradeItem = int.Parse(shopItem.cityID);
				GamePublic.typeUpgradeItem = int.Parse(shopItem.typeID);
				GamePublic.upgradeItem = int.Parse(shopItem.price);
				GamePublic.typeMoney = shopItem.priceString;
				GamePublic.showConfirmtionPopup(item.name, shopItem.price, GamePublic.typeMoney == "c");
				return;
			}
		}
	}

	/// <summary>
	/// Re-reads the unlock state of every item of this upgrade type.
	/// </summary>
	public void checkCanBuy(int type)
	{
		foreach (GameObject item in GameObject.FindGameObjectsWithTag("PowerPanelItem"))
		{
			ShopItemManager shopItem = item.GetComponent<ShopItemManager>();
			if (shopItem && shopItem.typeID == type + "")
			{
				shopItem.checkEnable();
			}
		}
	}

	/// <summary>
	/// Enables the button of each item of this upgrade type only while the balance covers its
	/// price.
	/// </summary>
	public void checkPriceGems(int type)
	{
		foreach (GameObject item in GameObject.FindGameObjectsWithTag("PowerPanelItem"))
		{
			ShopItemManager shopItem = item.GetComponent<ShopItemManager>();
			if (shopItem && shopItem.typeID == type + "")
			{
				long balance = shopItem.priceString == "c" ? GamePublic.getCoins() : GamePublic.getGems();
				item.GetComponent<UIButton>().isEnabled = balance >= int.Parse(shopItem.price);
			}
		}
	}
}
