using UnityEngine;

/// <summary>
/// Sits on the object named "WorldSceneController" in WorldScene and holds its tutorial steps.
/// is100FreeCoins picks the reward of the next rewarded video: 100 coins, otherwise a gem.
/// </summary>
public class WorldSceneController : MonoBehaviour
{
	public static bool is100FreeCoins;

	public GameObject shopTutorial1;
	public GameObject shopTutorial2;
	public GameObject worldTutorial5;
}
