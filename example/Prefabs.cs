// Stands in for the game's prefabs, which are not written: only those whose content a result
// depends on are registered with Resources (tags, recipes, the components that the scripts read
// through GetComponent); every other prefab loads as a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each call of register() below builds one inactive GameObject tree per prefab name and hands it
/// to Host.RegisterResource under "Prefab/" plus its name, so Resources.Load calls in the scenes
/// find it; Commands.start calls register() before the first Application.LoadLevel, which the
/// GamePlay scene's loads rely on.
/// </summary>
public static class Prefabs
{
	/// <summary>Each order's recipe: the tags of the pieces that the tray must hold.</summary>
	public static readonly string[][] bakeries =
	{
		new[] { "Meat", "Cheese", "Lectuce" },
		new[] { "Meat1", "Cheese", "Lectuce" },
		new[] { "Meat", "Meat1", "Cheese", "Lectuce", "Tomato" },
		new[] { "Meat", "Cheese", "Lectuce", "Tomato", "Cucumber" },
		new[] { "Meat", "Meat1", "Lectuce" },
		new[] { "Meat", "Tomato", "Lectuce" },
		new[] { "Meat1", "Cheese", "Tomato" },
		new[] { "Meat1", "Cucumber", "Lectuce" },
		new[] { "Meat", "Meat1", "Cheese", "Cucumber" },
	};
	/// <summary>
	/// Each salad order's recipe; entry i becomes the prefab Salad(i+1), whose children are named
	/// and tagged "Salad_" plus each tag, so salads[1] gives Salad2 with children Salad_Lectuce and
	/// Salad_Meat.
	/// </summary>
	public static readonly string[][] salads =
	{
		new[] { "Lectuce", "Cheese" },
		new[] { "Lectuce", "Meat" },
		new[] { "Lectuce", "Cheese", "Meat" },
		new[] { "Lectuce", "Tomato" },
		new[] { "Lectuce", "Cucumber" },
		new[] { "Meat1", "Tomato", "Cucumber" },
	};

	/// <summary>
	/// Every prefab() call appends here, and the end of register() walks this list to register and
	/// activate; child pieces made by the three-argument piece() never enter it and are registered
	/// only as part of their order.
	/// </summary>
	static readonly List<GameObject> built = new List<GameObject>();

