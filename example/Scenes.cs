// Stands in for the game's scenes, which are not written: for each scene the scripts load, the
// objects they look up by name, path or tag, with the components and field values they read, and
// the buttons the scene would wire. Things that are dragged and tapped get their own screen
// positions and sizes (UI units are screen units here), so hit tests tell them apart.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Also fixes the restock dock order: foods[i] becomes DockItem(i+1) at x = -450 + 150 * i, so
	/// Buns at index 3 sits at x 0; gamePlay puts only the board tools named here under Food.
	/// </summary>
	public static readonly string[] foods = { "Meat", "Lectuce", "Cheese", "Buns", "Meat1", "Tomato", "Cucumber" };
	/// <summary>
	/// Gives the drink docks, in order, and the drink prefabs that Prefabs registers.
	/// </summary>
	public static readonly string[] drinks = { "Coffe", "Bottle", "Cocacola", "Milk", "Fruit" };

	/// <summary>Application.LoadLevel hands each scene name to this builder.</summary>
	public static void build(string scene)
	{
		// Names with no case here add no objects.
		switch (scene)
		{
			case "Menu":
				menu();
				break;
			case "WorldScene":
				world();
				break;
			case "GamePlay":
				gamePlay();
				break;
			case "Washing":
				washing();
				break;
			case "Story":
				// StorySceneController is added before button() runs, since it is an argument, so
				// the button's onClick can target it.
				GameObject story = add(uiRoot(), "StorySceneController");
				button(story, "nextScene", 0, 0, story.AddComponent<StorySceneController>(), "nextScene");
				break;
		}
	}

	/// <summary>
	/// A null parent makes a root object; the position is set after parenting, so x and y are local
	/// to the parent.
	/// </summary>
	public static GameObject add(GameObject parent, string name, float x = 0, float y = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Size defaults to 100 by 100 at the parent's origin.
	/// </summary>
	public static T widget<T>(GameObject parent, string name, float x = 0, float y = 0, int width = 100, int height = 100) where T : UIWidget
	{
		T w = add(parent, name, x, y).AddComponent<T>();
		w.width = width;
		w.height = height;
		return w;
	}

	public static UILabel label(GameObject parent, string name, string text = "")
	{
		UILabel l = widget<UILabel>(parent, name);
		l.text = text;
		return l;
	}

	/// <summary>A button whose onClick calls target.method, as the scene would wire it.</summary>
	public static GameObject button(GameObject parent, string name, float x, float y, MonoBehaviour target, string method)
	{
		// The 100 by 60 texture gives the button an area for hit tests; with a null target onClick
		// stays empty and the caller wires its own handler, as the stock and drink docks do.
		GameObject go = widget<UITexture>(parent, name, x, y, 100, 60).gameObject;
		UIButton b = go.AddComponent<UIButton>();
		if (target != null)
		{
			EventDelegate.Add(b.onClick, new EventDelegate(target, method));
		}
		return go;
	}

	static GameObject inactive(GameObject parent, string name)
	{
		GameObject go = add(parent, name);
		go.SetActive(false);
		return go;
	}

	/// <summary>UI Root/Camera/Panel, the parent of every popup; returns the Panel.</summary>
	static GameObject uiRoot()
	{
		// Each scene build makes a new UI Root/Camera/Panel chain and points the static
		// UICamera.currentCamera at its camera.
		GameObject root = add(null, "UI Root");
		root.AddComponent<UIRoot>();
		GameObject camera = add(root, "Camera");
		UICamera.currentCamera = camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();
		GameObject panel = add(camera, "Panel");
		panel.AddComponent<UIPanel>();
		return panel;
	}

	static BuyContainerManager buyContainer(GameObject panel)
	{
		// Sits at y 320 with tag BuyContainer; coin and gem labels start at "0", and the tick
		// button at x 200 calls bcm.clickTick.
		GameObject go = add(panel, "BuyContainer", 0, 320, "BuyContainer");
		BuyContainerManager bcm = go.AddComponent<BuyContainerManager>();
		bcm.coinsLabel = label(go, "coinsLabel", "0");
		bcm.gemsLabel = label(go, "gemsLabel", "0");
		bcm.xpLevel = label(go, "xpLevel");
		bcm.xpPoints = label(go, "xpPoints");
		bcm.missionDone = label(go, "missionDone");
		bcm.processbar = add(go, "processbar");
		bcm.processbar.AddComponent<UISlider>();
		bcm.tick = button(go, "tick", 200, 0, bcm, "clickTick");
		return bcm;
	}

	static BackgroundMusicManager music(GameObject parent, string name, bool playing)
	{
		GameObject go = add(parent, name);
		if (playing)
		{
			// Only a playing instance gets an AudioSource; gamePlay reads it back through
			// GetComponent, and musicButton has none.
			go.AddComponent<AudioSource>();
		}
		BackgroundMusicManager m = go.AddComponent<BackgroundMusicManager>();
		m.texture = go.AddComponent<UITexture>();
		go.AddComponent<UIButton>();
		// Each music object is its own button, wired to its own toggleMusicStage.
		EventDelegate.Add(go.GetComponent<UIButton>().onClick, new EventDelegate(m, "toggleMusicStage"));
		return m;
	}

	static void menu()
	{
		GameObject panel = uiRoot();
		GameObject controller = add(null, "MenuController");
		MenuController menu = controller.AddComponent<MenuController>();
		// playButton calls MenuItemManager, a second component on the MenuController object; the
		// other menu buttons call MenuController and are spaced 80 units apart from y 100 down to
		// -220.
		button(panel, "playButton", 0, -300, controller.AddComponent<MenuItemManager>(), "gotoMenu");
		button(panel, "newGames", 0, 100, menu, "newGames");
		button(panel, "continueGame", 0, 20, menu, "continueGame");
		button(panel, "OpenProfile", 0, -60, menu, "OpenProfile");
		button(panel, "ratingGame", 0, -140, menu, "ratingGame");
		button(panel, "shareFB", 0, -220, menu, "shareFB");
		button(panel, "removeAds", -300, -220, menu, "removeAds");
		button(panel, "restore", 300, -220, menu, "restoreIAP");
		// soundButton gets GameAudio but no onClick handler.
		button(panel, "soundButton", 500, -300, null, null).AddComponent<GameAudio>();
		buyContainer(panel);
		// kept across loads: built once, with the first scene
		if (GameObject.Find("IAPController") == null)
		{
			// GameObject.Find sees active objects only, so the check depends on IAPController
			// staying active across loads.
			add(null, "IAPController").AddComponent<IAPController>();
			add(null, "ApplovinDelegate").AddComponent<ApplovinDelegate>();
			add(null, "Ratingdownload").AddComponent<Ratingdownload>();
		}
	}

	static void world()
	{
		GameObject panel = uiRoot();
		GameObject controller = add(null, "WorldSceneController");
		WorldSceneController wsc = controller.AddComponent<WorldSceneController>();
		// All three tutorial objects start hidden.
		wsc.shopTutorial1 = inactive(panel, "shopTutorial1");
		wsc.shopTutorial2 = inactive(panel, "shopTutorial2");
		wsc.worldTutorial5 = inactive(panel, "worldTutorial5");
		buyContainer(panel);
		// The Applovin object carries ApplovinEvent, which gamePlay builds the same way.
		add(null, "Applovin").AddComponent<ApplovinEvent>();
		music(null, "BackgroundMusic", true);
		music(panel, "musicButton", false);

		GameObject clock = add(panel, "ClockStartPacker", 400, 200);
		ClockStartPacker csp = clock.AddComponent<ClockStartPacker>();
		csp.clock = label(clock, "clock").gameObject;
		csp.Slider = add(clock, "Slider");
		csp.Slider.AddComponent<UISlider>();
		// The clock sits at (400, 200) in the panel, and the StartPack button at the clock's
		// origin, so both share that point.
		csp.objectStartPack = button(clock, "StartPack", 0, 0, csp, "startPacker1");

		button(panel, "ShopButton", -500, -300, add(panel, "Shop").AddComponent<ShopButtonManager>(), "openShopPanel");
		button(panel, "MyRestaurantButton", -300, -300, add(panel, "MyRestaurant").AddComponent<MyRestaurantButtonManager>(), "openMyRestaurant");
		GameObject topBar = add(panel, "TopBar");
		// CoinPanelManager and GemsPanelManager share the TopBar object; the coin and mission
		// buttons call the first, the gem button the second.
		CoinPanelManager coins = topBar.AddComponent<CoinPanelManager>();
		button(topBar, "CoinButton", -400, 320, coins, "showCoin");
		button(topBar, "MissionButton", -200, 320, coins, "showMission");
		button(topBar, "GemButton", 400, 320, topBar.AddComponent<GemsPanelManager>(), "showGems");

		GameObject court = add(panel, "FoodCourt");
		FoodCourtController fcc = court.AddComponent<FoodCourtController>();
		fcc.lblMoneyEarn = label(court, "lblMoneyEarn");
		fcc.lblProgressFood = label(court, "lblProgressFood");
		fcc.lblProgressDrink = label(court, "lblProgressDrink");
		fcc.lblProgressKichen = label(court, "lblProgressKichen");
		// Lockers start active; the prevenClick blockers, the second guide and the blurred
		// background start hidden.
		fcc.lockerFood = add(court, "lockerFood");
		fcc.lockerDrink = add(court, "lockerDrink");
		fcc.lockerKitchen = add(court, "lockerKitchen");
		fcc.lockerEarn = add(court, "lockerEarn");
		fcc.prevenClickDrink = inactive(court, "prevenClickDrink");
		fcc.prevenClickKitchen = inactive(court, "prevenClickKitchen");
		fcc.prevenClickPlay = inactive(court, "prevenClickPlay");
		fcc.prevenClickCancel = inactive(court, "prevenClickCancel");
		fcc.FoodCourtGuideOne = add(court, "FoodCourtGuideOne");
		fcc.FoodCourtGuideTwo = inactive(court, "FoodCourtGuideTwo");
		fcc.blurBackGround = inactive(court, "blurBackGround");
		fcc.nextBtn = button(court, "nextBtn", 0, -200, fcc, "clickNextHelpButton");
		// nextBtn is built wired and then hidden.
		fcc.nextBtn.SetActive(false);
		// The three upgrade buttons call the same fcc.openShopPanel and differ only in name,
		// position and tag.
		button(court, "FoodUpgrade", -300, 0, fcc, "openShopPanel").tag = "FoodUpgrade";
		button(court, "DrinkUpgrade", -100, 0, fcc, "openShopPanel").tag = "DrinkUpgrade";
		button(court, "KitchenUpgrade", 100, 0, fcc, "openShopPanel").tag = "KitchenUpgrade";
		button(court, "Shopnew", 300, 0, fcc, "Shopnew");
		button(court, "Mission", 300, -100, fcc, "openMission");
		button(court, "PlayButton", 0, -100, fcc, "playButton");
	}

	static void gamePlay()
	{
		GameObject panel = uiRoot();
		GameObject controller = add(null, "PlayGameController");
		PlayGameController play = controller.AddComponent<PlayGameController>();
		controller.AddComponent<AddPersonController>();
		add(null, "Applovin").AddComponent<ApplovinEvent>();
		play.sound = music(null, "BackgroundMusic", true).GetComponent<AudioSource>();

		// Only GameOverPrefab among these four names is built in Prefabs.register.
		play.gameOverPrefab = (GameObject)Resources.Load("Prefab/GameOverPrefab");
		play.gamewrongPrefab = (GameObject)Resources.Load("Prefab/GameWrong");
		play.unlockNewCharPrefab = (GameObject)Resources.Load("Prefab/UnlockNewCharacter");
		play.unlockNewFoodPrefab = (GameObject)Resources.Load("Prefab/UnlockNewFood");
		foreach (string clip in new[] { "addIngredientSound", "addSoupSound", "mistakeSound", "picUpCoin", "collectGems" })
		{
			// Each clip name must be a public field of PlayGameController, as GetField's result is
			// used without a check.
			typeof(PlayGameController).GetField(clip).SetValue(play, Resources.Load("Sound/" + clip, typeof(AudioClip)));
		}

		buyContainer(panel);
		play.timeLabel = label(panel, "timeLabel");
		play.coinLabel = label(panel, "coinLabel", "0");
		play.goalLabel = label(panel, "goalLabel");
		// Background and table are 1 by 1 widgets.
		play.backgroundTexture = widget<UITexture>(panel, "background", 0, 0, 1, 1);
		play.bananTexture = widget<UITexture>(panel, "table", 0, 0, 1, 1);
		play.topBarPreventClick = inactive(panel, "topBarPreventClick");
		// Freeze, restock and fast maker all call play.openBuyConfirmsPopup, stacked at x 560 at y
		// 100, 20 and -60.
		play.btnFreeeze = button(panel, "BtnFreeeze", 560, 100, play, "openBuyConfirmsPopup");
		play.btnRestock = button(panel, "BtnRestock", 560, 20, play, "openBuyConfirmsPopup");
		GameObject background = add(play.btnRestock, "Background");
		background.AddComponent<UI2DSprite>();
		background.AddComponent<UI2DSpriteAnimation>();
		play.btnFastMaker = button(panel, "FastMaker", 560, -60, play, "openBuyConfirmsPopup");
		play.btnBuyCoin = button(panel, "BtnBuyCoin", -300, 320, play, "showCoin");
		play.btnBuyGems = button(panel, "BtnBuyGems", 300, 320, play, "showGems");
		button(panel, "BtnPause", 600, 320, play, "showPauseMenu");
		play.cartButton = button(panel, "CartButton", -560, 20, play, "showPanelItem");
		play.drinkButton = button(panel, "DrinkButton", -560, -60, play, "showPanelItem");
		// StockButton is wired like CartButton and DrinkButton but kept in no field.
		button(panel, "StockButton", -560, 100, play, "showPanelItem");
		// This MissionButton belongs to a TopBar under the panel whose CoinPanelManager handles
		// showMission.
		button(panel, "MissionButton", -100, 320, add(panel, "TopBar").AddComponent<CoinPanelManager>(), "showMission");
		play.personArray = new GameObject[0];
		play.bakeryFomulaObsject = new GameObject[0];

		// the board: ingredient trays under Food, the other tools beside them, in one row
		GameObject food = add(panel, "Food");
		// Twelve tools at x = -590 + 110 * i and y -120, Dia at -590 to Noi-Soup-Big at 620; Food
		// sits at the panel's origin, so local and panel coordinates agree.
		string[] row = { "Dia", "Buns", "BatLon", "Meat", "Meat1", "Lectuce", "Cheese", "Tomato", "Cucumber", "BatNho", "Noi-Soup-Small", "Noi-Soup-Big" };
		play.invisibleObjectSelect = new GameObject[row.Length];
		for (int i = 0; i < row.Length; i++)
		{
			bool isFood = Array.IndexOf(foods, row[i]) >= 0;
			GameObject tool = widget<UITexture>(isFood ? food : panel, row[i], -590 + 110 * i, -120).gameObject;
			tool.tag = row[i];
			if (isFood)
			{
				// Food trays get a FoodItemManager with a close sprite name such as "Meat-close",
				// and four piece children.
				tool.AddComponent<FoodItemManager>().closeSpriteName = row[i] + "-close";
				for (int piece = 1; piece <= 4; piece++)
				{
					widget<UITexture>(tool, "piece" + piece);
				}
			}
			play.invisibleObjectSelect[i] = tool;
		}
		// Plate relies on Dia being row[0].
		play.Plate = play.invisibleObjectSelect[0];
		play.khay = widget<UITexture>(panel, "khay", 0, -250, 400, 150).gameObject;
		// objectContain, tagged ObjectSelectIndex, overlaps the lower part of the 400 by 150 tray
		// khay centred at (0, -250).
		play.objectContain = widget<UITexture>(panel, "objectContain", 0, -301, 200, 80).gameObject;
		play.objectContain.tag = "ObjectSelectIndex";
		widget<UITexture>(panel, "RecycleBin", 500, -300, 150, 120).tag = "RecycleBin";
		play.panelSelect = add(panel, "panelSelect");

		// the restock panel, collapsed below the screen
		GameObject stock = add(panel, "StockPanel", 0, -770);
		play.stockPanel = stock.AddComponent<StockPanelController>();
		play.stockPanel.playGameController = play;
		play.stockPanel.totalPriceLabel = label(stock, "totalPriceLabel");
		for (int i = 0; i < foods.Length; i++)
		{
			GameObject dock = button(stock, "DockItem" + (i + 1), -450 + 150 * i, 0, null, null);
			dock.tag = foods[i];
			StockItemManager item = dock.AddComponent<StockItemManager>();
			EventDelegate.Add(dock.GetComponent<UIButton>().onClick, new EventDelegate(item, "toggleSelectItem"));
			item.price = 5;
			item.select_item_Object = inactive(dock, "select");
			// Each restock dock costs 5, keeps its select marker hidden and has a progress bar.
			add(dock, "Progress Bar").AddComponent<UIProgressBar>();
		}
		GameObject big = add(stock, "BigDockItem", 0, -150);
		// Buy1 and Buy3 sit 150 units either side of BigDockItem, which lies 150 below the stock
		// panel.
		play.stockPanel.buy1 = button(big, "Buy1", -150, 0, play.stockPanel, "buySlow");
		play.stockPanel.buy3 = button(big, "Buy3", 150, 0, play.stockPanel, "buyFastWithCoin");

		// the drink panel, collapsed below the screen
		GameObject drinkPanel = add(panel, "DrinkPanel", 0, -770);
		play.drinkPanel = drinkPanel.AddComponent<PanelItemController>();
		play.drinkPanel.playGameController = play;
		play.drinkPanel.DockItem = new GameObject[drinks.Length];
		for (int i = 0; i < drinks.Length; i++)
		{
			// Docks sit at x -400 to 400 in steps of 200; the same DockItem names exist under
			// StockPanel, so a path must include DrinkPanel to reach these.
			GameObject dock = button(drinkPanel, "DockItem" + (i + 1), -400 + 200 * i, 0, null, null);
			dock.tag = drinks[i];
			ItemManager item = dock.AddComponent<ItemManager>();
			EventDelegate.Add(dock.GetComponent<UIButton>().onClick, new EventDelegate(item, "BuyItem"));
			add(add(dock, "cup"), "drop");
			add(dock, "base");
			widget<UITexture>(dock, "texture");
			// The drink's progress bar is tagged Progress, unlike the restock docks' bars.
			add(dock, "Progress Bar", 0, 0, "Progress").AddComponent<UIProgressBar>();
			label(dock, "countLabel");
			// A child named after the drink carries the drink's tag as well as its dock.
			widget<UITexture>(dock, drinks[i]).tag = drinks[i];
			play.drinkPanel.DockItem[i] = dock;
		}

		// tutorial steps
		play.helpObject = add(panel, "Help", 0, 0, "Help");
		GameObject steps = add(panel, "Steps");
		// 20, 5, 3 and 3 hidden children under Steps, named step0 to step19, dayTwo0 to dayTwo4,
		// and so on.
		play.stepsHelpArray = Scenes.steps(steps, "step", 20);
		play.stepsHelpArrayDayTwo = Scenes.steps(steps, "dayTwo", 5);
		play.stepsHelpArrayDayThree = Scenes.steps(steps, "dayThree", 3);
		play.stepsHelpArrayDayFour = Scenes.steps(steps, "dayFour", 3);
		play.helpContainer = add(panel, "helpContainer");
		play.nextButton = button(panel, "nextButton", 0, 200, play, "nextButtonHelpDayTwo");
		// nextButton is wired to nextButtonHelpDayTwo and then hidden.
		play.nextButton.SetActive(false);
	}

	static GameObject[] steps(GameObject help, string name, int count)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// Names run from 0 to count - 1, each child inactive.
			list[i] = inactive(help, name + i);
		}
		return list;
	}

	static void washing()
	{
		GameObject panel = uiRoot();
		GameObject controller = add(null, "WashingController");
		WashingController wash = controller.AddComponent<WashingController>();
		wash.timeLabel = label(panel, "timeLabel");
		wash.counterLabel = label(panel, "counterLabel");
		wash.questLabel = label(panel, "questLabel");
		wash.backgroundTexture = widget<UITexture>(panel, "background", 0, 0, 1, 1);
		wash.voinuoc_normal = add(panel, "voinuoc_normal");
		// The normal tap starts shown and the washing one hidden; help1 shown and help2 hidden
		// follow the same pattern.
		wash.voinuoc_wash = inactive(panel, "voinuoc_wash");
		wash.batdiaban = widget<UITexture>(panel, "batdiaban", -450, -150, 200, 150).gameObject;
		wash.containerWash = widget<UITexture>(panel, "containerWash", 0, -150, 250, 200).gameObject;
		GameObject rack = widget<UITexture>(panel, "containerComplete", 450, -150, 250, 200).gameObject;
		wash.containerComplete = rack;
		// The three racks sit at x -80, 0 and 80 inside containerComplete, that is 370, 450 and
		// 530 in the panel.
		wash.DiaContainer = add(rack, "DiaContainer", -80, 0);
		wash.BattoContainer = add(rack, "BattoContainer", 0, 0);
		wash.BatnhoContainer = add(rack, "BatnhoContainer", 80, 0);
		wash.panelSelect = add(panel, "panelSelect");
		wash.panelWash = add(panel, "panelWash");
		wash.help1 = add(panel, "help1");
		wash.help2 = inactive(panel, "help2");
		button(panel, "nextHelp", 0, 250, wash, "nextHelp");
		button(panel, "BtnPause", 600, 320, wash, "showPauseMenu");
	}
}
