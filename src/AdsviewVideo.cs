using UnityEngine;

/// <summary>
/// The video offer popup (Prefab/PopupVideo). isCoin tells whether it offers coins.
/// </summary>
public class AdsviewVideo : MonoBehaviour
{
	public static bool isCoin;
}
