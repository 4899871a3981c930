/*
 * Holds one food ingredient's identity and its level-dependent costs, reward and prices. The
 * constructor stores the identity and asks GamePublic for the ingredient's current upgrade level.
 * It then runs getFoodCoinPrice, which reads idIngredient and idUpgrade and writes the six price
 * fields from nested switch tables. Callers read the public fields afterwards. Calling
 * getFoodCoinPrice again after idUpgrade changes refreshes them, and fields that no case sets keep
 * their earlier values.
 */
using System;

public class ObjectFood
{
	public int idTad;
	public int idIngredient;
	public String iconPath;
	public String nameIngredient;
	public int idUpgrade;
	/// <summary>
	/// Coin cost of moving from the current level to the next; levels 3 and 4 give the same figure
	/// within each ingredient, for example 3500 for ingredient 1.
	/// </summary>
	public int priceCoinToUpgrade;
	public int priceGemToUpgrade;
	public int xpGain;
	/// <summary>
	/// At levels 0 to 2 equals ingredientPrice, which runs 3, 4, 5 as the level rises; at levels 3
	/// and 4 the final step copies ingredientPrice, giving 6.
	/// </summary>
	public int currentPrice;
	/// <summary>
	/// One more than currentPrice at every matched level: 4, 5, 6 at levels 0 to 2 and 7 at levels
	/// 3 and 4.
	/// </summary>
	public int upgradePrice;
	public int ingredientPrice;
	
