/*
 * Exercises the kitchen stations of a normal city-2 day: drink brewing and serving, slow and fast
 * restock of tray food, and gem power-ups, including what happens without gems. startDay seeds the
 * first customer and accepts the goal, orderAtLeftSeat taps the left seat so that customer orders,
 * and emptyTray uses up one ingredient before the stock panel and power-ups are tested.
 */
using System;
using Xunit;
using UnityEngine;

public class KitchenTests : Scene
{
	/// <summary>
	/// Starts with a quote, so each path built from it is closed with \" to form one quoted
	/// argument of a command.
	/// </summary>
	const string panel = "\"UI Root/Camera/Panel/";

	/// <summary>
	/// Counts the active pieces still left on one food station.
	/// </summary>
	static int pieces(string food) => find("UI Root/Camera/Panel/Food/" + food).GetComponent<FoodItemManager>().getActiveChildCount();

	// A normal day of city 2 with its goal accepted; with seed 1 the first customer sits at the left seat.
	static PlayGameController startDay(int day)
	{
		UnityEngine.Random.InitState(1);
		run("set GamePublic.current_city 2", "set GamePublic.current_level " + day, "load GamePlay", "wait 1",
			"click " + panel + "popupGoalLevel(Clone)/yesButton\"");
		return find("PlayGameController").GetComponent<PlayGameController>();
	}

	static MyCharacterController orderAtLeftSeat(PlayGameController play)
	{
		// The tap hits the left seat by its coordinates, and personArray[0] is the customer
		// sitting there.
		run("wait 6.5", "tap -338,95", "wait 2.5");
		return play.personArray[0].GetComponent<MyCharacterController>();
	}

	// A salad bowl on the tray takes every piece of one ingredient.
	static void emptyTray(string food)
	{
		run("drag " + panel + "BatLon\" " + panel + "khay\"");
		for (int i = 0; i < 4; i++)
		{
			run("drag " + panel + "Food/" + food + "\" " + panel + "khay\"");
		}
	}

	[Fact]
	public void drinksBrewUpToThreeAndServingOneTakesTheOrderAndTheCount()
	{
		MyCharacterController customer = orderAtLeftSeat(startDay(1));
		// The dock for the requested drink is its tag's position in Scenes.drinks plus one; for
		// example, position 0 gives DockItem1.
		string dock = "UI Root/Camera/Panel/DrinkPanel/DockItem" + (Array.IndexOf(Scenes.drinks, customer.drinkRequest.tag) + 1);
		ItemManager station = find(dock).GetComponent<ItemManager>();
		run("click " + panel + "DrinkButton\"", "wait 0.5");
		// Four clicks queue only three drinks, so the order count stops at 3.
		run("click \"" + dock + "\"", "click \"" + dock + "\"", "click \"" + dock + "\"", "click \"" + dock + "\"");
		Assert.Equal((0, 3), (station.numItem, station.numOrderItem));
		// After 1.6 seconds one drink is ready and two are still queued.
		run("wait 1.6");
		Assert.Equal((1, 2), (station.numItem, station.numOrderItem));
		run("drag \"" + dock + "\" -338,95");
		Assert.Null(customer.drinkRequest);
		Assert.Equal(0, station.numItem);
	}

	[Fact]
	public void slowRestockRefillsAfterItsTimerAndFastCostsAGemAndThePrices()
	{
		GamePublic.addGems(3);
		GamePublic.addCoins(95);
		startDay(3);
		emptyTray("Meat");
		run("drag " + panel + "Food/Cheese\" " + panel + "khay\"");
		// Buy1 is the slow restock: meat is still empty after 14.5 seconds and back to 4 pieces
		// 0.6 seconds later.
		run("click " + panel + "StockButton\"", "wait 0.5", "click " + panel + "StockPanel/DockItem1\"", "click " + panel + "StockPanel/BigDockItem/Buy1\"", "wait 14.5");
		Assert.Equal(0, pieces("Meat"));
		run("wait 0.6");
		Assert.Equal(4, pieces("Meat"));
		// Buy3 refills cheese at once and costs one gem, 3 down to 2.
		run("click " + panel + "StockButton\"", "wait 0.5", "click " + panel + "StockPanel/DockItem3\"", "click " + panel + "StockPanel/BigDockItem/Buy3\"", "wait 0.1");
		Assert.Equal(4, pieces("Cheese"));
		Assert.Equal(2, GamePublic.getGems());
		Assert.Equal("95", text("UI Root/Camera/Panel/coinLabel"));
		run("wait 200");
		Assert.Equal(95, GamePublic.getCoins());
	}

	[Fact]
	public void withoutGemsFastRestockAndPowerUpsOpenTheGemPopupAndChargeNothing()
	{
		GamePublic.addCoins(95);
		startDay(3);
		run("drag " + panel + "Food/Meat\" " + panel + "khay\"");
		run("click " + panel + "StockButton\"", "wait 0.5", "click " + panel + "StockPanel/DockItem1\"", "click " + panel + "StockPanel/BigDockItem/Buy3\"", "wait 0.1");
		// Without gems, Buy3 opens PopupOverGems and meat stays at the 3 pieces left after one
		// drag.
		Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/PopupOverGems(Clone)"));
		Assert.Equal(3, pieces("Meat"));
		Assert.Equal("100", text("UI Root/Camera/Panel/coinLabel"));
		run("click " + panel + "PopupOverGems(Clone)\" BuyPowerController closeDialog");
		Assert.Null(GameObject.Find("PopupOverGems(Clone)"));
		// Power-ups also open the gem popup when no gems are left.
		run("click " + panel + "BtnFreeeze\"", "click " + panel + "ConfirmPopup(Clone)/btnBuy\"");
		Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/PopupOverGems(Clone)"));
	}

	[Fact]
	public void powerUpsSpendGemsToFreezeRestockAndServeTheOrders()
	{
		GamePublic.addGems(6);
		MyCharacterController customer = orderAtLeftSeat(startDay(3));
		emptyTray("Meat");
		run("click " + panel + "BtnFreeeze\"", "click " + panel + "ConfirmPopup(Clone)/btnBuy\"");
		// The gem counts give each power-up's cost: freeze 1 (6 to 5), restock 2 (5 to 3), fast
		// maker 3 (3 to 0).
		Assert.True(customer.isFreeze);
		Assert.Equal(5, GamePublic.getGems());
		run("click " + panel + "BtnRestock\"", "click " + panel + "ConfirmPopup(Clone)/btnBuy\"");
		Assert.Equal(4, pieces("Meat"));
		Assert.Equal(3, GamePublic.getGems());
		run("click " + panel + "FastMaker\"", "click " + panel + "ConfirmPopup(Clone)/btnBuy\"", "wait 0.5");
		// The fast maker serves the waiting order, so the customer is eating half a second later.
		Assert.Equal(MyCharacterController.CharacterState.CharacterEat, customer.currentState);
		Assert.Equal(0, GamePublic.getGems());
		run("wait 5");
		// Freeze has worn off five seconds later.
		Assert.False(customer.isFreeze);
	}
}
