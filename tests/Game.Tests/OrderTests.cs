/*
 * Drives the GamePlay scene through the host's drag, tap and wait commands to check serving a
 * customer: the tray flags wrong pieces, a finished burger is eaten and paid, a late one pays
 * less, and a dropped coin is credited once. Most tests start from order(), which seeds Unity's
 * random generator so the first customer's request is fixed. Results are read back from scene
 * objects and from GamePublic's counters. One test instead calls checkFoodComplete directly on a
 * tray built in code.
 */
using System.Linq;
using Xunit;
using UnityEngine;

public class OrderTests : Scene
{
	const string panel = "UI Root/Camera/Panel/";
	const string customer = panel + "Character1(Clone)";
	/// <summary>
	/// Expected payments below are written from this base price: four burger pieces at this price
	/// plus a small extra.
	/// </summary>
	static readonly int price = (int)Constants.FOOD_ORI_INGREDIENT_PRICE;

	/// <summary>City 1 day 6: with seed 5 the first customer orders Bakery1 and no drink.</summary>
	static MyCharacterController order()
	{
		// Seeding before the scene loads fixes the first customer's random order; the assertions
		// below fail if the seed or level changes it.
		UnityEngine.Random.InitState(5);
		run("set GamePublic.current_level 5", "load GamePlay", "wait 9", "tap \"" + customer + "\"", "wait 3");
		MyCharacterController c = find(customer).GetComponent<MyCharacterController>();
		Assert.Equal("Bakery1", c.foodRequest.name);
		Assert.Null(c.drinkRequest);
		return c;
	}

	/// <summary>
	/// Moves the whole tray at once by dragging its container onto a customer or the bin.
	/// </summary>
	static void to(string where) => run("drag \"" + panel + "objectContain\" \"" + where + "\"");

	/// <summary>
	/// Counts error markers under the tray, inactive ones included.
	/// </summary>
	static int errors() => find(panel + "objectContain").GetComponentsInChildren<Transform>(true).Count(t => t.name == "ErrorFood(Clone)");

	static int paid() => find(panel + "PaidMoney(Clone)").GetComponent<PaidMoney>().tagMoney;

	/// <summary>
	/// Reads how many pieces a food source under Food currently shows as active.
	/// </summary>
	static int pieces(string food) => find(panel + "Food/" + food).GetComponent<FoodItemManager>().getActiveChildCount();

	[Fact]
	public void aRightBurgerIsEatenAndPaidWithATipAndTheBinEmptiesAndCountsAPlate()
	{
		order();
		onTray("Dia", "Food/Buns", "Food/Meat", "Food/Cheese", "Food/Lectuce");
		Assert.Equal(0, errors());
		to(customer);
		run("wait 5");
		// Four pieces at the base price plus one; with no upgrades bought, the extra coin is what
		// the test's name calls the tip.
		Assert.Equal(4 * price + 1, paid());
		onTray("Dia");
		to(panel + "RecycleBin");
		// Dropping the empty plate on the bin must leave the tray container with no children and
		// count one plate in the mission counter.
		Assert.Equal(0, find(panel + "objectContain").transform.childCount);
		Assert.Equal(1, GamePublic.getObjectMission(Constants.TAG_NUMBER_PLATE_GET_THROW));
	}

	[Fact]
	public void theTrayMarksAnIngredientWithoutABunAndADuplicateButASaladBowlTakesAny()
	{
		// There is no order() here, because the tray is checked without a customer and no seed is
		// needed.
		run("set GamePublic.current_level 5", "load GamePlay", "wait 3");
		onTray("Dia", "Food/Meat");
		Assert.Equal(1, errors());
		onTray("Food/Cheese");
		// Cheese still goes onto a flagged tray, giving two tray children, and the cheese source
		// then shows four active pieces.
		Assert.Equal((2, 4), (find(panel + "objectContain").transform.childCount, pieces("Cheese")));
		to(panel + "RecycleBin");
		onTray("Dia", "Food/Buns", "Food/Meat");
		Assert.Equal(0, errors());
		onTray("Food/Meat");
		Assert.Equal(1, errors());
		to(panel + "RecycleBin");
		onTray("BatLon", "Food/Meat", "Food/Meat", "Food/Lectuce");
		Assert.Equal(0, errors());
	}

