/*
 * Pauses the game while an interstitial is displayed, and resumes it once the ad is hidden,
 * preloading the next one; in WorldScene it first initializes the SDK.
 */
using UnityEngine;

public class ApplovinEvent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName == "WorldScene") {
			
			AppLovin.InitializeSdk ();
			AppLovin.PreloadInterstitial ();
		}
		// The listener name is fixed, so events go to an object named Applovin.
		AppLovin.SetUnityAdListener("Applovin");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void onAppLovinEventReceived(string ev)
	{
		if (ev.Contains("DISPLAYEDINTER")) {
			GamePublic.currentState = GamePublic.GameState.GamePause;
		} else if (ev.Contains ("HIDDENINTER")) {
			AppLovin.PreloadInterstitial();
			GamePublic.currentState = GamePublic.GameState.GameRunning;
		} else if (ev.Contains ("LOADEDINTER")) { //available
		} else if (string.Equals (ev, "LOADINTERFAILED")) {
		}
	}	
}
