using UnityEngine;

/// <summary>
/// The upgrade purchase that ConfirmPopupControler.BuyItemUpgrade completes once it has been paid.
/// </summary>
public class upgradeManager : MonoBehaviour
{
	/// <summary>
	/// Hands on to the item the power panel's buy button chose. ShopItemManager.buyItem unlocks
	/// the upgrade of GamePublic.cityUpgradeItem and typeUpgradeItem.
	/// </summary>
	public static void buyItem()
	{
		GamePublic.shopItemManager.buyItem();
	}
}
