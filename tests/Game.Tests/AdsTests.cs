using Xunit;
using UnityEngine;

public class AdsTests : Scene
{
	[Fact]
	public void approvedRewardOpensTheFreePopupAndInterstitialsPauseTheGame()
	{
		string collect = "click \"UI Root/Camera/Panel/PopUp100Coins(Clone)/button\" PopUpCoinGemFree Collect";
		run("set WorldSceneController.is100FreeCoins True", "load WorldScene", "wait 0.1",
			"send ApplovinDelegate onAppLovinEventReceived REWARDAPPROVEDINFO");
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		run(collect);
		Assert.Equal((100L, 0L), (GamePublic.getCoins(), GamePublic.getGems()));
		Assert.Null(GameObject.Find("UI Root/Camera/Panel/PopUp100Coins(Clone)"));
		run("set WorldSceneController.is100FreeCoins False", "send ApplovinDelegate onAppLovinEventReceived REWARDAPPROVEDINFO", collect);
		Assert.Equal((100L, 1L), (GamePublic.getCoins(), GamePublic.getGems()));
		run("send Applovin onAppLovinEventReceived DISPLAYEDINTER");
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		run("send Applovin onAppLovinEventReceived HIDDENINTER");
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
	}
}
