/*
 * Walks the menu and world screens through host commands to check the stage picker, the shop
 * tutorial, pause and resume, upgrade and restaurant purchases, the top bar and the story start.
 * Progress is seeded straight into ES2 keys or GamePublic before a scene loads. The tests then
 * read labels, textures, active flags and saved keys back. The come-back cell test builds its
 * widgets in code instead of loading a scene.
 */
using System.Collections.Generic;
using Xunit;
using UnityEngine;

public class WorldTests : Scene
{
	const string panel = "UI Root/Camera/Panel/";
	const string stage = panel + "StagePanel(Clone)";
	const string power = panel + "PowerPanel(Clone)";

	/// <summary>
	/// The texture name is how the picker's star and lock states are told apart.
	/// </summary>
	static string texture(string path) => find(path).GetComponent<UITexture>().mainTexture.name;

	static bool active(string path) => find(path).activeSelf;

	[Fact]
	public void stagePanelShowsTheSavedDaysAndPlaysTheChosenOne()
	{
		for (int day = 1; day <= 5; day++)
		{
			// Unlocks days 1 to 5 of city 1 under keys day + 10 * city, which gives
			// lastDayUnlock11 to lastDayUnlock15.
			ES2.Save(true, GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (day + 10));
		}
		// Key 12 is city 1 day 2, which the picker then shows with two stars.
		ES2.Save(2, GamePublic.sceneObjectFile + "?tag=totalStar12");
		GamePublic.updateCityActive("2");
		run("load Menu", "wait 0.1", "click \"" + panel + "playButton\"");
		Assert.Equal("box-2star", texture(stage + "/right/lv/2"));
		Assert.Equal("box-0star", texture(stage + "/right/lv/5"));
		// An unlocked day with no stars shows box-0star; the first day past the unlocks shows
		// box-lock.
		Assert.Equal("box-lock", texture(stage + "/right/lv/6"));
		// Paging to city 2 changes current_city, and its day 3 is locked because no keys were
		// saved for it.
		run("click \"" + stage + "\" StagePanelController nextCity");
		Assert.Equal(2, GamePublic.current_city);
		Assert.Equal("box-lock", texture(stage + "/right/lv/3"));
		run("click \"" + stage + "\" StagePanelController backCity", "click \"" + stage + "/right/lv/3\"");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		// Picking day 3 after paging back starts GamePlay at city 1 day 3.
		Assert.Equal((1, 3), (GamePublic.current_city, GamePublic.current_level));
		run("load WorldScene", "wait 0.1", "click \"" + panel + "FoodCourt/PlayButton\"", "click \"" + stage + "/right/lv/5\"");
		Assert.Equal("Washing", Application.loadedLevelName);
		// Even with current_level reset to 0, the default start loads Washing and sets day 5.
		run("load WorldScene", "wait 0.1", "click \"" + panel + "FoodCourt/PlayButton\"", "set GamePublic.current_level 0",
			"click \"" + stage + "\" StagePanelController startPlayDefault");
		Assert.Equal(("Washing", 5), (Application.loadedLevelName, GamePublic.current_level));
	}

