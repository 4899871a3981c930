/*
 * Shows the end-of-day screen and its level-up reward popup, then sends the player to the next
 * scene. Start marks the game as over and counts a win when a "win" object is present. One of the
 * open methods picks a level, coin amount and gem amount, stores them in shared fields and fills
 * the popup labels. collectCoinGem later credits those same stored amounts, so it must follow an
 * open call. nextLevel and onRestart choose the next scene from GamePublic.current_level.
 */
using System;
using UnityEngine;
using Facebook.Unity;

public class GameOverController : MonoBehaviour
{

	public UILabel BestTime;
	public UILabel averageTime;
	public UILabel Throw;
	public UILabel Served;
	public UILabel Level;
	public UILabel Tips;
	public UILabel moneyEarner;
	public UILabel totalMoney;
	public UITexture LabelMessage;

	public GameObject topPanel;

	public GameObject myRestaurantPrefab;
	public GameObject stagePanelPrefab;

	public GameObject gameObjLevelUp;
	private GameObject winLevelUp;

	public UILabel reachLevelTop;
	public UILabel reachLevel;

	public UILabel collectCoin;
	public UILabel collectGem;

	/// <summary>
	/// Level, coins and gems set by the last open call and read by collectCoinGem; all three start
	/// at 0 until an open method assigns them.
	/// </summary>
	private long numberLevelUp;
	private long numberCoin;
	private long numberGem;

	public AudioClip collectGems;

	void Start ()
	{ 
		// The day counts as a win only when an object named "win" exists, and its Animator then
		// plays "wining".
		GameObject win = GameObject.Find ("win");
		if (win) {
			GamePublic.addNumberCount (Constants.NUMBER_GAME_WIN, 1);
			win.GetComponent<Animator> ().SetTrigger ("wining");
		}
		GamePublic.currentState = GamePublic.GameState.GameOver;
		if (GamePublic.current_city == 1 && GamePublic.current_level == 0) {
			Debug.Log ("Finish day1 Level 1");
		}

		// Only level 9 fills moneyEarner, and only when that label is assigned.
		if (GamePublic.current_level == 9 && moneyEarner) {
			moneyEarner.text = GamePublic.money_earn_per_day + "";
		}
	}

	/// <summary>
	/// Shows the day's stars: the children Star1 to Star3 are active up to that count.
	/// </summary>
	public void updateScreenStar (int stars)
	{
		// Each child Star1 to Star3 must exist, since a failed Find leaves nothing to call
		// SetActive on.
		for (int i = 1; i <= 3; i++) {
			transform.Find ("Star" + i).gameObject.SetActive (i <= stars);
		}
	}

	public void collectCoinGem ()
	{
		Debug.Log ("So gem kkkkkkkkkkkkkkkkkk:" + numberGem);
		Debug.Log ("So coin kkkkkkkkkkkkkkkkkk:" + numberCoin);
		// Credits whatever the fields hold, so without an earlier open call it adds 0 coins and 0
		// gems.
		NGUITools.PlaySound (collectGems);
		GamePublic.addCoins (numberCoin);
		GamePublic.addGems (numberGem);
		gameObjLevelUp.SetActive (false);
	}

	public void openLevelUp ()
	{
		// The 0 matches no threshold, so this overload always hides the level-up popup.
		openLevelUp (0);
	}

	private void openLevelUpPopUp ()
	{
		// Child index 1 of the popup must carry the Animator that plays "wining".
		winLevelUp = gameObjLevelUp.transform.GetChild (1).gameObject;
		gameObjLevelUp.SetActive (true);
		winLevelUp.GetComponent<Animator> ().SetTrigger ("wining");


		reachLevelTop.text = numberLevelUp + "";
		collectCoin.text = numberCoin + "";
		collectGem.text = numberGem + "";
		reachLevel.text = "LEVEL " + numberLevelUp + "";

		// Records the level so isLevelUpOpened is true next time and openLevelUpNew skips this
		// popup for it.
		GamePublic.saveLevelUpOpen (numberLevelUp);
	}

