/*
 * Reward popup that pauses a running game while it is shown; either button resumes a paused game
 * before the popup destroys itself, and collecting also plays a sound and grants a reward.
 */
using UnityEngine;

public class PopUpCoinGemFree : MonoBehaviour {
	
	public GameObject lbl;
	public GameObject coins;
	public GameObject gem;
	public GameObject x1;
	public GameObject button;

    public AudioClip collectGems;

	// Use this for initialization
	void Start () {
		// Only a running game is paused, so opening over any other state leaves that state
		// unchanged.
		if(GamePublic.currentState == GamePublic.GameState.GameRunning){
			GamePublic.currentState = GamePublic.GameState.GamePause;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Closed() {

        GamePublic.soundClick();        

        if (GamePublic.currentState == GamePublic.GameState.GamePause)
		{			
			GamePublic.currentState = GamePublic.GameState.GameRunning;

		}
		Destroy (gameObject);	

	}
	
	public void Collect() {

        NGUITools.PlaySound(collectGems);

        if (GamePublic.currentState == GamePublic.GameState.GamePause)
		{			
			GamePublic.currentState = GamePublic.GameState.GameRunning;

		}
		
		// The flag picks the reward: 100 coins when set, otherwise a single gem.
		if (GamePublic.CLICK_100_FREE_COIN) {
			GamePublic.addCoins(100);
		}
		else{
			GamePublic.addGems(1);
		}						
		Destroy (gameObject);


	}
	
}