	[Fact]
	public void shopPanelsOpenAndCloseThroughTheShopTutorialAndPauseResumes()
	{
		// With this flag saved, the world scene runs the shop tutorial: coin panel, then gem
		// panel, then worldTutorial5, after which isShopHelp is false.
		GamePublic.saveSomething(Constants.IS_SHOW_SHOPTUTORIAL_AFTER_DAY7);
		run("load WorldScene", "wait 0.1");
		Assert.True(active(panel + "shopTutorial1"));
		run("click \"" + panel + "TopBar/CoinButton\"");
		Assert.False(active(panel + "shopTutorial1"));
		run("click \"" + panel + "CoinPanel(Clone)\" CoinPanelManager closeDialog");
		Assert.Null(GameObject.Find(panel + "CoinPanel(Clone)"));
		Assert.True(active(panel + "shopTutorial2"));
		run("click \"" + panel + "TopBar/GemButton\"");
		Assert.False(active(panel + "shopTutorial2"));
		run("click \"" + panel + "GemPanel(Clone)\" GemsPanelManager closeDialog");
		Assert.Null(GameObject.Find(panel + "GemPanel(Clone)"));
		Assert.True(active(panel + "worldTutorial5"));
		Assert.False(GamePublic.isShopHelp);
		run("click \"" + panel + "TopBar/MissionButton\"", "click \"" + panel + "ShopButton\"");
		Assert.NotNull(find(panel + "Mission5(Clone)"));
		Assert.NotNull(find(power));

		// Pausing sets the pause state and stops the background music, and resume restores the
		// running state.
		run("set GamePublic.current_level 6", "load GamePlay", "wait 3", "click \"" + panel + "popupGoalLevel(Clone)/yesButton\"",
			"click \"" + panel + "BtnPause\"");
		Assert.NotNull(find(panel + "PauseMenu(Clone)"));
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		Assert.False(find("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
		run("click \"" + panel + "PauseMenu(Clone)/resume\" PlayGameController GameResume");
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
		// Buying a freeze with no gems opens the gems popup, and its button replaces the popup
		// with the gem panel.
		run("click \"" + panel + "BtnFreeeze\"", "click \"" + panel + "ConfirmPopup(Clone)/btnBuy\"",
			"click \"" + panel + "PopupOverGems(Clone)\" BuyPowerController openGemsPanel");
		Assert.Null(GameObject.Find(panel + "PopupOverGems(Clone)"));
		Assert.NotNull(find(panel + "GemPanel(Clone)"));
	}

	[Fact]
	public void upgradesAreBoughtWithCoinsOrGemsAndSaved()
	{
		GamePublic.addCoins(1000);
		run("load WorldScene", "wait 0.1", "click \"" + panel + "FoodCourt/FoodUpgrade\"");
		Assert.Equal(1, GamePublic.TAB_UPGRADE_ACTIVE);
		run("click \"" + power + "/Power1\" ShopItemManager toggleSelect", "click \"" + power + "\" PowerManager buyItem",
			"click \"" + panel + "ConfirmPopup(Clone)/btnBuy\" ConfirmPopupControler BuyItemUpgrade");
		// Power1 costs 300 coins here, which leaves 700 and saves both its unlock and upgrade
		// level 2.
		Assert.Equal(700, GamePublic.getCoins());
		Assert.True(ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=unlockPower1type1"));
		Assert.Equal(2, ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=currentupdatelv1"));
		run("click \"" + power + "/Power3\" ShopItemManager toggleSelect", "click \"" + power + "\" PowerManager buyItem",
			"click \"" + panel + "ConfirmPopup(Clone)/btnBuy\" ConfirmPopupControler BuyItemUpgrade");
		// With no gems, Power3 opens the gem panel and saves nothing.
		Assert.NotNull(find(panel + "GemPanel(Clone)"));
		Assert.False(ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower1type3"));
		// Dropping the balance to 50 makes Power2 unaffordable: the coin panel opens and the
		// balance stays at 50.
		GamePublic.addCoins(-650);
		run("click \"" + power + "/Power2\" ShopItemManager toggleSelect", "click \"" + power + "\" PowerManager buyItem",
			"click \"" + panel + "ConfirmPopup(Clone)/btnBuy\" ConfirmPopupControler BuyItemUpgrade");
		Assert.NotNull(find(panel + "CoinPanel(Clone)"));
		Assert.Equal(50, GamePublic.getCoins());
	}

	[Fact]
	public void myRestaurantBuysAPlateThatTheNextDayShows()
	{
		GamePublic.addCoins(150);
		run("load WorldScene", "wait 0.1");
		GamePublic.openMyRestPanel();
		const string rest = "MyRestaurantPanel(Clone)/";
		run("wait 0.02");
		Assert.True(active(rest + "TableGrid"));
		Assert.False(active(rest + "PlateGrid"));
		run("click " + rest + "PlateButton");
		Assert.True(active(rest + "PlateGrid"));
		Assert.False(active(rest + "TableGrid"));
		// Plate p2 costs 200: it is refused with 150 coins and bought after 100 more are added,
		// leaving 50.
		run("click " + rest + "PlateGrid/p2", "click " + rest + "purchaseButton");
		Assert.NotNull(find(panel + "CoinPanel(Clone)"));
		Assert.False(ES2.Exists(GamePublic.sceneObjectFile + "?tag=p2"));
		GamePublic.addCoins(100);
		run("click " + rest + "purchaseButton");
		Assert.Equal(50, GamePublic.getCoins());
		Assert.True(ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=p2"));
		run("set GamePublic.current_level 6", "load GamePlay", "wait 0.1");
		// On the next GamePlay day the serving Dia shows the bought plate.
		Assert.Equal("p2_display", texture(panel + "Dia"));
	}

	[Fact]
	public void topBarFollowsTheSavesAndCountsMissions()
	{
		ES2.Save(3, GamePublic.sceneObjectFile + "?tag=totalStar11");
		ES2.Save(3, GamePublic.sceneObjectFile + "?tag=totalStar12");
		GamePublic.addCoins(120);
		GamePublic.addGems(4);
		GamePublic.missionGetCollect(2, true);
		GamePublic.missionGetCollect(3, true);
		GamePublic.missionGetComplete(3, true);
		// Cleared so that only the scores submitted by this load are checked.
		UM_GameServiceManager.submittedScores.Clear();
		run("load WorldScene", "wait 0.1");
		const string bar = panel + "BuyContainer/";
		Assert.Equal(new[] { "120", "4", "2", "0/9", "1" },
			new[] { text(bar + "coinsLabel"), text(bar + "gemsLabel"), text(bar + "xpLevel"), text(bar + "xpPoints"), text(bar + "missionDone") });
		Assert.Contains(new KeyValuePair<string, long>("XpPoints", 6), UM_GameServiceManager.submittedScores);
		Assert.Contains(new KeyValuePair<string, long>("TotalGems", 4), UM_GameServiceManager.submittedScores);
		run("click \"" + bar + "tick\"");
		Assert.NotNull(find(panel + "mission(Clone)"));
		// A large XP count makes the bar show level 10 and full.
		GamePublic.addNumberCount(Constants.NUMBER_POINT_XP_UPGRADE, 200);
		run("load WorldScene", "wait 0.1");
		Assert.Equal(("10", "33/33", 1f), (text(bar + "xpLevel"), text(bar + "xpPoints"), find(bar + "processbar").GetComponent<UISlider>().value));
	}

	[Fact]
	public void storyStartsTheFirstDay()
	{
		run("set GamePublic.current_city 3", "set GamePublic.current_level 4", "load Story",
			"click \"UI Root/Camera/Panel/StorySceneController/nextScene\"");
		// The story's next button starts GamePlay at city 1 day 0, even though city 3 day 4 were
		// set before.
		Assert.Equal(("GamePlay", 1, 0), (Application.loadedLevelName, GamePublic.current_city, GamePublic.current_level));
	}

	[Fact]
	public void comeBackCellShowsItsDayAndState()
	{
		GameObject go = Scenes.widget<UITexture>(null, "cell").gameObject;
		CellCBManager cell = go.AddComponent<CellCBManager>();
		cell.daylabel = Scenes.label(go, "day");
		cell.daygems = Scenes.label(go, "gems");
		cell.typeTexture = Scenes.widget<UITexture>(go, "type");
		cell.lockTexture = Scenes.add(go, "lock");
		cell.tomorrowTexture = Scenes.add(go, "tomorrow");
		// The first argument picks the on or off background and the third shows the tomorrow mark;
		// one gem reads GEM, more read GEMS.
		cell.setActiveWithDay(true, 1, false);
		Assert.Equal(("DAY 1", "1 GEM", "Background_on", "icon-tick", false, false), (cell.daylabel.text, cell.daygems.text,
			go.GetComponent<UITexture>().mainTexture.name, cell.typeTexture.mainTexture.name, cell.lockTexture.activeSelf, cell.tomorrowTexture.activeSelf));
		cell.setActiveWithDay(false, 3, true);
		Assert.Equal(("3 GEMS", "Background_off", "gem2", true, true), (cell.daygems.text,
			go.GetComponent<UITexture>().mainTexture.name, cell.typeTexture.mainTexture.name, cell.lockTexture.activeSelf, cell.tomorrowTexture.activeSelf));
		cell.setActiveWithDay(false, 4, false);
		// The icon depends on both day and state: day 4 while off shows gems3-off.
		Assert.Equal(("gems3-off", true, false), (cell.typeTexture.mainTexture.name, cell.lockTexture.activeSelf, cell.tomorrowTexture.activeSelf));
	}

	[Fact]
	public void upgradeLevelsStopAtFourAndShowAsFoodCourtProgress()
	{
		for (int i = 0; i < 5; i++)
		{
			// Five Meat upgrades stop at level 4.
			GamePublic.addUpgradeFor(Constants.FOOD_INGREDIENT, "Meat");
		}
		GamePublic.addUpgradeFor(Constants.FOOD_INGREDIENT, "Coffe");
		GamePublic.addUpgradeFor(Constants.FOOD_INGREDIENT, "Coffe");
		GamePublic.addObjectMission(Constants.NUMBER_KITCHEN_UPGRADE, 10);
		Assert.Equal(4, GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, "Meat"));
		run("load WorldScene", "wait 0.1");
		// The food, drink and kitchen percentages come from these upgrades and the kitchen mission
		// count.
		Assert.Equal(new[] { "14%", "10%", "25%" }, new[] { text(panel + "FoodCourt/lblProgressFood"),
			text(panel + "FoodCourt/lblProgressDrink"), text(panel + "FoodCourt/lblProgressKichen") });
	}
}