	public static void register()
	{
		// Emptied first so a second register() call registers only the objects it builds itself,
		// not those of an earlier call.
		built.Clear();
		for (int i = 0; i < bakeries.Length; i++)
		{
			// Bakery orders are Bakery1 to Bakery9, each tagged Buns with the two bun halves and
			// then one child per recipe tag; bakeries[0] gives Bakery1 with children Bakery1,
			// Bakery2, Meat, Cheese and Lectuce, so order 1 has a child of its own name.
			GameObject order = piece("Bakery" + (i + 1), "Buns");
			piece(order, "Bakery1", "Bakery1");
			piece(order, "Bakery2", "Bakery2");
			foreach (string ingredient in bakeries[i])
			{
				piece(order, ingredient, ingredient);
			}
		}
		for (int i = 0; i < salads.Length; i++)
		{
			// Salad orders use prefab() directly, so their root carries a UI2DSprite and not the
			// UITexture that piece() adds.
			GameObject order = prefab("Salad" + (i + 1), "BatLon");
			order.AddComponent<UI2DSprite>();
			foreach (string ingredient in salads[i])
			{
				piece(order, "Salad_" + ingredient, "Salad_" + ingredient);
			}
		}
		piece("Batnho-smallsoup", "BatNho-SmallSoup");
		piece("Batnho-bigsoup", "BatNho-BigSoup");
		foreach (string drink in Scenes.drinks)
		{
			piece(drink, drink);
		}

		// what is dragged and what lands on the tray
		piece("Dia", "Dia");
		// A loose bun built like an order with no fillings: root tagged Buns holding the two
		// halves.
		GameObject bun = piece("Bakery", "Buns");
		piece(bun, "Bakery1", "Bakery1");
		piece(bun, "Bakery2", "Bakery2");
		piece("bakery10", "Buns");
		foreach (string ingredient in Scenes.foods)
		{
			if (ingredient != "Buns")
			{
				// Each food but Buns gets three prefabs; names holding "SubFood/" make keys such
				// as "Prefab/SubFood/Meat" and "Prefab/SubFood/Salad_Meat".
				piece(ingredient, ingredient);
				piece("SubFood/" + ingredient, ingredient);
				piece("SubFood/Salad_" + ingredient, "Salad_" + ingredient);
			}
		}
		// A second lettuce name that carries the same tag as SubFood/Salad_Lectuce.
		piece("SubFood/Salad_Lectuce1", "Salad_Lectuce");
		piece("Batnho", "BatNho");
		piece("Batlon", "BatLon");
		piece("Thia-Soup-Small", "Thia-Soup-Small");
		piece("Thia-Soup-Big", "Thia-Soup-Big");
		foreach (string dish in new[] { "diaban", "batto-ban", "batnho-ban", "washtool", "Diasach", "Batto-sach", "Batnho-sach", "Batto-crop", "Batnho-crop" })
		{
			piece(dish, "Untagged");
		}

		// a customer: strict, so its orders and bubble start empty
		GameObject character = prefab("Character1", "Untagged", false);
		MyCharacterController customer = character.AddComponent<MyCharacterController>();
		// Both widgets are 150 by 250 at the character's origin; the controller's fields hold
		// their GameObjects, not the widget components.
		customer.characterTexture = Scenes.widget<UI2DSprite>(character, "2D Sprite", 0, 0, 150, 250).gameObject;
		customer.mainObject = Scenes.widget<UITexture>(character, "Main", 0, 0, 150, 250).gameObject;

		GameObject money = piece("PaidMoney", "Untagged");
		money.AddComponent<PaidMoney>();
		Scenes.add(money, "coin").AddComponent<Animator>();

		prefab("TitlePanel", "TitlePanel").AddComponent<TitleLabelController>();
		prefab("PopupOverGems", "PopupOverGem").AddComponent<BuyPowerController>();
		prefab("ConfirmPopup", "Untagged").AddComponent<ConfirmPopupControler>();
		prefab("PopUp100Coins", "Untagged").AddComponent<PopUpCoinGemFree>();
		prefab("Startpacker", "Untagged").AddComponent<StartedPackController>();
		prefab("Mission5", "Untagged").AddComponent<DiaLogController>();

		GameObject gameOver = prefab("GameOverPrefab", "Untagged");
		GameOverController results = gameOver.AddComponent<GameOverController>();
		results.gameObjLevelUp = Scenes.add(gameOver, "levelUp");
		Scenes.add(results.gameObjLevelUp, "0");
		Scenes.add(results.gameObjLevelUp, "win").AddComponent<Animator>();
		results.reachLevelTop = Scenes.label(results.gameObjLevelUp, "reachLevelTop");
		results.reachLevel = Scenes.label(results.gameObjLevelUp, "reachLevel");
		results.collectCoin = Scenes.label(results.gameObjLevelUp, "collectCoin");
		results.collectGem = Scenes.label(results.gameObjLevelUp, "collectGem");
		// The collect button sits inside levelUp and is wired to results.collectCoinGem, so it is
		// reachable only while levelUp is active.
		Scenes.button(results.gameObjLevelUp, "collect", 0, -200, results, "collectCoinGem");
		// Only levelUp is switched off here; the loop at the end activates the prefab roots alone,
		// so levelUp stays inactive inside the registered GameOverPrefab.
		results.gameObjLevelUp.SetActive(false);

		GameObject stage = prefab("StagePanel", "Untagged");
		stage.AddComponent<UIPanel>();
		stage.AddComponent<StagePanelController>();
		Scenes.label(stage, "nameDay");
		// The field refers to the same object that is registered as Prefab/StagePanel.
		results.stagePanelPrefab = stage;

		GameObject power = prefab("PowerPanel", "Untagged");
		power.AddComponent<PowerManager>();
		string[] prices = { "300", "500", "2", "3" };
		for (int type = 1; type <= 4; type++)
		{
			// Items Power1 to Power4 sit at x = -300 + 200 * type, so type 3 is at x 300 with
			// price "2" and priceString "g"; types 1 and 2 cost coins, 3 and 4 gems.
			GameObject item = Scenes.button(power, "Power" + type, -300 + 200 * type, 0, null, null);
			item.tag = "PowerPanelItem";
			ShopItemManager shopItem = item.AddComponent<ShopItemManager>();
			shopItem.cityID = "1";
			shopItem.typeID = type + "";
			shopItem.price = prices[type - 1];
			shopItem.priceString = type <= 2 ? "c" : "g";
			shopItem.tg_select = Scenes.add(item, "tg_select");
			// Each item's selection marker starts hidden.
			shopItem.tg_select.SetActive(false);
			Scenes.widget<UITexture>(item, "Texture");
		}

		results.myRestaurantPrefab = myRestaurant();

		// built inactive, so that nothing in them wakes up; out of the scene once registered
		foreach (GameObject go in built)
		{
			// Keys are "Prefab/" plus the object's name, matching the Resources.Load paths in
			// Scenes.
			Host.RegisterResource("Prefab/" + go.name, go);
			go.SetActive(true);
		}
	}

