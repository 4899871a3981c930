using UnityEngine;

/// <summary>
/// Sits on the object named "WorldSceneController" in WorldScene and holds its shop tutorial steps.
/// is100FreeCoins picks the reward of the next rewarded video: 100 coins, otherwise a gem.
/// </summary>
public class WorldSceneController : MonoBehaviour
{
	public static bool is100FreeCoins;

	public GameObject shopTutorial1;
	public GameObject shopTutorial2;
	public GameObject worldTutorial5;

	/// <summary>
	/// Marks the world map as open, and from day 7 on runs the shop tutorial once: its steps go
	/// through the coin and gem panels to the starter pack, whose first use saves it as watched.
	/// </summary>
	void Start()
	{
		GamePublic.isWorldMap = true;
		if (GamePublic.isSaveSomething(Constants.IS_SHOW_SHOPTUTORIAL_AFTER_DAY7) && !GamePublic.isSaveSomething(Constants.WATCH_SHOP_TUTORIAL))
		{
			GamePublic.isShopHelp = true;
			shopTutorial1.SetActive(true);
		}
	}
}
