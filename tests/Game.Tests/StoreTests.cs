/*
 * Checks that store purchases change balances only after a paid result is raised for the product.
 * It also covers the starter pack's countdown, its close path and a buy that is paid twice. Each
 * test drives WorldScene through host commands and then reads GamePublic and the saved keys.
 */
using System;
using Xunit;
using UnityEngine;

public class StoreTests : Scene
{
	/// <summary>
	/// Raises the paid result for one product, as the store would after a real purchase.
	/// </summary>
	static void paid(string product) => UM_InAppPurchaseManager.raisePaidResultForTest(product);

	[Fact]
	public void coinsAreGrantedOnlyWhenThePurchaseIsPaid()
	{
		run("load WorldScene", "wait 0.1", "click \"UI Root/Camera/Panel/TopBar/CoinButton\"",
			"click \"UI Root/Camera/Panel/CoinPanel(Clone)/coins2000\" DiaLogController buyCoins");
		// Clicking buy alone grants nothing; the 2000 coins appear only after the paid result.
		Assert.Equal(0L, GamePublic.getCoins());
		paid("coins2000");
		Assert.Equal(2000L, GamePublic.getCoins());
	}

	[Fact]
	public void starterPackCountsDownAndClosingItOffersTheVideo()
	{
		// The expiry is saved 5430.9 s ahead as an OLE Automation date; the clock drops the
		// fraction and shows 5430 s as 1h:30:30, and the slider is expected at 5430 / 8600 to
		// three places.
		ES2.Save(DateTime.Now.AddSeconds(5430.9).ToOADate(), GamePublic.sceneObjectFile + "?tag=expiredTime");
		run("load WorldScene", "wait 0.02");
		Assert.Equal("1h:30:30", text("UI Root/Camera/Panel/ClockStartPacker/clock"));
		Assert.Equal(5430f / 8600, find("UI Root/Camera/Panel/ClockStartPacker/Slider").GetComponent<UISlider>().value, 3);
		run("click \"UI Root/Camera/Panel/ClockStartPacker/StartPack\"",
			"click \"UI Root/Camera/Panel/Startpacker(Clone)/close\" StartedPackController ClosedStarted");
		Assert.Null(GameObject.Find("UI Root/Camera/Panel/Startpacker(Clone)"));
		Assert.NotNull(find("UI Root/Camera/Panel/PopupVideo(Clone)"));
	}

	[Fact]
	public void starterPackIsGrantedOnceWhenPaidAndThenGone()
	{
		run("load WorldScene", "wait 0.1", "click \"UI Root/Camera/Panel/ClockStartPacker/StartPack\"",
			"click \"UI Root/Camera/Panel/Startpacker(Clone)/startpacker\" StartedPackController BuyStarted");
		Assert.Equal((0L, 0L, false), (GamePublic.getCoins(), GamePublic.getGems(), GamePublic.isSaveRemoveAds()));
		paid("startpacker");
		// A second paid result for the same product must not grant the pack again.
		paid("startpacker");
		Assert.Equal((2500L, 25L, true), (GamePublic.getCoins(), GamePublic.getGems(), GamePublic.isSaveRemoveAds()));
		run("wait 0.02");
		Assert.Null(GameObject.Find("UI Root/Camera/Panel/Startpacker(Clone)"));
		Assert.False(find("UI Root/Camera/Panel/ClockStartPacker/StartPack").activeSelf);
	}

	[Fact]
	public void balancesNeverGoBelowZero()
	{
		GamePublic.addCoins(30L);
		GamePublic.addCoins(-10L);
		Assert.Equal(20L, GamePublic.getCoins());
		// Taking 50 from 20 clamps the balance at zero instead of reaching -30, and gems clamp the
		// same way.
		GamePublic.addCoins(-50L);
		GamePublic.addGems(-1L);
		Assert.Equal((0L, 0L), (GamePublic.getCoins(), GamePublic.getGems()));
		GamePublic.addGems(3L);
		Assert.Equal(3L, GamePublic.getGems());
	}
}
