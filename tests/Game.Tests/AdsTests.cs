/*
 * Drives the world scene through text commands to check ad callbacks: an approved reward pauses
 * the game, and its popup pays a gem at first and 100 coins once the start-pack offer has been
 * opened and closed; interstitial display and hide events pause and resume play.
 */
using Xunit;
using UnityEngine;

public class AdsTests : Scene
{
	[Fact]
	public void approvedRewardPaysAGemOrAfterTheCoinOfferCoinsAndInterstitialsPauseTheGame()
	{
		string reward = "send ApplovinDelegate onAppLovinEventReceived REWARDAPPROVEDINFO";
		string collect = "click \"UI Root/Camera/Panel/PopUp100Coins(Clone)/button\" PopUpCoinGemFree Collect";
		run("load WorldScene", "wait 0.1", reward);
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		run(collect);
		Assert.Equal((0L, 1L), (GamePublic.getCoins(), GamePublic.getGems()));
		Assert.Null(GameObject.Find("UI Root/Camera/Panel/PopUp100Coins(Clone)"));
		// Opening and closing the start-pack popup first is what turns the next reward into 100
		// coins.
		run("click \"UI Root/Camera/Panel/ClockStartPacker/StartPack\"",
			"click \"UI Root/Camera/Panel/Startpacker(Clone)/close\" StartedPackController ClosedStarted", reward, collect);
		Assert.Equal((100L, 1L), (GamePublic.getCoins(), GamePublic.getGems()));
		run("send Applovin onAppLovinEventReceived DISPLAYEDINTER");
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		run("send Applovin onAppLovinEventReceived HIDDENINTER");
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
	}
}
