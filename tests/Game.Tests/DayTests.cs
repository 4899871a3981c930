/*
 * Plays single days of the GamePlay scene through text commands and checks the goal popup, the
 * clock, the one-time grants, the unlock panels, customer behaviour and the tutorials of days 1 to
 * 5. The helper day sets the city and a zero-based day index before loading the scene. Each test
 * then clicks, taps and drags by scene path and checks saved flags, GamePublic statics and which
 * tutorial step under Steps is active.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using UnityEngine;

public class DayTests : Scene
{
	const string panel = "UI Root/Camera/Panel/";
	const string popup = panel + "popupGoalLevel(Clone)";
	const string customer = panel + "Character1(Clone)";

	/// <summary>
	/// The level argument is a zero-based day index: day(2, 1) shows "DAY 2", and day(1, 4) is the
	/// fifth day.
	/// </summary>
	static void day(int city, int level) => run("set GamePublic.current_city " + city, "set GamePublic.current_level " + level, "load GamePlay", "wait 1");

	/// <summary>
	/// A tutorial step counts as shown while its object under Steps is active.
	/// </summary>
	static bool shown(string path) => find(panel + "Steps/" + path).activeSelf;

	[Fact]
	public void aDayShowsItsGoalYesStartsTheClockAndTheGrantIsPaidOnce()
	{
		day(2, 1);
		Assert.Equal("DAY 2", text(popup + "/dayLbl"));
		// Goals are matched with the city in their level field and the zero-based day in their day
		// field, so day(2, 1) shows the oneStar of the entry with level 2, day 1.
		Assert.Equal("" + Constants.getListGoalInLevel().Single(g => g.level == 2 && g.day == 1).oneStar, text(popup + "/numberCoinLbl"));
		// The time label must differ three seconds later, which shows that Yes started the clock.
		run("click \"" + popup + "/yesButton\"", "wait 3");
		Assert.False(find(popup).activeSelf);
		string time = text(panel + "timeLabel");
		run("wait 3");
		Assert.NotEqual(time, text(panel + "timeLabel"));
		// After one day start, the balances equal exactly the coin and gem grants.
		Assert.Equal(GamePublic.add_50coins, GamePublic.getCoins());
		Assert.Equal(GamePublic.add_4gems, GamePublic.getGems());
		// Replaying the same day leaves coins at a single grant, so the grant is paid only once.
		day(2, 1);
		Assert.Equal(GamePublic.add_50coins, GamePublic.getCoins());
		// Saving the day-5 tutorial as done and unlocking character 11 beforehand sets up day(2,
		// 4), after which accepting its goal leaves totalPerson at 1.
		GamePublic.saveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5);
		run("set GamePublic.unLockNewCharacter11 true");
		day(2, 4);
		run("click \"" + popup + "/yesButton\"", "wait 3");
		Assert.Equal(1, PlayGameController.totalPerson);
	}

	[Fact]
	public void unlockDaysOpenTheirPanelPausedUntilGotIt()
	{
		day(2, 0);
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		run("click \"" + panel + "UnlockNewFood(Clone)/BtnGotIt\"");
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
		// Day(1, 7) opens the new-character panel and stores 8 under gameplay_character_range.
		day(1, 7);
		Assert.NotNull(find(panel + "UnlockNewCharacter(Clone)"));
		Assert.Equal(8, ES2.Load<int>("gameplay_character_range"));
	}

	[Fact]
	public void aCustomerSitsOrdersFoodAndDrinkWhenTappedAndLeavesAngryUnserved()
	{
		// Seeding makes the first customer's seat and order repeat from run to run.
		UnityEngine.Random.InitState(1);
		day(2, 1);
		run("wait 8");
		// the first days' extra wait is the same for every customer
		Assert.Equal(10 + GamePublic.addtion_time + GamePublic.more_addtion_time_for_three_first_day, GamePublic.character_waiting_time);
		GameObject go = find(customer);
		MyCharacterController c = go.GetComponent<MyCharacterController>();
		Assert.Equal(MyCharacterController.CharacterState.CharacterWaiting, c.currentState);
		// After eight seconds the customer stands within 0.01 of the position derived from its
		// characterPos seat.
		Assert.InRange(Vector3.Distance(c.getPosCharacter(c.characterPos), go.transform.localPosition), 0f, 0.01f);
		Assert.Null(c.foodRequest);
		// Tapping the waiting customer makes it order, and both requests are parented to its
		// bubble.
		run("tap \"" + customer + "\"", "wait 3");
		Assert.Equal(c.bubble.transform, c.foodRequest.transform.parent);
		Assert.Equal(c.bubble.transform, c.drinkRequest.transform.parent);
		HashSet<MyCharacterController.CharacterState> seen = new HashSet<MyCharacterController.CharacterState>();
		// Polls every half second for up to 100 seconds of game time and stops early once go turns
		// false, which the last assertion expects after the unserved customer leaves.
		for (int i = 0; i < 200 && go; i++)
		{
			run("wait 0.5");
			seen.Add(c.currentState);
		}
		// Superset only needs each of these states to be seen at some sampled moment, in any
		// order.
		Assert.Superset(new HashSet<MyCharacterController.CharacterState> { MyCharacterController.CharacterState.CharacterAngry1, MyCharacterController.CharacterState.CharacterAngry2, MyCharacterController.CharacterState.CharacterWalking }, seen);
		Assert.False(go);
	}

	[Fact]
	public void theFirstDayTutorialMovesOnlyWithTheExpectedPickAndIsSavedDone()
	{
		// With no city or level set, the scene opens on the first day with its tutorial.
		run("load GamePlay", "wait 8", "tap \"" + customer + "\"", "wait 3");
		Assert.True(shown("step2"));
		// Meat picked too early is refused: step2 stays and objectContain gets no child.
		onTray("Food/Meat");
		Assert.True(shown("step2"));
		Assert.Equal(0, find(panel + "objectContain").transform.childCount);
		// Only Dia moves the tutorial from step2 to step3.
		onTray("Dia");
		Assert.True(shown("step3"));
		onTray("Food/Buns", "Food/Meat", "Food/Cheese", "Food/Lectuce");
		// Serving the stacked order and then dragging objectContain into the RecycleBin brings the
		// tutorial to step19.
		run("drag \"" + panel + "objectContain\" \"" + customer + "\"", "wait 8",
			"drag \"" + panel + "objectContain\" \"" + panel + "RecycleBin\"");
		Assert.True(shown("step19"));
		Assert.False(GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_1));
		// The day-1 tutorial is saved as done only after the PaidMoney handler
		// startGameAfterHelpDayOne runs, and then the day 1 goal popup appears.
		run("click \"" + panel + "PaidMoney(Clone)\" PaidMoney startGameAfterHelpDayOne", "wait 3");
		Assert.True(GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_1));
		Assert.Equal("DAY 1", text(popup + "/dayLbl"));
	}

	[Fact]
	public void theSecondDayTutorialMovesOnWithTheDrinkPanelAndEndsWithAServedDrink()
	{
		day(1, 1);
		// Opening the missions, closing their dialog and pressing next four times walks through
		// the second day's opening steps.
		run("click \"" + panel + "MissionButton\"", "click \"" + panel + "Mission5(Clone)\" DiaLogController closeDialog");
		for (int i = 0; i < 4; i++)
		{
			run("click \"" + panel + "nextButton\"");
		}
		run("wait 8", "tap \"" + customer + "\"", "wait 3");
		onTray("Dia", "Food/Buns", "Food/Meat", "Food/Cheese", "Food/Lectuce");
		run("drag \"" + panel + "objectContain\" \"" + customer + "\"", "wait 8");
		Assert.True(shown("step9"));
		run("click \"" + panel + "DrinkButton\"");
		Assert.True(shown("step10"));
		run("click \"" + panel + "DrinkPanel/DockItem3\"", "wait 2", "drag \"" + panel + "DrinkPanel/DockItem3\" \"" + customer + "\"", "wait 3");
		// Serving the drink ends the tutorial (isHelp false), and the changing time label shows
		// that the clock runs.
		Assert.False(PlayGameController.isHelp);
		string time = text(panel + "timeLabel");
		run("wait 3");
		Assert.NotEqual(time, text(panel + "timeLabel"));
	}

	[Fact]
	public void theFourthDayTutorialTeachesFreezeFastMakerThenRestockInThatOrder()
	{
		day(1, 3);
		run("wait 10");
		Assert.True(shown("dayFour0"));
		Assert.Equal(4, PlayGameController.totalPerson);
		run("click \"" + panel + "FastMaker\"");
		// At step dayFour0 the fast maker opens no confirm popup, so freeze has to be bought
		// first.
		Assert.Null(GameObject.Find(panel + "ConfirmPopup(Clone)"));
		run("click \"" + panel + "BtnFreeeze\"", "click \"" + panel + "ConfirmPopup(Clone)/btnBuy\"");
		Assert.True(shown("dayFour1"));
		run("click \"" + panel + "FastMaker\"", "click \"" + panel + "ConfirmPopup(Clone)/btnBuy\"", "wait 2");
		Assert.True(shown("dayFour2"));
		// After freeze and fast maker the tutorial is still not saved; only buying the restock
		// completes it.
		Assert.False(GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY));
		run("click \"" + panel + "BtnRestock\"", "click \"" + panel + "ConfirmPopup(Clone)/btnBuy\"");
		Assert.True(GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY));
		Assert.False(PlayGameController.isHelp);
	}

	[Fact]
	public void theFifthDayRewardPaysFiveGemsOnce()
	{
		day(1, 4);
		long gems = GamePublic.getGems();
		run("click \"" + panel + "PopupReward5Gems(Clone)/okBtn\"");
		Assert.Equal(gems + 5, GamePublic.getGems());
		Assert.True(GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5));
		// Replaying the fifth day shows no reward popup and leaves gems unchanged, so the 5 gems
		// are paid once.
		day(1, 4);
		Assert.Null(GameObject.Find(panel + "PopupReward5Gems(Clone)"));
		Assert.Equal(gems + 5, GamePublic.getGems());
	}

	[Fact]
	public void theThirdDayTutorialTeachesTheStockPanelStepByStep()
	{
		day(1, 2);
		// Buy3 clicked before the stock panel is opened leaves the tutorial at dayThree0.
		run("wait 1", "click \"" + panel + "StockPanel/BigDockItem/Buy3\"");
		Assert.True(shown("dayThree0"));
		run("click \"" + panel + "StockButton\"", "click \"" + panel + "StockPanel/DockItem1\"");
		Assert.True(shown("dayThree2"));
		run("click \"" + panel + "StockPanel/BigDockItem/Buy3\"", "wait 2");
		Assert.False(PlayGameController.isHelp);
		// Buying in the stock panel at dayThree2 ends the tutorial and hides that step.
		Assert.False(shown("dayThree2"));
	}
}
