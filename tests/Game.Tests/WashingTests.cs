/*
 * Plays the Washing scene with host drags and waits, then checks the coins, saved stars, day
 * unlock and end-of-day popups. A second test calls gameOver directly for a table of city and day
 * cases to check the star thresholds. Saved values are read back with ES2 from GamePublic's scene
 * file.
 */
using Xunit;
using UnityEngine;

public class WashingTests : Scene
{
	const string panel = "UI Root/Camera/Panel/";

	static bool saved(string tag) => ES2.Exists(GamePublic.sceneObjectFile + "?tag=" + tag);

	/// <summary>
	/// Star keys are day + 10 * city, so city 1 day 5 is read as totalStar15.
	/// </summary>
	static int stars(int key) => ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=totalStar" + key);

	[Fact]
	public void washedDishesCountAndTheDayEndsWithStarsAndTheCongratulation()
	{
		run("set GamePublic.current_level 5", "load Washing", "wait 0.1", "click \"" + panel + "nextHelp\"", "click \"" + panel + "nextHelp\"");
		for (int dish = 1; dish <= 15; dish++)
		{
			// Each dish is dragged into the basin, scrubbed with a drag between fixed coordinates
			// and then dragged to the finished pile.
			run("drag \"" + panel + "batdiaban\" \"" + panel + "containerWash\"", "drag 0,-150 200,-150 10",
				"drag 0,-75 \"" + panel + "containerComplete\"");
			Assert.Equal(dish + "", text(panel + "counterLabel"));
		}
		// After 15 dishes and 50 s the timer reads 00:03, and the game-over popup only appears
		// after the further 4 s wait.
		run("wait 50");
		Assert.Equal("00:03", text(panel + "timeLabel"));
		Assert.Null(GameObject.Find(panel + "GameOverPrefab(Clone)"));
		run("wait 4");
		Assert.NotNull(find(panel + "GameOverPrefab(Clone)"));
		// Fifteen dishes give 150 coins, one star on key 15, and unlock day 16.
		Assert.Equal(150, GamePublic.getCoins());
		Assert.Equal(1, stars(15));
		Assert.True(ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=lastDayUnlock16"));
		run("click \"" + panel + "congragurationDay6(Clone)/Continue\"");
		Assert.Equal("WorldScene", Application.loadedLevelName);
		Assert.True(GamePublic.isSaveSomething(Constants.IS_SHOW_CONGRA_DAY6));
		// The replay washes nothing, so time runs out: the wrong popup shows, the congratulation
		// doesn't come back, and coins stay at 150.
		run("load Washing", "wait 0.1", "click \"" + panel + "nextHelp\"", "click \"" + panel + "nextHelp\"", "wait 61");
		Assert.NotNull(find(panel + "GameWrong(Clone)"));
		Assert.Null(GameObject.Find(panel + "congragurationDay6(Clone)"));
		Assert.Equal(150, GamePublic.getCoins());
	}

	[Fact]
	public void starsFollowEachCitysThresholds()
	{
		run("load Washing", "wait 0.1");
		WashingController wash = find("WashingController").GetComponent<WashingController>();
		(int city, int day, int dishes, int stars)[] cases =
		{
			(1, 0, 34, 1), (1, 1, 35, 2), (1, 2, 49, 2), (1, 3, 50, 3),
			(2, 0, 36, 1), (2, 1, 37, 2), (2, 2, 52, 3), (4, 0, 41, 2), (7, 0, 46, 1), (7, 1, 47, 2), (7, 2, 62, 3),
		};
		foreach (var c in cases)
		{
			GamePublic.current_city = c.city;
			GamePublic.current_level = c.day;
			// The quest grows with the city: 15 dishes for city 1, 45 for city 7.
			wash.totalQuest = c.city * 5 + 10;
			wash.currentQuest = c.dishes;
			wash.gameOver();
			// City and dish count sit in both tuples so that a failure names its case; for
			// example, city 2 day 2 is read from key 22.
			Assert.Equal((c.city, c.dishes, c.stars), (c.city, c.dishes, stars(c.day + 10 * c.city)));
		}
		GamePublic.current_city = 1;
		GamePublic.current_level = 0;
		wash.totalQuest = 15;
		wash.currentQuest = 20;
		wash.gameOver();
		Assert.Equal(("200", "340"), (wash.gController.moneyEarner.text, wash.gController.totalMoney.text));
		GamePublic.current_level = 9;
		// One dish short of the quest must save neither stars nor an unlock.
		wash.currentQuest = wash.totalQuest - 1;
		wash.gameOver();
		Assert.False(saved("totalStar79") || saved("lastDayUnlock80"));
	}
}
