using UnityEngine;

/// <summary>
/// The video offer popup (Prefab/PopupVideo). isCoin tells whether it offers coins; it is the
/// same value as WorldSceneController.is100FreeCoins, which picks the reward of the next video.
/// </summary>
public class AdsviewVideo : MonoBehaviour
{
	public static bool isCoin { get { return WorldSceneController.is100FreeCoins; } set { WorldSceneController.is100FreeCoins = value; } }
}