	public void openLevelUpNew (long totalXp)
	{
		// The popup opens only while totalXp is still below the XP limit of GamePublic.LEVEL_XP.
		// For example, LEVEL_XP 2 and totalXp 10 gives level 2, 200 coins and 2 gems, since 10 <
		// 15. If LEVEL_XP is 2 and totalXp is 15 or more, control reaches the final else and the
		// popup is hidden. Level 1 never opens.
		if (GamePublic.LEVEL_XP == 1 && totalXp < 6) {
			gameObjLevelUp.SetActive (false);
		} else if (GamePublic.LEVEL_XP == 2 && totalXp < 15) {
			// From level 2 to 10 the reward is 100 coins and 1 gem per level.
			numberLevelUp = 2;
			numberCoin = 200;
			numberGem = 2;
			if (!GamePublic.isLevelUpOpened (numberLevelUp)) {
				openLevelUpPopUp ();
			}
		} else if (GamePublic.LEVEL_XP == 3 && totalXp < 27) {
			numberCoin = 300;
			numberGem = 3;
			numberLevelUp = 3;
			if (!GamePublic.isLevelUpOpened (numberLevelUp)) {
				openLevelUpPopUp ();
			}
		} else if (GamePublic.LEVEL_XP == 4 && totalXp < 42) {
			numberCoin = 400;
			numberGem = 4;
			numberLevelUp = 4;
			if (!GamePublic.isLevelUpOpened (numberLevelUp)) {
				openLevelUpPopUp ();
			}
		} else if (GamePublic.LEVEL_XP == 5 && totalXp < 60) {
			numberCoin = 500;
			numberGem = 5;
			numberLevelUp = 5;
			if (!GamePublic.isLevelUpOpened (numberLevelUp)) {
				openLevelUpPopUp ();
			}
		} else if (GamePublic.LEVEL_XP == 6 && totalXp < 81) {
			numberCoin = 600;
			numberGem = 6;
			numberLevelUp = 6;
			if (!GamePublic.isLevelUpOpened (numberLevelUp)) {
				openLevelUpPopUp ();
			}
		} else if (GamePublic.LEVEL_XP == 7 && totalXp < 105) {
			numberCoin = 700;
			numberGem = 7;
			numberLevelUp = 7;
			if (!GamePublic.isLevelUpOpened (numberLevelUp)) {
				openLevelUpPopUp ();
			}
		} else if (GamePublic.LEVEL_XP == 8 && totalXp < 132) {
			numberCoin = 800;
			numberGem = 8;
			numberLevelUp = 8;
			if (!GamePublic.isLevelUpOpened (numberLevelUp)) {
				openLevelUpPopUp ();
			}
		} else if (GamePublic.LEVEL_XP == 9 && totalXp < 162) {
			numberCoin = 900;
			numberGem = 9;
			numberLevelUp = 9;
			if (!GamePublic.isLevelUpOpened (numberLevelUp)) {
				openLevelUpPopUp ();
			}
		} else if (GamePublic.LEVEL_XP == 10 && totalXp < 195) {
			numberCoin = 1000;
			numberGem = 10;
			numberLevelUp = 10;
			if (!GamePublic.isLevelUpOpened (numberLevelUp)) {
				openLevelUpPopUp ();
			}
		} else {
			gameObjLevelUp.SetActive (false);
		}
	}