	[Fact]
	public void checkFoodCompleteWantsExactlyTheOrderedPieces()
	{
		run("load GamePlay");
		PlayGameController play = find("PlayGameController").GetComponent<PlayGameController>();
		MyCharacterController c = new GameObject("customer").AddComponent<MyCharacterController>();
		bool serves(string food, params string[] tray)
		{
			c.foodRequest = (GameObject)Object.Instantiate(Resources.Load("Prefab/" + food));
			// A burger request gets a Dia child so that its pieces include the plate, matching
			// trays that start with Dia.
			if (c.foodRequest.tag == "Buns")
			{
				((GameObject)Object.Instantiate(Resources.Load("Prefab/Dia"))).transform.parent = c.foodRequest.transform;
			}
			// Each call replaces both the request and the selected tray, so cases don't see each
			// other's pieces.
			play.currentSelectObject = new GameObject("tray");
			foreach (string tag in tray)
			{
				new GameObject(tag) { tag = tag }.transform.parent = play.currentSelectObject.transform;
			}
			return play.checkFoodComplete(c);
		}
		// Exactly the ordered pieces pass; one missing piece or one extra fails, for burgers and
		// salads alike.
		Assert.True(serves("Bakery1", "Dia", "Buns", "Meat", "Cheese", "Lectuce"));
		Assert.False(serves("Bakery1", "Dia", "Buns", "Meat", "Cheese"));
		Assert.False(serves("Bakery1", "Dia", "Buns", "Meat", "Cheese", "Lectuce", "Tomato"));
		Assert.True(serves("Salad3", "BatLon", "Salad_Meat", "Salad_Lectuce", "Salad_Cheese"));
		Assert.False(serves("Salad3", "BatLon", "Salad_Meat", "Salad_Lectuce"));
		Assert.False(serves("Salad3", "BatLon", "Salad_Meat", "Salad_Lectuce", "Salad_Cheese", "Salad_Meat"));
		// Soups match on the one container piece: the right size passes, the other size or the
		// plain bowl fails, and an empty tray fails.
		Assert.True(serves("Batnho-smallsoup", "BatNho-SmallSoup"));
		Assert.False(serves("Batnho-smallsoup", "BatNho-BigSoup"));
		Assert.False(serves("Batnho-bigsoup", "BatNho"));
		Assert.False(serves("Batnho-smallsoup"));
	}

	[Fact]
	public void aLateBurgerPaysItsUpgradesWithoutATipAndAnUnfinishedOneIsRefused()
	{
		GamePublic.addUpgradeFor(Constants.FOOD_INGREDIENT, "Meat");
		GamePublic.addUpgradeFor(Constants.FOOD_INGREDIENT, "Buns");
		MyCharacterController c = order();
		onTray("Dia", "Food/Buns", "Food/Meat", "Food/Cheese");
		to(customer);
		// The unfinished burger is refused: the customer shows an error marker and keeps the
		// request.
		Assert.NotNull(find(customer + "/ErrorFoodPerson(Clone)"));
		Assert.NotNull(c.foodRequest);
		// served 15.6 s after sitting down: past the tip's 15 s, within the two stars' tier
		run("wait 11.3");
		onTray("Food/Lectuce");
		to(customer);
		Assert.Equal(2, PlayGameController.totalStar);
		run("wait 5");
		Assert.Equal(4 * price + 2, paid());
	}

	[Fact]
	public void theFastMakerServesABurgerOnAPlateAndLeavesNoEmptyObject()
	{
		GamePublic.addGems(3);
		MyCharacterController c = order();
		// Buying the fast maker through its confirm popup finishes the order at once, so the
		// customer is already eating.
		run("click \"" + panel + "FastMaker\"", "click \"" + panel + "ConfirmPopup(Clone)/btnBuy\"", "wait 2");
		Assert.Equal(MyCharacterController.CharacterState.CharacterEat, c.currentState);
		// Unity names a GameObject created without a name New Game Object, so this checks that
		// none is left behind.
		Assert.Null(GameObject.Find("New Game Object"));
	}

	[Fact]
	public void aTappedCoinIsCreditedOnceAndShownInTheTopBar()
	{
		order();
		long before = GamePublic.getCoins();
		onTray("Dia", "Food/Buns", "Food/Meat", "Food/Cheese", "Food/Lectuce");
		to(customer);
		run("wait 5", "tap \"" + panel + "PaidMoney(Clone)\"", "wait 3");
		// The tap credits the coin and the top bar shows the new total; the extra wait that
		// follows checks that no second credit arrives.
		Assert.Equal(before + 4 * price + 1, GamePublic.getCoins());
		Assert.Equal("" + (before + 4 * price + 1), text(panel + "BuyContainer/coinsLabel"));
		run("wait 2");
		Assert.Equal(before + 4 * price + 1, GamePublic.getCoins());
	}

	[Fact]
	public void aCoinLeftAtTheEndOfTheDayIsPickedUpOnce()
	{
		order();
		long before = GamePublic.getCoins();
		onTray("Dia", "Food/Buns", "Food/Meat", "Food/Cheese", "Food/Lectuce");
		to(customer);
		// The coin is never tapped; after 120 s the flag is set and the coin is counted exactly
		// once.
		run("wait 120");
		Assert.True(GamePublic.PICK_UP_MONEY_AFTER_2_SECOND);
		Assert.Equal(before + 4 * price + 1, GamePublic.getCoins());
	}
}