	static GameObject myRestaurant()
	{
		// A panel with a purchase button and four categories; the items and catolories arrays are
		// paired by index c and both hold four entries.
		GameObject panel = prefab("MyRestaurantPanel", "Untagged");
		MyRestaurantPanelController mrpc = panel.AddComponent<MyRestaurantPanelController>();
		mrpc.purchaseButton = Scenes.button(panel, "purchaseButton", 0, -250, mrpc, "purchaseItem");
		string[][] items = { new[] { "lvl1_tb1", "lvl1_tb2" }, new[] { "st1", "st2" }, new[] { "p1", "p2" }, new[] { "lb1", "lb2" } };
		string[] catolories = { "Table", "SmallTable", "Plate", "LargerBowl" };
		for (int c = 0; c < catolories.Length; c++)
		{
			// For c = 1 this gives SmallTableButton at (-100, 250) and the grid SmallTableGrid
			// with st1 at x -200 costing 100 and st2 at x 200 costing 200.
			GameObject category = Scenes.button(panel, catolories[c] + "Button", -300 + 200 * c, 250, null, null);
			category.tag = "CatoloryButton";
			CatoloryButtonManager cbm = category.AddComponent<CatoloryButtonManager>();
			EventDelegate.Add(category.GetComponent<UIButton>().onClick, new EventDelegate(cbm, "onSelect"));
			// Only the first category, Table, starts selected.
			cbm.isSelectButton = c == 0;
			cbm.mrpc = mrpc;
			GameObject grid = Scenes.add(panel, catolories[c] + "Grid");
			for (int i = 0; i < items[c].Length; i++)
			{
				GameObject item = Scenes.button(grid, items[c][i], -200 + 400 * i, 0, null, null);
				item.tag = "RestaurantItem";
				MyRestaurantItems mri = item.AddComponent<MyRestaurantItems>();
				EventDelegate.Add(item.GetComponent<UIButton>().onClick, new EventDelegate(mri, "Select"));
				mri.imageName = items[c][i];
				mri.price = 100 * (i + 1);
				mri.mrpc = mrpc;
			}
		}
		return panel;
	}

	/// <summary>A prefab registered under Prefab/NAME, lenient unless asked otherwise.</summary>
	static GameObject prefab(string name, string tag, bool lenient = true)
	{
		GameObject go = new GameObject(name);
		// Deactivated right after creation, before any component is added.
		go.SetActive(false);
		go.tag = tag;
		if (lenient)
		{
			Host.MakeLenient(go);
		}
		built.Add(go);
		return go;
	}

	/// <summary>A tagged piece with a widget, registered, or a child of an order.</summary>
	static GameObject piece(string name, string tag)
	{
		// A registered prefab with one UITexture on its root, lenient by default.
		GameObject go = prefab(name, tag);
		go.AddComponent<UITexture>();
		return go;
	}

	static void piece(GameObject order, string name, string tag)
	{
		// Scenes.widget makes a 100 by 100 UITexture child at the order's origin; unlike the
		// two-argument piece(), it is not added to built.
		Scenes.widget<UITexture>(order, name).tag = tag;
	}
}