	public void openLevelUp (long totalStart)
	{
		// Opens only when totalStart equals one of these totals exactly. Unlike openLevelUpNew, it
		// does not save the level, so the popup can appear again.
		if (totalStart == 6 || totalStart == 15 || totalStart == 27 ||
		    totalStart == 42 || totalStart == 60 || totalStart == 81 ||
		    totalStart == 105 || totalStart == 132 || totalStart == 162 ||
		    totalStart == 195) {
			winLevelUp = gameObjLevelUp.transform.GetChild (1).gameObject;
			gameObjLevelUp.SetActive (true);
			winLevelUp.GetComponent<Animator> ().SetTrigger ("wining");
			switch (totalStart) {
			case 6:
				{
					numberLevelUp = 2;
					// Up to 162 the reward is 500 coins and 5 gems per level above 1. For example,
					// 27 maps to level 4 with 1500 coins and 15 gems.
					numberCoin = 500;
					numberGem = 5;
					break;
				}
			case 15:
				{
					numberLevelUp = 3;
					numberCoin = 1000;
					numberGem = 10;
					break;
				}
			case 27:
				{
					numberLevelUp = 4;
					numberCoin = 1500;
					numberGem = 15;
					break;
				}
			case 42:
				{
					numberLevelUp = 5;
					numberCoin = 2000;
					numberGem = 20;
					break;
				}
			case 60:
				{
					numberLevelUp = 6;
					numberCoin = 2500;
					numberGem = 25;
					break;
				}
			case 81:
				{
					numberLevelUp = 7;
					numberCoin = 3000;
					numberGem = 30;
					break;
				}
			case 105:
				{
					numberLevelUp = 8;
					numberCoin = 3500;
					numberGem = 35;
					break;
				}
			case 132:
				{
					numberLevelUp = 9;
					numberCoin = 4000;
					numberGem = 40;
					break;
				}
			case 162:
				{
					numberLevelUp = 10;
					numberCoin = 4500;
					numberGem = 45;
					break;
				}
			case 195:
				{
					// 195 gives the same level and reward as 162.
					numberLevelUp = 10;
					numberCoin = 4500;
					numberGem = 45;
					break;
				}
			}
			reachLevelTop.text = numberLevelUp + "";
			collectCoin.text = numberCoin + "";
			collectGem.text = numberGem + "";
			reachLevel.text = "LEVEL " + numberLevelUp + "";
		} else {
			gameObjLevelUp.SetActive (false);
		}
	}

	void Update ()
	{

	}

	public void nextLevel ()
	{
		// At level 3, until the world tutorial has been saved as watched, the player is taken to
		// WorldScene instead.
		if (GamePublic.current_level == 3 && !GamePublic.isSaveSomething (Constants.WATCH_WORLD_TUTORIAL)) {
			GamePublic.loadingScreen ();
			Application.LoadLevel ("WorldScene");
		} else {

			GameObject parent = GameObject.Find ("UI Root/Camera/Panel");
			//clean up tutorial        
			if (WashingController.stagePanel) {
				// Hides the tutorial panel left by WashingController if one is still present.
				WashingController.stagePanel.SetActive (false);
			}
			//finish clean tutorial
			if (GamePublic.current_level > 5) {
				// Past level 5 the upgrade panel opens on tab 1. At level 5 or below, play
				// continues through GamePublic.playButton.
				GamePublic.TAB_UPGRADE_ACTIVE = 1;

				GameObject upgradePanel = Instantiate (myRestaurantPrefab,
					                          Vector3.zero, Quaternion.identity) as GameObject; 

				// Attaches the new panel under the first of these panel paths that exists in the
				// scene.
				if (parent) {
					upgradePanel.transform.parent = parent.transform;
				} else if (GameObject.Find ("UI Root/Camera/Panel/GameOverPrefab(Clone)")) {
					upgradePanel.transform.parent = GameObject.Find ("UI Root/Camera/Panel").transform;
				} else if (GameObject.Find ("UI Root/Camera/Panel/GameWrong(Clone)")) {
					upgradePanel.transform.parent = GameObject.Find ("UI Root/Camera/Panel").transform;
				} else if (GameObject.Find ("UI Root/Camera/Panel/Panel/GameWrong(Clone)")) {
					upgradePanel.transform.parent = GameObject.Find ("UI Root/Camera/Panel/Panel").transform;
				}
                
				upgradePanel.SetActive (true);
				// localPosition and localScale are set after parenting, so they are relative to
				// the chosen panel.
				upgradePanel.transform.localScale = new Vector3 (0.8f, 0.9f, 1f);
				upgradePanel.transform.localPosition = Vector3.zero;
			} else {
				GamePublic.playButton (parent);
			}
		}
	}

	public void onRestart ()
	{
		Debug.Log ("cLeveL:" + GamePublic.current_level);
		// Level 5 is played in the Washing scene, and every other level reloads GamePlay.
		if (GamePublic.current_level != 5) {
			Application.LoadLevel ("GamePlay");
		} else {
			Application.LoadLevel ("Washing");
		}
	}

	public void onGoToMenuScene ()
	{
	}

	public void shareFB ()
	{	
		// Shares the store link with a fixed title, an empty description and the image URL from
		// GamePublic.urlFBShare.
		FB.ShareLink (
		    new System.Uri ("https://play.google.com/store/apps/details?id=com.example.cookinggame"),
		    "Check out this cool new cooking game ",
		    string.Empty,
		    new System.Uri (GamePublic.urlFBShare));
	}
}
