using UnityEngine;

public class PopupGoldlevel : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// This is set every frame, so the game stays paused for as long as this popup exists.
		GamePublic.currentState = GamePublic.GameState.GamePause;
	}
	
}
