/*
 * Checks the end of a day in GamePlay: star counts against the three goals, the result popup and
 * its labels, saved stars and next-day unlocks, the XP level-up reward, the GameWrong popup for a
 * failed day, and where the next button leads. The helper playDay seeds the customer, sets the
 * balance, plays city 1 day 5 and waits out the clock, and the tests then read saved keys through
 * key and the stage boxes through box.
 */
using System.Linq;
using Xunit;
using UnityEngine;

public class EndOfDayTests : Scene
{
	const string panel = "UI Root/Camera/Panel/";
	const string over = panel + "GameOverPrefab(Clone)/";

	/// <summary>
	/// Save keys join the save file, a tag, a day number and the selected profile; in these tests
	/// 14 is the day that playDay plays and 15 is the day after it.
	/// </summary>
	static string key(string tag, int day) => GamePublic.sceneObjectFile + "?tag=" + tag + day + GamePublic.selectProfile;

	/// <summary>
	/// The box texture name shows a day's state on the stage panel, such as box-1star, box-0star or
	/// box-lock.
	/// </summary>
	static string box(int day) => find("UI Root/Camera/Panel/StagePanel(Clone)/right/lv/" + day).GetComponent<UITexture>().mainTexture.name;

	// City 1, day 5 (goals 10, 20, 30 coins), played out from a balance: with seed 3 the first
	// customer orders a burger, and serving it earns 13 coins, one star.
	static void playDay(long balance, bool serve)
	{
		UnityEngine.Random.InitState(3);
		GamePublic.saveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5);
		// Saves the played day as unlocked so it can be started.
		ES2.Save<bool>(true, key("lastDayUnlock", 14));
		// Credits the difference so the balance reaches the requested amount once the day-start
		// grant is paid: from 0 coins, playDay(20) adds 20 - add_50coins, and the grant then
		// brings it to 20.
		GamePublic.addCoins(balance - GamePublic.add_50coins - GamePublic.getCoins());
		run("set GamePublic.current_level 4", "load GamePlay", "wait 1", "click \"" + panel + "popupGoalLevel(Clone)/yesButton\"", "wait 8");
		if (serve)
		{
			run("tap \"" + panel + "Character1(Clone)\"", "wait 3");
			onTray("Dia", "Food/Buns", "Food/Meat", "Food/Cheese", "Food/Lectuce");
			run("drag \"" + panel + "objectContain\" \"" + panel + "Character1(Clone)\"", "wait 5", "tap \"" + panel + "PaidMoney(Clone)\"");
		}
		// Two hundred seconds run out the day clock so the end-of-day result opens.
		run("wait 200");
	}

	[Fact]
	public void starsOfADayFollowItsEarningsAgainstItsThreeGoalsNotTheBalance()
	{
		GamePublic.addCoins(1000);
		// Earnings of 9, 10, 20, 29 and 30 against goals 10, 20 and 30 give 0, 1, 2, 2 and 3
		// stars: reaching a goal adds its star, 29 still gives 2, and the 1000-coin balance plays
		// no part.
		int[] stars = new long[] { 9, 10, 20, 29, 30 }.Select(earned =>
		{
			GamePublic.money_earn_per_day = earned;
			return GamePublic.caculatorStarInDay(10, 20, 30);
		}).ToArray();
		Assert.Equal(new[] { 0, 1, 2, 2, 3 }, stars);
	}

	[Fact]
	public void aDayThatRunsOutShowsItsResultsSavesItsStarsAndUnlocksTheNextDay()
	{
		ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=unlockPower1type1");
		playDay(20, true);
		string[] labels = { "Served", "Throw", "Tips", "moneyEarner", "totalMoney" };
		Assert.Equal(new[] { "1", "0", "1", "13", "35" }, labels.Select(l => text(over + l)));
		Assert.Equal(new[] { true, false, false }, new[] { 1, 2, 3 }.Select(i => find(over + "Star" + i).activeSelf));
		Assert.Equal(1, ES2.Load<int>(key("totalStar", 14)));
		Assert.True(ES2.Load<bool>(key("lastDayUnlock", 15)));
		run("click \"" + over + "nextButton\" GameOverController nextLevel");
		// Boxes of days 4, 5 and 6: the played day shows one star, the newly unlocked next day
		// zero stars, and the one after it stays locked.
		Assert.Equal(new[] { "box-1star", "box-0star", "box-lock" }, Enumerable.Range(4, 3).Select(box));
		run("click \"" + over + "restart\" GameOverController onRestart");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Null(GameObject.Find("GameOverPrefab(Clone)"));
	}

	[Fact]
	public void aServedDayThatLiftsTheXpLevelOpensItsRewardOnce()
	{
		ES2.Save<int>(3, GamePublic.sceneObjectFile + "?tag=totalStar11");
		ES2.Save<int>(2, GamePublic.sceneObjectFile + "?tag=totalStar12");
		playDay(GamePublic.add_50coins, true);
		string[] labels = { "Served", "Tips", "totalMoney", "levelUp/reachLevel", "levelUp/collectCoin", "levelUp/collectGem" };
		// Starting from add_50coins with 3 and 2 stars saved on two earlier days, this served day
		// reaches level 2, and its reward of 200 coins and 2 gems brings the balance from 18 to
		// 218.
		Assert.Equal(new[] { "1", "1", "18", "LEVEL 2", "200", "2" }, labels.Select(l => text(over + l)));
		run("click \"" + over + "levelUp/collect\"");
		Assert.Equal((218L, 2L), (GamePublic.getCoins(), GamePublic.getGems()));
		// Calling openLevelUpNew after the reward has been collected leaves the level-up panel
		// closed.
		find(over.TrimEnd('/')).GetComponent<GameOverController>().openLevelUpNew(7);
		Assert.False(find(over + "levelUp").activeSelf);
	}

	[Fact]
	public void aDayBelowTheOneStarGoalShowsGameWrongAndSavesNoStars()
	{
		playDay(1000, false);
		Assert.NotNull(GameObject.Find(panel + "GameWrong(Clone)"));
		Assert.Null(GameObject.Find("GameOverPrefab(Clone)"));
		Assert.False(ES2.Exists(key("totalStar", 14)));
		Assert.False(ES2.Exists(key("lastDayUnlock", 15)));
		// With no customer served, earnings stay below the 10-coin goal, so no stars or unlocks
		// are saved and the 1000 balance is unchanged.
		Assert.Equal(1000, GamePublic.getCoins());
	}

	[Fact]
	public void aDaysStarsAreNeverLoweredAndTheNextButtonFollowsTheDay()
	{
		ES2.Save<int>(3, key("totalStar", 14));
		playDay(20, true);
		// A saved 3 stars stays after a one-star run, and the popup lights only the stars earned
		// this time.
		Assert.Equal(3, ES2.Load<int>(key("totalStar", 14)));
		Assert.False(find(over + "Star3").activeSelf);
		// nextLevel picks its target from the current city and level at click time, not from the
		// day just played.
		run("set GamePublic.current_level 6", "click \"" + over + "nextButton\" GameOverController nextLevel");
		Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/MyRestaurantPanel(Clone)"));
		run("set GamePublic.current_city 1", "set GamePublic.current_level 3", "click \"" + over + "nextButton\" GameOverController nextLevel");
		Assert.Equal("WorldScene", Application.loadedLevelName);
	}
}
