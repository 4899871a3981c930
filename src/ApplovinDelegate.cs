/*
 * A persistent object that sets up the AppLovin SDK, preloads a rewarded and an interstitial ad,
 * and handles ad events by showing the reward prefab or reloading the rewarded ad.
 */
using UnityEngine;

public class ApplovinDelegate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log ("=====Preload Applovin======");
		AppLovin.SetSdkKey(GamePublic.ApplovinSdkKey);
		AppLovin.InitializeSdk();
		// The listener is registered by this object's name, so events reach this object's
		// onAppLovinEventReceived.
		AppLovin.SetUnityAdListener(gameObject.name);
		AppLovin.LoadRewardedInterstitial ();
		AppLovin.PreloadInterstitial ();
	}

	void Awake(){
		DontDestroyOnLoad (gameObject);
	}

	// Update is called once per frame
	void Update () {
	}


	void onAppLovinEventReceived(string ev)
	{
		if (ev.Contains("REWARDAPPROVEDINFO"))
		{
			GamePublic.showYouEarnPrefab (WorldSceneController.is100FreeCoins);
		}else if(ev.Contains("LOADEDREWARDED")){
		}else if(ev.Contains("LOADREWARDEDFAILED")){
		}else if(ev.Contains("HIDDENREWARDED")){
			// Reloading once the rewarded ad is hidden keeps another one ready.
			AppLovin.LoadRewardedInterstitial ();
		}
	}	
}
