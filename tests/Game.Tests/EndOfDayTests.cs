using System.Linq;
using Xunit;
using UnityEngine;

public class EndOfDayTests : Scene
{
	const string over = "UI Root/Camera/Panel/GameOverPrefab(Clone)/";

	static string key(string tag, int day) => GamePublic.sceneObjectFile + "?tag=" + tag + day + GamePublic.selectProfile;

	static string box(int day) => find("UI Root/Camera/Panel/StagePanel(Clone)/right/lv/" + day).GetComponent<UITexture>().mainTexture.name;

	// City 2, day 2 (goals 10, 20, 30 coins), played out with nobody served, from a balance.
	static void playDay(long balance)
	{
		UnityEngine.Random.InitState(1);
		ES2.Save<bool>(true, key("lastDayUnlock", 21));
		GamePublic.addCoins(balance - GamePublic.add_50coins - GamePublic.getCoins());
		run("set GamePublic.current_city 2", "set GamePublic.current_level 1", "load GamePlay", "wait 1",
			"click \"UI Root/Camera/Panel/popupGoalLevel(Clone)/yesButton\"", "wait 200");
	}

	[Fact]
	public void starsOfADayFollowTheBalanceAgainstItsThreeGoals()
	{
		int[] stars = new long[] { 9, 10, 20, 29, 30 }.Select(balance =>
		{
			GamePublic.addCoins(balance - GamePublic.getCoins());
			return GamePublic.caculatorStarInDay(10, 20, 30);
		}).ToArray();
		Assert.Equal(new[] { 0, 1, 2, 2, 3 }, stars);
	}

	[Fact]
	public void aDayThatRunsOutShowsItsResultsSavesItsStarsAndUnlocksTheNextDay()
	{
		playDay(20);
		string[] labels = { "Served", "Throw", "BestTime", "averageTime", "Tips", "moneyEarner", "totalMoney" };
		Assert.Equal(new[] { "0", "0", "50s", "0s", "0", "0", "20" }, labels.Select(l => text(over + l)));
		Assert.Equal(new[] { true, true, false }, new[] { 1, 2, 3 }.Select(i => find(over + "Star" + i).activeSelf));
		Assert.Equal(2, ES2.Load<int>(key("totalStar", 21)));
		Assert.True(ES2.Load<bool>(key("lastDayUnlock", 22)));
		run("click \"" + over + "nextButton\" GameOverController nextLevel");
		Assert.Equal(new[] { "box-0star", "box-2star", "box-0star", "box-lock" }, Enumerable.Range(0, 4).Select(box));
		run("click \"" + over + "restart\" GameOverController onRestart");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Null(GameObject.Find("GameOverPrefab(Clone)"));
	}

	[Fact]
	public void aServedDayThatLiftsTheXpLevelOpensItsRewardOnce()
	{
		const string panel = "UI Root/Camera/Panel/";
		ES2.Save<int>(3, GamePublic.sceneObjectFile + "?tag=totalStar11");
		ES2.Save<int>(2, GamePublic.sceneObjectFile + "?tag=totalStar12");
		UnityEngine.Random.InitState(5);
		run("set GamePublic.current_level 5", "load GamePlay", "wait 9", "tap \"" + panel + "Character1(Clone)\"", "wait 3");
		onTray("Dia", "Food/Buns", "Food/Meat", "Food/Cheese", "Food/Lectuce");
		run("drag \"" + panel + "objectContain\" \"" + panel + "Character1(Clone)\"", "wait 5", "tap \"" + panel + "PaidMoney(Clone)\"", "wait 200");
		string[] labels = { "Served", "Tips", "totalMoney", "levelUp/reachLevel", "levelUp/collectCoin", "levelUp/collectGem" };
		Assert.Equal(new[] { "1", "1", "18", "LEVEL 2", "200", "2" }, labels.Select(l => text(over + l)));
		run("click \"" + over + "levelUp/collect\"");
		Assert.Equal((218L, 2L), (GamePublic.getCoins(), GamePublic.getGems()));
		find(over.TrimEnd('/')).GetComponent<GameOverController>().openLevelUpNew(7);
		Assert.False(find(over + "levelUp").activeSelf);
	}

	[Fact]
	public void aDayBelowTheOneStarGoalShowsGameWrongAndSavesNoStars()
	{
		playDay(5);
		Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/GameWrong(Clone)"));
		Assert.Null(GameObject.Find("GameOverPrefab(Clone)"));
		Assert.False(ES2.Exists(key("totalStar", 21)));
		Assert.False(ES2.Exists(key("lastDayUnlock", 22)));
	}

	[Fact]
	public void aDaysStarsAreNeverLoweredAndTheNextButtonFollowsTheDay()
	{
		ES2.Save<int>(3, key("totalStar", 21));
		playDay(20);
		Assert.Equal(3, ES2.Load<int>(key("totalStar", 21)));
		Assert.False(find(over + "Star3").activeSelf);
		run("set GamePublic.current_level 6", "click \"" + over + "nextButton\" GameOverController nextLevel");
		Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/MyRestaurantPanel(Clone)"));
		run("set GamePublic.current_city 1", "set GamePublic.current_level 3", "click \"" + over + "nextButton\" GameOverController nextLevel");
		Assert.Equal("WorldScene", Application.loadedLevelName);
	}
}