	/// <summary>
	/// idTad and iconPath are stored as given and take no part in the price logic.
	/// </summary>
	public ObjectFood (int idTad, int idIngredient, String iconPath, String nameIngredient)
	{
		this.idTad = idTad;
		this.idIngredient = idIngredient;
		this.iconPath = iconPath;
		this.nameIngredient = nameIngredient;
		// The level lookup is keyed by the ingredient id turned into a string, and it must run
		// before getFoodCoinPrice because every table branch is chosen by idUpgrade.
		this.idUpgrade = GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT,idIngredient+"");
		getFoodCoinPrice();
	}
	
	/// <summary>
	/// Fills the cost and reward fields from hard-coded tables keyed by ingredient id (1 to 7) and
	/// upgrade level (0 to 4). Any other id or level matches no case and leaves every field at its
	/// previous value, which is zero for a fresh object. At levels 3 and 4 the prices follow the
	/// ingredient price, as on the levels below.
	/// </summary>
	public void getFoodCoinPrice()
	{
		// Ingredients 1, 2, 3, 5, 6 and 7 share gems 0, 1, 2, 4 and XP 1, 2, 3, 5, differing only
		// in coin costs at levels 0 to 2; ingredient 4 costs more coins and gives more XP at every
		// level, and more gems from level 1.
		switch (idIngredient) {
			case 1:
				{
					switch (idUpgrade) {
						case 0:
							priceCoinToUpgrade = 300;
							priceGemToUpgrade = 0;
							xpGain = 1;
							ingredientPrice = 3;
							currentPrice = 3;
							upgradePrice = 4;
							break;
						case 1:
							priceCoinToUpgrade = 700;
							priceGemToUpgrade = 1;
							xpGain = 2;
							ingredientPrice = 4;
							currentPrice = 4;
							upgradePrice = 5;
							break;
						case 2:
							priceCoinToUpgrade = 1500;
							priceGemToUpgrade = 2;
							xpGain = 3;
							ingredientPrice = 5;
							currentPrice = 5;
							upgradePrice = 6;
							break;
						// Level 3 sets no currentPrice or upgradePrice here; the step after the
						// switch fills them.
						case 3:
							priceCoinToUpgrade = 3500;
							priceGemToUpgrade = 4;
							xpGain = 5;
							ingredientPrice = 6;
							break;
						// Level 4 repeats level 3's values exactly.
						case 4:
							priceCoinToUpgrade = 3500;
							priceGemToUpgrade = 4;
							xpGain = 5;
							ingredientPrice = 6;
							break;
					}
					break;
				}
			
			case 2:
				switch (idUpgrade) {
					case 0:
						priceCoinToUpgrade = 400;
						priceGemToUpgrade = 0;
						xpGain = 1;
						ingredientPrice = 3;
						currentPrice = 3;
						upgradePrice = 4;
						break;
					case 1:
						priceCoinToUpgrade = 800;
						priceGemToUpgrade = 1;
						xpGain = 2;
						ingredientPrice = 4;
						currentPrice = 4;
						upgradePrice = 5;
						break;
					case 2:
						priceCoinToUpgrade = 1700;
						priceGemToUpgrade = 2;
						xpGain = 3;
						ingredientPrice = 5;
						currentPrice = 5;
						upgradePrice = 6;
						break;
					case 3:
						priceCoinToUpgrade = 3500;
						priceGemToUpgrade = 4;
						xpGain = 5;
						ingredientPrice = 6;
						break;
					case 4:
						priceCoinToUpgrade = 3500;
						priceGemToUpgrade = 4;
						xpGain = 5;
						ingredientPrice = 6;
						break;
				}
				break;
			
			case 3:
				switch (idUpgrade) {
					case 0:
						priceCoinToUpgrade = 400;
						priceGemToUpgrade = 0;
						xpGain = 1;
						ingredientPrice = 3;
						currentPrice = 3;
						upgradePrice = 4;
						break;
					case 1:
						priceCoinToUpgrade = 700;
						priceGemToUpgrade = 1;
						xpGain = 2;
						ingredientPrice = 4;
						currentPrice = 4;
						upgradePrice = 5;
						break;
					case 2:
						priceCoinToUpgrade = 1500;
						priceGemToUpgrade = 2;
						xpGain = 3;
						ingredientPrice = 5;
						currentPrice = 5;
						upgradePrice = 6;
						break;
					case 3:
						priceCoinToUpgrade = 3500;
						priceGemToUpgrade = 4;
						xpGain = 5;
						ingredientPrice = 6;
						break;
					case 4:
						priceCoinToUpgrade = 3500;
						priceGemToUpgrade = 4;
						xpGain = 5;
						ingredientPrice = 6;
						break;
				}
				break;
			
			case 4:
				switch (idUpgrade) {
					case 0:
						priceCoinToUpgrade = 600;
						priceGemToUpgrade = 0;
						xpGain = 2;
						ingredientPrice = 3;
						currentPrice = 3;
						upgradePrice = 4;
						break;
					case 1:
						priceCoinToUpgrade = 1000;
						priceGemToUpgrade = 2;
						xpGain = 3;
						ingredientPrice = 4;
						currentPrice = 4;
						upgradePrice = 5;
						break;
					case 2:
						priceCoinToUpgrade = 2000;
						priceGemToUpgrade = 3;
						xpGain = 5;
						ingredientPrice = 5;
						currentPrice = 5;
						upgradePrice = 6;
						break;
					// Worked case: ingredient 4 at level 3 gives 4500 coins, 7 gems, 8 XP and
					// ingredientPrice 6, then the final step sets currentPrice 6 and upgradePrice
					// 7.
					case 3:
						priceCoinToUpgrade = 4500;
						priceGemToUpgrade = 7;
						xpGain = 8;
						ingredientPrice = 6;
						break;
					case 4:
						priceCoinToUpgrade = 4500;
						priceGemToUpgrade = 7;
						xpGain = 8;
						ingredientPrice = 6;
						break;
				}
				break;
			
			case 5:
				switch (idUpgrade) {
					case 0:
						priceCoinToUpgrade = 500;
						priceGemToUpgrade = 0;
						xpGain = 1;
						ingredientPrice = 3;
						currentPrice = 3;
						upgradePrice = 4;
						break;
					case 1:
						priceCoinToUpgrade = 800;
						priceGemToUpgrade = 1;
						xpGain = 2;
						ingredientPrice = 4;
						currentPrice = 4;
						upgradePrice = 5;
						break;
					case 2:
						priceCoinToUpgrade = 1700;
						priceGemToUpgrade = 2;
						xpGain = 3;
						ingredientPrice = 5;
						currentPrice = 5;
						upgradePrice = 6;
						break;
					case 3:
						priceCoinToUpgrade = 3500;
						priceGemToUpgrade = 4;
						xpGain = 5;
						ingredientPrice = 6;
						break;
					case 4:
						priceCoinToUpgrade = 3500;
						priceGemToUpgrade = 4;
						xpGain = 5;
						ingredientPrice = 6;
						break;
				}
				break;
			
			case 6:
				switch (idUpgrade) {
					case 0:
						priceCoinToUpgrade = 400;
						priceGemToUpgrade = 0;
						xpGain = 1;
						ingredientPrice = 3;
						currentPrice = 3;
						upgradePrice = 4;
						break;
					case 1:
						priceCoinToUpgrade = 700;
						priceGemToUpgrade = 1;
						xpGain = 2;
						ingredientPrice = 4;
						currentPrice = 4;
						upgradePrice = 5;
						break;
					case 2:
						priceCoinToUpgrade = 1500;
						priceGemToUpgrade = 2;
						xpGain = 3;
						ingredientPrice = 5;
						currentPrice = 5;
						upgradePrice = 6;
						break;
					case 3:
						priceCoinToUpgrade = 3500;
						priceGemToUpgrade = 4;
						xpGain = 5;
						ingredientPrice = 6;
						break;
					case 4:
						priceCoinToUpgrade = 3500;
						priceGemToUpgrade = 4;
						xpGain = 5;
						ingredientPrice = 6;
						break;
				}
				break;
			
			case 7:
				switch (idUpgrade) {
					case 0:
						priceCoinToUpgrade = 500;
						priceGemToUpgrade = 0;
						xpGain = 1;
						ingredientPrice = 3;
						currentPrice = 3;
						upgradePrice = 4;
						break;
					case 1:
						priceCoinToUpgrade = 700;
						priceGemToUpgrade = 1;
						xpGain = 2;
						ingredientPrice = 4;
						currentPrice = 4;
						upgradePrice = 5;
						break;
					case 2:
						priceCoinToUpgrade = 1500;
						priceGemToUpgrade = 2;
						xpGain = 3;
						ingredientPrice = 5;
						currentPrice = 5;
						upgradePrice = 6;
						break;
					case 3:
						priceCoinToUpgrade = 3500;
						priceGemToUpgrade = 4;
						xpGain = 5;
						ingredientPrice = 6;
						break;
					case 4:
						priceCoinToUpgrade = 3500;
						priceGemToUpgrade = 4;
						xpGain = 5;
						ingredientPrice = 6;
						break;
				}
				break;
		}
		// This runs whatever idIngredient is, so an unmatched id at level 3 or 4 still copies the
		// stored ingredientPrice, zero on a fresh object, giving currentPrice 0 and upgradePrice
		// 1.
		if (idUpgrade == 3 || idUpgrade == 4) {
			currentPrice = ingredientPrice;
			upgradePrice = ingredientPrice + 1;
		}
	}
}
