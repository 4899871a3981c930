/*
 * Runs one play session of a food-serving day: Start reads GamePublic's city and day, loads the
 * goal thresholds, textures and stock, then either opens goal or unlock popups or flags the day to
 * begin once the scene has loaded. restartGame and startGame clear the seats and the tray
 * (objectContain), then either walk a tutorial through the step counter helpb or schedule
 * delayShowPopup coroutines that seat customers and set isReadyToCountTime. The TouchKit pan
 * recognizer built in OnEnable turns drags into picks from the drink panel or the board, and drops
 * onto the tray, the trash or a seated customer; checkContaintObjectAvaible, checkBakeryFomula and
 * checkFoodComplete judge each drop. Update runs the countdown and calls GameOver, which writes
 * coins, stars and the next-day unlock through ES2 and shows the result popup. Seat occupancy
 * lives in personArray, and whether a seat may take a new customer lives in slot0 to slot3, so
 * both must be kept in step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayGameController : MonoBehaviour {
	/// <summary>
	/// Service times as boxed floats. bestTime and averageTime cast every entry back with (float),
	/// so adding any other type here would throw InvalidCastException when the results are built at
	/// game over. restartGame does not clear this list.
	/// </summary>
	public ArrayList TimeService = new ArrayList();
	/// <summary>
	/// Found by the BuyContainer tag in Start. GameOver calls updateXP and reads totalStarAllLevel
	/// through buy, and the coin animation in delay pushes running totals to it.
	/// </summary>
	private GameObject buyObj;
	private BuyContainerManager buy;
	/// <summary>
	/// throwCount, serveCount and tipsCount only grow during the session. They are shown on the
	/// game over popup, and restartGame and startGame leave them as they are.
	/// </summary>
	private int throwCount;
	private int serveCount;
	private int tipsCount;

	/// <summary>
	/// Shows the countdown as text made by GamePublic.convertTimeToHumanReading. Update overwrites
	/// it every frame while the timer runs, and with a fixed 01:00 during a tutorial.
	/// </summary>
	public UILabel timeLabel;
	public GameObject gameOverPrefab;
	public GameObject gamewrongPrefab;

	public GameObject unlockNewCharPrefab;
	public GameObject unlockNewFoodPrefab;

	/// <summary>
	/// The object under the finger during a drag, or null when nothing is held. It is either a
	/// fresh instance made at pan start, a clone of a drink icon, or objectContain itself. The drop
	/// code tells the tray drag apart from the rest by the tag ObjectSelectIndex.
	/// </summary>
	public GameObject currentSelectObject;
	/// <summary>
	/// Board hit areas tested in order at pan start; the first one under the pointer wins. Element
	/// 2 gets the saved bowl texture in UpdateNewestItems, so the order of this array matters.
	/// </summary>
	public GameObject[] invisibleObjectSelect;
    /// <summary>
    /// Drop zone for building food. Its rect is hit-tested in the drop handler, and its texture
    /// comes from the saved newestSmallTable name.
    /// </summary>
    public GameObject khay;
    public GameObject Plate;
	/// <summary>
	/// The tray whose direct children are the placed pieces. Its resting local position is (0,
	/// -301, 0), which removeAllFoodInObjectContain and the tray-drop code restore.
	/// </summary>
	public GameObject objectContain;
	public PanelItemController drinkPanel;
	public StockPanelController stockPanel;
	public GameObject cartButton;
	public GameObject drinkButton;
	/// <summary>
	/// Blocks the top bar during the day-index-3 tutorial; restartGame and startGame show or hide
	/// it depending on isHelp.
	/// </summary>
	public GameObject topBarPreventClick;

	//Tutorial

	public GameObject[] personArray;

	/// <summary>
	/// Step panels for the first tutorial day. nextHelpDayTwo and nextHelp also reuse panels 8 to
	/// 11 and 19 from this array.
	/// </summary>
	public GameObject[] stepsHelpArray;
    public GameObject[] stepsHelpArrayDayTwo;
    public GameObject[] stepsHelpArrayDayThree;
    public GameObject[] stepsHelpArrayDayFour;
	/// <summary>
	/// Static, so it outlives a scene reload. firstInitGame sets it for city 1 days 0 to 3, and the
	/// last tutorial step of each day clears it, as does restockAllIngredients.
	/// </summary>
	public static bool isHelp = false;
	/// <summary>
	/// Tutorial step counter whose meaning depends on the day. The drag code compares it with fixed
	/// values to allow only the expected pick, and nextHelp jumps it to 11 and to 100.
	/// </summary>
	public int helpb;

	public GameObject helpObject;
    public GameObject nextButton;
    public GameObject helpContainer;

	public GameObject[] bakeryFomulaObsject;
	/// <summary>
	/// The stock item a piece was taken from. On a dropped pick the unit is given back with
	/// reActiveItem; on a kept pick lastRemoveItem is cleared instead. It is cleared in both cases.
	/// </summary>
	public GameObject khayItem;

	/// <summary>
	/// Set when a piece is placed that breaks the rules or no bakery formula fits. While set,
	/// serving fails and board picks are discarded. Only removeAllFoodInObjectContain clears it.
	/// </summary>
	private bool currentFoodFail = false;

	public UILabel coinLabel;
	/// <summary>
	/// Loaded from GamePublic.getCoins in Start and changed by addCoin; coinLabel mirrors it.
	/// </summary>
	public long currentCoin;
	public GameObject panelSelect;
	public UILabel goalLabel;

	/// <summary>
	/// totalPerson counts customers seated this session and drives the two-customer end of day 0 in
	/// Update. restartGame zeroes both statics.
	/// </summary>
	public static int totalStar=0;
	public static int totalPerson=0;

	/// <summary>
	/// Positive and negative sums of addCoin since the last restartGame. expenses is zero or below
	/// until GameOver flips its sign.
	/// </summary>
	public int moneyEarner = 0;
	public int expenses = 0;

	public UITexture backgroundTexture;
	public UITexture bananTexture;
	public string nameBackground;
	public string nameTable;

    public GameObject btnFreeeze;
    public GameObject btnRestock;
    public GameObject btnFastMaker;
    public GameObject btnBuyCoin;
    public GameObject btnBuyGems;

    public AudioClip addIngredientSound;
    public AudioClip addSoupSound;
    public AudioClip mistakeSound;
    public AudioClip picUpCoin;
    public AudioClip collectGems;

    static int index5 = 0;
    /// <summary>
    /// Set by Start when no unlock popup gates the day. OnLevelWasLoaded consumes it to run
    /// firstInitGame once.
    /// </summary>
    bool isStartNow = false;
    static bool isRestart = false;

    /// <summary>
    /// The countdown in Update runs only while this is true. delayShowPopup types 2 and 5 set it
    /// when the first customer is seated, and restartGame and startGame clear it.
    /// </summary>
    private static bool isReadyToCountTime = false;
    // chua show rate game
    public static int coutGameOverRating = 0;

	/// <summary>
	/// Seconds left in the day. Start and firstInitGame set it to 60 for city 1 days below 6 and to
	/// 120 otherwise.
	/// </summary>
	public float timeLeft = 15f;

	/// <summary>
	/// Found by name in Start. restartGame hides it on city 1 day 0.
	/// </summary>
	private BuyContainerManager buyContainer;
	private GameObject gameObjBuyContainer;
	/// <summary>
	/// Filled from the last entry of Constants.getListGoalInLevel whose level and day match the
	/// current city and day. With no match the three thresholds stay 0 and objectGoalLevel stays
	/// null.
	/// </summary>
	private ObjectGoalInLevel objectGoalLevel;
	private int oneStar;
	private int twoStar;
	private int threeStar;
	/// <summary>
	/// The character number last passed to restartGame, forwarded to addPersonRandom when the first
	/// customer is seated. loadUnlockNewFoodPanel passes the city number here.
	/// </summary>
	private int charNoGobal = 0;
	/// <summary>
	/// Seat used by delayShowPopup type 6; nothing shown here changes it from 0.
	/// </summary>
	private int indexCharDayFour = 0;
	public static int numberCharacterTutorialDay4 = 0;
    /// <summary>
    /// Its BackgroundMusicManager's audioSouce is paused when the pause menu opens.
    /// </summary>
    public AudioSource sound;

    public void addService(float serviceTime)
    {
        TimeService.Add(serviceTime);
    }
    /// <summary>
    /// Linear search for the seat holding g; -1 when no seat holds it. A null argument returns the
    /// first empty seat, because empty seats hold null.
    /// </summary>
    public int getPersonIndex(GameObject g)
    {
        for (int i = 0; i < personArray.Length; i++)
        {
            if (personArray[i] == g)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Counts pieces served. The drop handler calls it for each Lectuce, Cucumber or Tomato dropped
    /// while the tray is not failed.
    /// </summary>
    public void servedCount()
    {
        serveCount++;
        Debug.Log("test cac mon an dc phuc vu");
    }
    public void thrown()
    {
        throwCount++;
    }

    /// <summary>
    /// Accumulates tips over the session; the total is shown on the game over popup.
    /// </summary>
    public void TipsCount(int tips)
    {
        tipsCount += tips;
        Debug.Log("vua dc tip::::::::" + tipsCount);
    }

    /// <summary>
    /// Starts from 50, so with no recorded times, or only times of 50 or more, the result is 50.
    /// For entries 12.5 and 8 the result is 8.
    /// </summary>
    private float bestTime()
    {
        float bestTimeTotal = 50f;
        for (int i = 0; i < TimeService.Count; i++)
        {
            if ((float)TimeService[i] < bestTimeTotal)
            {
                bestTimeTotal = (float)TimeService[i];
            }
        }
        return bestTimeTotal;
    }

    /// <summary>
    /// Sums then divides; an empty list returns 0 rather than dividing by zero. For entries 4, 6
    /// and 11 the result is 21 / 3 = 7.
    /// </summary>
    private float averageTime()
    {
        float all = 0f;
        for (int i = 0; i < TimeService.Count; i++)
        {
            all += (float)TimeService[i];
        }
        if (TimeService.Count == 0)
        {
            return 0f;
        }
        return all / TimeService.Count;
    }

	/// <summary>
	/// One flag per seat; true means the seat may take a new customer. addPersonRandom and
	/// addPersonRandom2 set a seat false when they fill it, and RemovePaidMoney is the only writer.
	/// </summary>
	private bool slot0 = true;
	private bool slot1 = true;
	private bool slot2 = true;
	private bool slot3 = true;

	/// <summary>
	/// Indexes 0 to 2 map to their own flag; any other value, negative ones included, reads slot3.
	/// </summary>
	public bool checkRemovePaidMoney(int index){
		if(index == 0)
			return slot0;
		if(index == 1)
			return slot1;
		if(index == 2) 
			return slot2;
		return slot3;
	}

	/// <summary>
	/// Same mapping as checkRemovePaidMoney: any index other than 0, 1 or 2 writes slot3.
	/// </summary>
	public void RemovePaidMoney(int index,bool ok){
		if (index == 0)
			slot0 = ok;
		else if (index == 1)
			slot1=ok;
		else if (index == 2)
			slot2 = ok;
		else 
			slot3 = ok;
	}

	/// <summary>
	/// Builds the day-goal popup under UI Root/Camera/Panel at 0.8 scale. The yes button hides the
	/// popup rather than destroying it; because GameObject.Find only finds active objects, the
	/// hidden popup stops blocking showTitleAnimation. Only with isPause true does the button go on
	/// to set the running state.
	/// </summary>
	public void showGoalPopup(int goal, int day, bool isPause){
        Debug.Log("GamePublic.current_city = " + GamePublic.current_city);
        Debug.Log("GamePublic.current_level = " + GamePublic.current_level);
        Debug.Log("isPause = " + isPause);
        Debug.Log("GamePulbic State = " + GamePublic.currentState);
		// day is the zero-based level index, so current_level 4 shows DAY 5.
		day++;

		GameObject goalPopUp = Instantiate(Resources.Load("Prefab/popupGoalLevel", typeof(GameObject)), Vector3.one, Quaternion.identity) as GameObject;
		goalPopUp.transform.FindChild("dayLbl").GetComponent<UILabel>().text = "DAY "+day+"";
		// Shows goal as given; Start and delayShowPopup pass oneStar.
		goalPopUp.transform.FindChild("numberCoinLbl").GetComponent<UILabel>().text = ""+ goal +"";

		goalPopUp.transform.FindChild("yesButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
			{
				GamePublic.soundClick();
				goalPopUp.SetActive(false);
				// With isPause false the button only hides the popup; the day is then started by
				// another path, such as an unlock panel's restartGame.
				if (isPause) {

					int currentLevel = GamePublic.current_level;
					// bo Popup shop doi voi day 3
					if(GamePublic.current_city == 1 && GamePublic.current_level ==2){
						// City 1 day index 2 returns before the state change and the title
						// animation, leaving the state as it was.
						return;
					}
					// Sets the running state before the title panel appears. Update returns early
					// while that panel exists, so the countdown waits for it.
					GamePublic.currentState = GamePublic.GameState.GameRunning;
					showTitleAnimation ();
				    // Only city 1 day index 4 with the day-5 tutorial flag saved goes on into
				    // restartGame from this button.
				    if(GamePublic.current_city == 1 && GamePublic.current_level == 4 && GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5)){
                        isReadyToCountTime = true;
                        restartGame();
				    }
				}

			})
		);
		// The popup is reparented after creation, so its position and scale are set as local
		// values under the panel.
		GameObject panel = GameObject.Find("UI Root/Camera/Panel");
		goalPopUp.transform.parent = panel.transform;
		goalPopUp.transform.localPosition = Vector3.zero;
		goalPopUp.transform.localScale = new Vector3(0.8f, 0.8f, 1);
		goalPopUp.SetActive(true);
	}

    /// <summary>
    /// Pauses, then shows a popup whose OK button grants 5 gems once, restarts the day and saves
    /// the completion flag. Saving the flag after the grant means a later press, on this or another
    /// visit, finds it saved and adds nothing.
    /// </summary>
    public void showPopupReward5Gems(bool isPause)
    {
        GamePause();
        GameObject reward5GemsPopUp = Instantiate(Resources.Load("Prefab/PopupReward5Gems", typeof(GameObject)), Vector3.one, Quaternion.identity) as GameObject;
        reward5GemsPopUp.transform.FindChild("okBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
            {
                reward5GemsPopUp.SetActive(false);
                // The gem grant is guarded by the same flag that the next lines save, so it
                // happens once per save file.
                if (!GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5))
                {
                    GamePublic.addGems(5);
                }
                // restartGame runs before the flag is saved, so anything inside it that reads
                // IS_COMPLETE_TUTORIAL_DAY_5 still sees it unset.
                restartGame();
                GamePublic.saveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5);

            })
        );
        GameObject panel = GameObject.Find("UI Root/Camera/Panel");
        reward5GemsPopUp.transform.parent = panel.transform;
        reward5GemsPopUp.transform.localPosition = Vector3.zero;
        reward5GemsPopUp.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        reward5GemsPopUp.SetActive(true);
    }

	// hien giao hang va ban nuoc uong
	private void showDrinkCart(){
		cartButton.SetActive (true);
		drinkButton.SetActive (true);

	}

	//an hien giao hang va ban nuoc uong

	private void hideShowDrinkCartButtons(){

		// City 1 unlocks the buttons gradually: day index 0 shows neither, day 1 shows only the
		// drink button, and later days show both. Every other city shows both.
		if (GamePublic.current_city == 1) {
			switch (GamePublic.current_level) {
			case 0:
				cartButton.SetActive (false);
				drinkButton.SetActive (false);
				break;
			case 1:
				cartButton.SetActive (false);
				drinkButton.SetActive (true);
				break;
			default:
				cartButton.SetActive (true);
				drinkButton.SetActive (true);
				break;
			}
		} else {
			cartButton.SetActive (true);
			drinkButton.SetActive (true);
		}

	}

	// hien power up
	private void showPowerUps(){

		// The three paid power-up buttons; Start hides them before city 1 day index 3.
		btnFreeeze.SetActive (true);
		btnRestock.SetActive (true);
		btnFastMaker.SetActive (true);
	}

	// an power up
	private void hidePowerUps(){

		btnFreeeze.SetActive (false);
		btnRestock.SetActive (false);
		btnFastMaker.SetActive (false);
	}

	/// <summary>
	/// Sets the day up in a fixed order: tutorial reset, time budget, one-time grant, session
	/// resets, goal thresholds, then the per-city popups. Textures and stock come after those, so a
	/// popup opened here appears before the board textures are in place.
	/// </summary>
	void Start () {

		// An isHelp left set by an earlier scene resets DiaLogController.doneMissionHelp before
		// anything else runs.
		if (isHelp) {
			DiaLogController.doneMissionHelp = false;
		}

        // For example, city 1 day index 5 gets 60 seconds and city 1 day index 6 gets 120.
        if (GamePublic.current_city == 1 && GamePublic.current_level < 6 )
        {
            timeLeft = 60;
        }
        else
        {
            timeLeft = 120;
        }

		// A one-time grant keyed on a saved tag; once the tag exists the grant is skipped on every
		// later Start.
		if (!ES2.Exists (GamePublic.sceneObjectFile + "?tag=add5gems50coins")) {
			GamePublic.addGems (GamePublic.add_4gems);
			GamePublic.addCoins (GamePublic.add_50coins);
			ES2.Save<bool> (true, GamePublic.sceneObjectFile + "?tag=add5gems50coins");
		}

        // Per-day session values are zeroed here, not in restartGame, so a restart within the
        // scene keeps the daily earn and tip totals.
        numberCharacterTutorialDay4 = 0;
		GamePublic.isWorldMap = false;
		GamePublic.PICK_UP_MONEY_AFTER_2_SECOND = false;
		
		GamePublic.money_earn_per_day = 0;
        GamePublic.money_tip_per_day = 0;
		gameObjBuyContainer = GameObject.Find ("BuyContainer");
		buyContainer = GameObject.Find ("BuyContainer").GetComponent<BuyContainerManager> ();

		// The loop does not break, so if two goal entries match the same city and day, the last
		// one wins.
		foreach (ObjectGoalInLevel objGoal in Constants.getListGoalInLevel()) {
			if (objGoal.level == GamePublic.current_city && objGoal.day == GamePublic.current_level) {
				objectGoalLevel = objGoal;
				oneStar = objGoal.oneStar;
				twoStar = objGoal.twoStar;
				threeStar = objGoal.threeStar;
			}
		}

		buyObj = GameObject.FindGameObjectWithTag("BuyContainer");
		buy = buyObj.GetComponent<BuyContainerManager>();
		// Starting coin display value; addCoin changes it from here.
		currentCoin = GamePublic.getCoins();
		// Records the current day index as unlocked before any popup can interrupt.
		GamePublic.saveCurrentDayUnlocked (GamePublic.current_level);

		// unlock character image city and day
		if (GamePublic.current_city == 1) {

			// In city 1, day index 4 is checked first, then 7, 6 and 8; a day whose unlock flag is
			// already set falls through to the plain start below.
			if (GamePublic.current_level == 4) {
				// Without the day-5 tutorial flag, both the goal popup (without pause handling)
				// and the reward popup are created; the reward's OK button is what restarts the
				// day.
				if(!GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5)){
					showGoalPopup(oneStar, GamePublic.current_level, false);
					// add 5 gems and restart game
					showPopupReward5Gems (true);
				} else {
					
					// With the flag saved, the goal popup's button restarts the day and arms the
					// timer, since isStartNow is not set on this path.
					showGoalPopup(oneStar, GamePublic.current_level, true);
				}
                

            }else if(GamePublic.current_level == 7 && !GamePublic.unLockNewCharacter8){
				// Each unlock sets its GamePublic flag so the panel appears once; the panel's
				// buttons call restartGame with the character number.
				GamePublic.unLockNewCharacter8 = true;
				loadUnlockNewCharacterPanel (charNo: 8);
                
                showGoalPopup(oneStar, GamePublic.current_level, false);
            } else if (GamePublic.current_level == 6 && !GamePublic.unLockNewCharacter9) {
				loadUnlockNewCharacterPanel (charNo: 9);
				GamePublic.unLockNewCharacter9 = true;
                
                showGoalPopup(oneStar, GamePublic.current_level, false);
            } else if (GamePublic.current_level == 8 && !GamePublic.unLockNewCharacter10) {

				loadUnlockNewCharacterPanel (charNo: 10);
				GamePublic.unLockNewCharacter10 = true;
                
                showGoalPopup(oneStar, GamePublic.current_level, false);
            }
			else {
				// The plain path leaves the start to OnLevelWasLoaded, which runs firstInitGame
				// half a second after load.
				isStartNow = true;

				// Power-ups appear from day index 3, the day whose tutorial teaches them.
				if (GamePublic.current_level < 3) {
					hidePowerUps ();
				} else {
					showPowerUps ();
				}
				hideShowDrinkCartButtons ();
			}

		} else if (GamePublic.current_city == 2) {
			// Day index 0 of cities 2 to 4 shows the new-food panel; its Got It button calls
			// restartGame with the city number.
			if (GamePublic.current_level == 0) {
				loadUnlockNewFoodPanel (2);
				showGoalPopup (oneStar, GamePublic.current_level, false);
			} else if (GamePublic.current_level == 4 && !GamePublic.unLockNewCharacter11) {
				// Days 4 and 8 of cities 2 to 4 unlock one character each, from 11 to 16, when not
				// unlocked yet.
				loadUnlockNewCharacterPanel (11);
				GamePublic.unLockNewCharacter11 = true;
				showGoalPopup (oneStar, GamePublic.current_level, false);

			} else if (GamePublic.current_level == 8 && !GamePublic.unLockNewCharacter12) {
				loadUnlockNewCharacterPanel (12);
				GamePublic.unLockNewCharacter12 = true;
				showGoalPopup (oneStar, GamePublic.current_level, false);

			} else {
				// Ordinary days in cities 2 to 4 both flag the scene-load start and open a goal
				// popup whose button sets the running state.
				isStartNow = true;
				showGoalPopup (oneStar, GamePublic.current_level, true);
			}

		} else if (GamePublic.current_city == 3) {

			if (GamePublic.current_level == 0) {
				loadUnlockNewFoodPanel (3);
				showGoalPopup (oneStar, GamePublic.current_level, false);
			} else if (GamePublic.current_level == 4 && !GamePublic.unLockNewCharacter13) {
				loadUnlockNewCharacterPanel (13);
				GamePublic.unLockNewCharacter13 = true;
				showGoalPopup (oneStar, GamePublic.current_level, false);

			} else if (GamePublic.current_level == 8 && !GamePublic.unLockNewCharacter14) {
				loadUnlockNewCharacterPanel (14);
				GamePublic.unLockNewCharacter14 = true;
				showGoalPopup (oneStar, GamePublic.current_level, false);

			} else {
				isStartNow = true;
				showGoalPopup (oneStar, GamePublic.current_level, true);
			}

		} else if (GamePublic.current_city == 4) {
			if (GamePublic.current_level == 0) {
				loadUnlockNewFoodPanel (4);
				showGoalPopup (oneStar, GamePublic.current_level, false);
			} else if (GamePublic.current_level == 4 && !GamePublic.unLockNewCharacter15) {
				loadUnlockNewCharacterPanel (15);
				GamePublic.unLockNewCharacter15 = true;
				showGoalPopup (oneStar, GamePublic.current_level, false);

			} else if (GamePublic.current_level == 8 && !GamePublic.unLockNewCharacter16) {
				loadUnlockNewCharacterPanel (16);
				GamePublic.unLockNewCharacter16 = true;
				showGoalPopup (oneStar, GamePublic.current_level, false);

			} else {
				isStartNow = true;
				showGoalPopup (oneStar, GamePublic.current_level, true);
			}
		}
		else
		{
			// Any other city starts straight away with a pausing goal popup.
			isStartNow = true;
			showGoalPopup(oneStar, GamePublic.current_level, true);
		}
		// Cities 1 and 2 use background 1, 3 and 4 background 2, 5 background 3, 6 and 7
		// background 4, and any other value background 1. Every case uses table 1.
		switch(GamePublic.current_city){
		case 1:
			nameBackground = "bg/background/1";
			nameTable = "bg/table/1";
			break;
		case 2:
			nameBackground = "bg/background/1";
			nameTable = "bg/table/1";
			break;
		case 3:
			nameBackground = "bg/background/2";
			nameTable = "bg/table/1";
			break;
		case 4:
			nameBackground = "bg/background/2";
			nameTable = "bg/table/1";
			break;
		case 5:
			nameBackground = "bg/background/3";
			nameTable = "bg/table/1";
			break;
		case 6:
			nameBackground = "bg/background/4";
			nameTable = "bg/table/1";
			break;
		case 7:
			nameBackground = "bg/background/4";
			nameTable = "bg/table/1";
			break;
		default:
			nameBackground = "bg/background/1";
			nameTable = "bg/table/1";
			break;
		}
		backgroundTexture.mainTexture = Resources.Load(nameBackground, typeof(Texture))as Texture;

		// tableCity is forced to 1, so only the key newestTable_lvl1 is ever read here.
		int tableCity = GamePublic.current_city;
		tableCity = 1; // Table mac dinh city 1
		// A saved table name overrides the default table texture; without one, nameTable is used.
		if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=newestTable_lvl" + tableCity)) {
			string tableNew = ES2.Load<string> (GamePublic.sceneObjectFile + "?tag=newestTable_lvl" + tableCity);
			// doi table gia cho increase item
			tableNew = tableNew.Replace ("lvl" + tableNew [3], "lvl1");
			// The character at index 3 of the saved name is taken as the level digit, and every
			// "lvl" followed by that character becomes "lvl1". A name shorter than four characters
			// throws here.
			bananTexture.mainTexture = Resources.Load ("bg/level_1/" + tableNew, typeof(Texture)) as Texture;
		} else {
			bananTexture.mainTexture = Resources.Load (nameTable, typeof(Texture)) as Texture;
		}

        currentFoodFail = false;

		// Stock items are the direct children of this panel path, matched to the level's active
		// foods by their tag.
		GameObject stockList = GameObject.Find ("UI Root/Camera/Panel/Food");

		List<string> listFoodActives = GamePublic.activeFoodInlevel();

		// Items whose tag is not active this level are disabled and shown with their closed
		// texture, so they cannot be picked.
		foreach (Transform child in stockList.transform) {
			if (!listFoodActives.Contains (child.gameObject.tag)) {
				FoodItemManager item = child.gameObject.GetComponent<FoodItemManager> ();
				item.disableActive ();
				UITexture itemTexture = child.gameObject.GetComponent<UITexture> ();
				itemTexture.mainTexture = Resources.Load<Texture> ("Game Play/" + item.closeSpriteName);
			}
		}
        // Applies the saved tray, bowl and plate textures after the stock has been set up.
        UpdateNewestItems();


    }

    /// <summary>
    /// Each saved cosmetic name is turned into a texture path under Game Play with the suffix
    /// _display. The dragged copies made in OnEnable use _display_1 instead, so both textures must
    /// exist for each saved name.
    /// </summary>
    public void UpdateNewestItems()
    {
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestSmallTable"))
        {
            string newestSmallTable = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestSmallTable");
            khay.GetComponent<UITexture>().mainTexture = Resources.Load("Game Play/"+ newestSmallTable+"_display") as Texture;

        }
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestLargerBowl"))
        {
            string newestLargerBowl = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestLargerBowl");
            // Element 2 of invisibleObjectSelect is taken to be the bowl hit area; reordering that
            // array changes which object is retextured.
            invisibleObjectSelect[2].GetComponent<UITexture>().mainTexture = Resources.Load("Game Play/" + newestLargerBowl + "_display") as Texture;

        }
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestPlate"))
        {
            string newestPlate = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestPlate");
            Plate.GetComponent<UITexture>().mainTexture = Resources.Load("Game Play/" + newestPlate + "_display") as Texture;

        }
    }

    public IEnumerator OnLevelWasLoaded(int level)
    {
        // Waits half a second after the load before starting the day.
        yield return new WaitForSeconds(0.5f);

        // Clearing the flag after the call keeps a second load event from starting the day twice.
        if (isStartNow)
        {
            firstInitGame();
            isStartNow = false;
        }
	
    }

    /// <summary>
    /// Decides whether the day runs as a tutorial, then restarts it and resets the time budget.
    /// isHelp must be set before restartGame, because restartGame branches on it.
    /// </summary>
    public void firstInitGame()
    {

        if (GamePublic.current_city == 1)
        {
            // City 1 day indexes 0 to 3 run as tutorials; every other day, and every other city,
            // does not.
            if (GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 3  || GamePublic.current_level == 2  ) {
                isHelp = true;
            } else {
                isHelp = false;
            }
        }
        else
        {
            isHelp = false;
        }
        Debug.Log("ishelppppppppppppppppppp:" + isHelp);
        Debug.Log("GamePublic.current_level:" + GamePublic.current_level);
        restartGame();
        // Same time rule as Start: 60 seconds for city 1 days below 6, otherwise 120.
        if (GamePublic.current_city == 1 && GamePublic.current_level < 6)
        {
            timeLeft = 60;
        }
        else
        {
            timeLeft = 120;
        }
    }

	/// <summary>
	/// Zero and positive amounts count as earnings, negative ones as expenses. For example
	/// addCoin(15) then addCoin(-5) leaves moneyEarner 15, expenses -5 and currentCoin up by 10.
	/// </summary>
	public void addCoin(int coin){
		if (coin >= 0) {
			moneyEarner += coin;
		} else
			expenses += coin;
		currentCoin += coin;

		// The saved coin total is only changed for profiles "1" and "2"; other profiles change the
		// on-screen value alone.
		if (GamePublic.selectProfile == "1" || GamePublic.selectProfile == "2"){
			GamePublic.addCoins (coin);
		}
		coinLabel.text = "" + currentCoin + "";

	}


	public void showPanelItem(){
		// Reads UIButton.current, which is only set while NGUI is dispatching a click, so this
		// must be bound to a button's onClick. Any button other than DrinkButton toggles the stock
		// panel.
		if (UIButton.current.name == "DrinkButton") {
			drinkPanel.toggleDialog ();
		} else 
			stockPanel.toggleDialog ();
	}

	/// <summary>
	/// Opens the coin shop panel at 0.9 scale, centred under UI Root/Camera/Panel.
	/// </summary>
	public void showCoin(){
		GameObject coinPanel = Instantiate(Resources.Load("Prefab/CoinPanel", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find("UI Root/Camera/Panel");
		coinPanel.transform.parent = panel.transform;
		coinPanel.SetActive(true);
		coinPanel.transform.localScale = new Vector3(0.9f, 0.9f, 1);
		coinPanel.transform.localPosition = Vector3.zero;

	}

	/// <summary>
	/// Same layout as showCoin for the gem panel.
	/// </summary>
	public void showGems(){
		GameObject gemPanel = Instantiate(Resources.Load("Prefab/GemPanel", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find("UI Root/Camera/Panel");
		gemPanel.transform.parent = panel.transform;
		gemPanel.SetActive(true);
		gemPanel.transform.localScale = new Vector3(0.9f, 0.9f, 1);
		gemPanel.transform.localPosition = Vector3.zero;

	}

	/// <summary>
	/// Resets a day and starts it again. CharNo is the single int parameter that the unlock panels
	/// fill through NGUI EventDelegate, so the signature must keep that shape.
	/// </summary>
	public void restartGame(int CharNo = 0){
		Debug.Log ("RESTARTGAME");
		// Stored for delayShowPopup type 5 and nextHelpDayFour, which seat the first customer with
		// it.
		charNoGobal = CharNo;
        // The timer is stopped first and only re-armed when the first customer is seated.
        isReadyToCountTime = false;
		// Seats and tray are emptied before the state is set to running, so no stale customer acts
		// in the new day.
		removeAllPerson ();
		removeAllFoodInObjectContain ();
		GamePublic.currentState = GamePublic.GameState.GameRunning;
		// set moneyEarn
		moneyEarner = 0;
		expenses = 0;

		// Clearing totalPerson also resets the day-0 rule in Update that ends the day after two
		// customers.
		totalStar = 0;
		totalPerson = 0; 

		// The goal text comes from GamePublic.getGoalInlevel, not from the oneStar value read in
		// Start.
		goalLabel.text ="Goal: "+ GamePublic.getGoalInlevel ()+"";

		// City 1 day index 0 hides the buy container for the whole day; nothing here shows it
		// again.
		if (GamePublic.current_city == 1 && GamePublic.current_level == 0) {
			gameObjBuyContainer.SetActive (false);
		}
		// The day-3 tutorial locks the top bar and the day-1 tutorial disables the two buy
		// buttons; construction then starts the step sequence for the day.
		if (isHelp) {
			if (GamePublic.current_level == 3) {
				topBarPreventClick.SetActive (true);
			} else if (GamePublic.current_level == 1) {
				btnBuyCoin.GetComponent<UIButton> ().enabled = false;
				btnBuyGems.GetComponent<UIButton> ().enabled = false;
			}
			construction ();
		} else {
			// Outside a tutorial both buy buttons and the top bar are re-enabled, the title plays,
			// and after 2 seconds delayShowPopup type 5 seats the first customer and arms the
			// timer.
			btnBuyCoin.GetComponent<UIButton> ().enabled = true;
			btnBuyGems.GetComponent<UIButton> ().enabled = true;
			topBarPreventClick.SetActive (false);
			showTitleAnimation ();
			StartCoroutine (delayShowPopup (2,5));
		}
		// Shows the starting time before the countdown begins.
		timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft);
        // Every stock panel child with a food tag gets its matching board item refilled, except in
        // the day-3 tutorial, where the items are emptied so the restock power-up can be taught.
        foreach (Transform item in stockPanel.transform)
        {
            if (checkisFoodItem(item.gameObject))
            {
                GameObject foodObject = GameObject.Find("UI Root/Camera/Panel/Food/" + item.gameObject.tag);
                if (foodObject)
                {
                    FoodItemManager foodmanager = foodObject.GetComponent<FoodItemManager>();
                    if (GamePublic.current_level == 3 && isHelp) {
                        foodmanager.removeAllItem();
                    } else {
                        foodmanager.activeAllItem();
                    }
                }

            }
        }
		// Stock has just been refilled, so the restock button is shown greyed out and disabled
		// outside a tutorial.
		if (!isHelp) {
			activeButtonRestock (false);
		}
	}

	/// <summary>
	/// Starts a day without resetting the money, star and person counters or the game state, unlike
	/// restartGame. delayShowPopup type 4 calls it when a tutorial ends, so earnings made during
	/// the tutorial carry over.
	/// </summary>
	public void startGame(){
		Debug.Log ("STARTGAME");
		Debug.Log("Title panel");
        isReadyToCountTime = false;
		removeAllPerson ();
		removeAllFoodInObjectContain ();
		// Also removes a leftover PaidMoney object from the panel, which restartGame does not.
		removePaidMoney ();

		// The tutorial setup matches restartGame's.
		if (isHelp) {
			if (GamePublic.current_level == 3) {
				topBarPreventClick.SetActive (true);
			} else if (GamePublic.current_level == 1) {
				btnBuyCoin.GetComponent<UIButton> ().enabled = false;
				btnBuyGems.GetComponent<UIButton> ().enabled = false;
			}
			construction ();
		} else {
			topBarPreventClick.SetActive (false);
			btnBuyCoin.GetComponent<UIButton> ().enabled = true;
			btnBuyGems.GetComponent<UIButton> ().enabled = true;
			Debug.Log("start game with isHelp = false");

			// The goal popup opens after 2 seconds on day index 0 and after 1 second otherwise,
			// while the first customer is seated and the timer armed after 1 second.
			if (GamePublic.current_level == 0) {
				StartCoroutine (delayShowPopup (2,1));
			} else {
				StartCoroutine (delayShowPopup (1,1));
			}
				
			StartCoroutine (delayShowPopup (1,2));
      
			timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft);
		}

        // Same stock refill as restartGame.
        foreach (Transform item in stockPanel.transform)
        {
            if (checkisFoodItem(item.gameObject))
            {
                GameObject foodObject = GameObject.Find("UI Root/Camera/Panel/Food/" + item.gameObject.tag);
                if (foodObject)
                {
                    FoodItemManager foodmanager = foodObject.GetComponent<FoodItemManager>();
                    if (GamePublic.current_level == 3 && isHelp) {
                        foodmanager.removeAllItem();
                    } else {
                        foodmanager.activeAllItem();
                    }
                }

            }
        }
		if (!isHelp) {
			activeButtonRestock (false);
		}

	}


	/// <summary>
	/// Skips the title while an active goal popup exists, so the title is shown by the goal popup's
	/// button instead. The panel starts at y -540 under UI Root/Camera/Panel.
	/// </summary>
	public static void showTitleAnimation(){
		GameObject goalPanel = GameObject.Find ("popupGoalLevel(Clone)");
		if (goalPanel) {
			return;
		}
		GameObject titlePanel = Instantiate(Resources.Load("Prefab/TitlePanel", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find("UI Root/Camera/Panel");
		titlePanel.transform.parent = panel.transform;
		titlePanel.SetActive(true);
		titlePanel.transform.localScale =  Vector3.one;
		titlePanel.transform.localPosition = new Vector3(0, -540, 0);
	}

	// add người CustomerWaiting vào vị trí bất kỳ trong 4 vị trí bàn ăn

	public void addPersonRandom2()
	{
		// Collects seats that are empty and whose slot flag allows a customer, then fills one at
		// random. For example, with seats 0 and 3 eligible the list is [0, 3], and Random.Range(0,
		// 2) picks index 0 or 1, since the int overload excludes its upper bound.
		List<int> list = new List<int>();
        for(int i =0; i < personArray.Length; i++)
		{
			if(personArray[i] == null && checkRemovePaidMoney(i))
			{
				list.Add(i);
			}

		}
		if(list.Count > 0)
		{
			int random = Random.Range(0, list.Count);
			addPersonAtIndex(list[random],true);
			// The slot flag is cleared together with the seat, so the seat stays closed even after
			// its customer leaves, until RemovePaidMoney reopens it.
			RemovePaidMoney(list[random],false);
			Debug.Log ("slot" + random + " " + checkRemovePaidMoney (list [random]));
			// Each seated customer raises totalPerson, which feeds the day-0 end rule and the star
			// average.
			totalPerson++;
        } else if (GamePublic.current_city == 1)
        {
            // Fallback for city 1 day indexes 1 to 3 when no seat is eligible: seat 1 is filled if
            // the array is still empty or seat 1 is free. This path does not clear slot 1's flag.
            if((GamePublic.current_level == 1 || GamePublic.current_level == 2 || GamePublic.current_level == 3) && (personArray.Length == 0 || personArray[1] == null))
            {
                // addPersonAtIndex allocates the four seats if the array is still empty.
                addPersonAtIndex(1, true);
                totalPerson++;
                Debug.Log("radom list = 0");
            }
        }


    }

	// add ngoi từ từ khi bắt đầu game
	public void addPersonRandom(int charNo = 0)
    {
        // ngay luc dau tat ca chua tao, random luon toàn bộ 4 vị trí

        if (personArray.Length == 0) {
            // The very first customer is placed with Random.Range(0, 3), which returns 0, 1 or 2,
            // so seat 3 is never chosen for it. The character number is applied only on this first
            // seating.
            personArray = new GameObject[4];
            int indexRadom = Random.Range(0, 3);
            addPersonAtIndex(index: indexRadom, isFirst: true, CharNo: charNo);
            RemovePaidMoney(indexRadom, false);
            Debug.Log("tao ra 4 nhan vat ");
            totalPerson++;
            return;
        }
        // Later calls use the same eligible-seat rule as addPersonRandom2, but seat the customer
        // with isFirst false.
        List<int> list = new List<int>();
        for(int i =0; i < personArray.Length; i++) {
            if (personArray[i] == null && checkRemovePaidMoney(i))
            {
                list.Add(i);
            }

        }
		if(list.Count > 0)
		{
			int random = Random.Range(0, list.Count);
			addPersonAtIndex(list[random],false);
			RemovePaidMoney(list[random],false);
			Debug.Log ("slot"+random+ " "+ checkRemovePaidMoney(list[random]));
			totalPerson++;
		}
	}

	/// <summary>
	/// Each seated character is told to remove itself and its seat is cleared. The slot flags are
	/// left as they are.
	/// </summary>
	public void removeAllPerson(){
		for (int i= 0; i<personArray.Length; i++){
			if(personArray[i]==null)continue;
			GameObject obj = personArray[i];
            // removeCharacter runs before the seat is nulled, while the seat still refers to the
            // character.
            obj.GetComponent<MyCharacterController>().removeCharacter();
			personArray[i] = null;
		}
	}

    /// <summary>
    /// Looks up the PaidMoney clone by its full scene path and destroys it.
    /// </summary>
    public void removePaidMoney()
    {
        GameObject go = GameObject.Find("UI Root/Camera/Panel/PaidMoney(Clone)");
        Destroy(go);
    }

	/// <summary>
	/// Clears every seat holding g, without touching the slot flags.
	/// </summary>
	public void removePerson(GameObject g){
		for (int i= 0; i<personArray.Length; i++){
			if(personArray[i] == g){
				personArray[i] = null;
			}
		}
	}
	/// <summary>
	/// Pauses the music, counts the pause, and without remove-ads alternates ads: an even count
	/// shows an AppLovin interstitial if one is preloaded, an odd count calls GamePublic.showCB.
	/// For example, the second pause tries the interstitial and the third calls showCB.
	/// </summary>
	public void showPauseMenu(){
        sound.GetComponent<BackgroundMusicManager>().audioSouce.Pause();
		GamePublic.addNumberCount (Constants.NumbuerPausegame, 1);

		if (!GamePublic.isSaveRemoveAds ()) {
			if (GamePublic.getNumberCount (Constants.NumbuerPausegame) % 2 == 0) {
				if (AppLovin.HasPreloadedInterstitial ()) {
					AppLovin.ShowInterstitial ();
				}
			} else {
				GamePublic.showCB ();
			}
		}

		// The state is set to paused before the menu appears, so drags and the countdown stop at
		// once.
		GamePublic.currentState = GamePublic.GameState.GamePause;
		GameObject pausePanel = Instantiate(Resources.Load("Prefab/PauseMenu", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find("UI Root/Camera/Panel");
		pausePanel.transform.parent = panel.transform;
		pausePanel.SetActive(true);
		pausePanel.transform.localScale =  Vector3.one;
		pausePanel.transform.localPosition = Vector3.zero;

		pausePanel.SetActive(true);
		
	}
	/// <summary>
	/// Resets helpb and starts the tutorial of the current city 1 day. Day index 0 starts at -1, so
	/// the first nextHelpDayOne call only seats the tutorial customer and moves helpb to 0 without
	/// showing a panel.
	/// </summary>
	public void construction(){
		Debug.Log("construction:IsHelppppppp:" + isHelp);
		helpb = 0;
        if (GamePublic.current_city == 1)
        {
            if (GamePublic.current_level == 0)
            {


                helpb = -1;
             
                nextHelpDayOne();
				GamePublic.isTrashHelp = false;
            }
            else if (GamePublic.current_level == 1)
            {
                nextHelpDayTwo();
            }
            else if (GamePublic.current_level == 2)
            {
                nextHelpDayThree();
            }
            // This check is a separate if, so day index 3 runs on its own after the chain above.
            if (GamePublic.current_level == 3)
            {
                // In the day-3 tutorial, the Meat hit area is emptied when it has stock, so
                // restocking can be shown.
                foreach (GameObject obj in invisibleObjectSelect)
                {
                    FoodItemManager itemManager = obj.GetComponent<FoodItemManager>();
                    Debug.Log(obj.name);
                    if (obj.name == "Meat" && itemManager.isAvailableItem()) {
                        itemManager.removeAllItem();
                    }
                }
                nextHelpDayFour();
            }

        }
	}

	/// <summary>
	/// Advances the first-day tutorial by one step per call. The drop handler calls it for steps 3
	/// to 7 when the expected item lands on the tray, and the pan start blocks every other pick at
	/// those steps.
	/// </summary>
	public void nextHelpDayOne(){
		Debug.Log("nextHelpDayOne ONEEEEEEEEE:"+helpb);

        // Step -1 comes only from construction and seats the tutorial customer at seat 1.
        if (helpb == -1)
        {
            addPersonAtIndex(1,true);
        }
		if(helpb == 0){
			stepsHelpArray[0].SetActive(true);

		}else if(helpb == 1){

			// Step 1 hides panel 0 without showing panel 1; step 2 then shows panel 2.
			stepsHelpArray[0].SetActive(false);
		}else if(helpb == 2){
			stepsHelpArray[2].SetActive(true);
	}else if(helpb == 3){
			stepsHelpArray[2].SetActive(false);
			stepsHelpArray[3].SetActive(true);
		}
		else if(helpb == 4){
			stepsHelpArray[3].SetActive(false);
			stepsHelpArray[4].SetActive(true);
		}else if(helpb == 5){
			stepsHelpArray[4].SetActive(false);
			stepsHelpArray[5].SetActive(true);
		}else if(helpb == 6){
			stepsHelpArray[5].SetActive(false);
			stepsHelpArray[6].SetActive(true);
		}else if(helpb == 7){
			stepsHelpArray[6].SetActive(false);
			stepsHelpArray[7].SetActive(true);
		}else if(helpb == 8){
            // Step 8 hides panel 7 and shows panel 8. Once helpb is 8 the tray can be dragged, and
            // serving calls nextHelp instead.
            stepsHelpArray[7].SetActive(false);
            stepsHelpArray[8].SetActive(true);
		}

        // Increments after every call, including step -1, so -1 becomes 0.
        helpb++;

    }

    //*********DAY TWO************
    public void nextButtonHelpDayTwo()
    {
        nextHelpDayTwo();
    }
    /// <summary>
    /// Second-day tutorial, one step per call. Steps 0 to 4 walk through the day's own panels,
    /// showing the next button at step 1. Step 5 hides the button and seats a customer, step 6 only
    /// hides panel 4 again, steps 7 to 9 reuse panels 8 to 10 of the first-day array, and step 10
    /// ends the tutorial.
    /// </summary>
    public void nextHelpDayTwo()
    {
        Debug.Log("nextHelpDay TWOOOO:" + helpb);

        if (helpb == 0)
        {
            stepsHelpArrayDayTwo[0].SetActive(true);

        }
        else if (helpb == 1)
        {

            stepsHelpArrayDayTwo[0].SetActive(false);
            stepsHelpArrayDayTwo[1].SetActive(true);
            nextButton.SetActive(true);
        }
        else if (helpb == 2)
        {
            stepsHelpArrayDayTwo[1].SetActive(false);
            stepsHelpArrayDayTwo[2].SetActive(true);
        }
        else if (helpb == 3)
        {
            stepsHelpArrayDayTwo[2].SetActive(false);
            stepsHelpArrayDayTwo[3].SetActive(true);
        }
        else if (helpb == 4)
        {
            stepsHelpArrayDayTwo[3].SetActive(false);
            stepsHelpArrayDayTwo[4].SetActive(true);
        }
        else if (helpb == 5)
        {
            //PickUp a client
            stepsHelpArrayDayTwo[4].SetActive(false);
            nextButton.SetActive(false);
            // Seats the tutorial customer through the random-seat path; on city 1 day index 1 the
            // seat-1 fallback applies when no seat is eligible.
            addPersonRandom2();
        }
        else if (helpb == 6)
        {
            stepsHelpArrayDayTwo[4].SetActive(false);
        }
        else if (helpb == 7)
        {
            // serve client
            stepsHelpArray[8].SetActive(true);
        }
        else if (helpb == 8)
        {
            // drop food
            stepsHelpArray[8].SetActive(false);
            stepsHelpArray[9].SetActive(true);
        }
        else if (helpb == 9)
        {
            stepsHelpArray[9].SetActive(false);
            stepsHelpArray[10].SetActive(true);
            Debug.Log("is help ==" + helpb + " drink ?");
        }
        else if (helpb == 10)
        {
            // Closes the drink panel if it is open, ends the tutorial, and starts the real day
            // with startGame after 1 second.
            stepsHelpArray[10].SetActive(false);
            //complete help
            if(drinkPanel.isExpand)
            {
                drinkPanel.hiddenDialog();
            }
            isHelp = false;
            StartCoroutine(delayShowPopup(1, 4));
        }
        Debug.Log("is help ==" + helpb);
        helpb++;
    }

    /// <summary>
    /// Third-day tutorial: three panels in turn, then the tutorial ends and startGame runs after 1
    /// second.
    /// </summary>
    public void nextHelpDayThree()
    {
        Debug.Log("nextHelpDay Three:" + helpb);


        if (helpb == 0)
        {
            stepsHelpArrayDayThree[0].SetActive(true);

        }
        else if (helpb == 1)
        {

            stepsHelpArrayDayThree[0].SetActive(false);
            stepsHelpArrayDayThree[1].SetActive(true);
        }
        else if (helpb == 2)
        {
            stepsHelpArrayDayThree[1].SetActive(false);
            stepsHelpArrayDayThree[2].SetActive(true);
        }
        else if (helpb == 3)
        {
            stepsHelpArrayDayThree[2].SetActive(false);
            // isHelp is cleared before the delayed startGame, so startGame takes its non-tutorial
            // branch.
            isHelp = false;
            StartCoroutine(delayShowPopup(1, 4));
        }
        helpb++;
    }

    /// <summary>
    /// Fourth-day tutorial. Step 0 seats a customer at once and tries four more at 1, 2, 3 and 4
    /// seconds; steps 1 to 3 show the freeze, fast maker and restock hints. openBuyConfirmsPopup
    /// hides these hints for the matching button and step.
    /// </summary>
    public void nextHelpDayFour()
    {
        Debug.Log("nextHelpDay four:" + helpb);

        if (helpb == 0)
        {
            // random khách
            addPersonRandom(charNoGobal);
            // Each delayed attempt only fills a seat that is empty and still has its slot flag
            // set, so fewer than four extra customers may appear.
            StartCoroutine(delayAddPersonRandom2(1, 0));
            StartCoroutine(delayAddPersonRandom2(2, 0));
            StartCoroutine(delayAddPersonRandom2(3, 0));
            StartCoroutine(delayAddPersonRandom2(4, 0));
        }
        else if (helpb == 1)
        {
            // nhan vat goi mon
            stepsHelpArrayDayFour[0].SetActive(true);

        }
        else if (helpb == 2)
        {
            // tat nhan vat
            stepsHelpArrayDayFour[1].SetActive(true);
        }
        else if (helpb == 3)
        {
            // 1 nhan vat mon phuc vu
            stepsHelpArrayDayFour[2].SetActive(true);
        }
        helpb++;
    }

    /// <summary>
    /// Drives the first-day serving steps. Serving at helpb 8 hides panel 7, and the jump below
    /// moves helpb to 11 and then to 12. The next call at 12 shows panel 11 and a demo Dia with an
    /// error mark, sets helpb to 100, and a call at 100 shows panel 19 and leaves helpb at 101.
    /// </summary>
    public void nextHelp(){
		Debug.Log("NextHelp:"+helpb);
		if(helpb == 8){
			stepsHelpArray[7].SetActive(false);
		}else if(helpb == 12){
			// Builds a demo tray item with ErrorFood on it and sets currentFoodFail, so the tray
			// cannot be served until it is emptied.
			stepsHelpArray[8].SetActive(false);
			stepsHelpArray[11].SetActive(true);
			GameObject service = Instantiate(Resources.Load("Prefab/Dia", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
			service.transform.parent = objectContain.transform;
			service.transform.localPosition = new Vector3(0, 0, 0);
			service.transform.localScale = Vector3.one;
			service.GetComponent<UIWidget>().depth = 30;
			service.SetActive(true);
			GameObject error = Instantiate (Resources.Load ("Prefab/ErrorFood", typeof(GameObject)), Vector3.one, Quaternion.identity) as GameObject;
			error.transform.parent = service.transform;
			error.transform.localPosition = Vector3.zero;
			error.transform.localScale = Vector3.one;
			error.SetActive (true);
			currentFoodFail = true;
		}else if(helpb == 100){
			stepsHelpArray[11].SetActive(false);
			stepsHelpArray[19].SetActive(true);

			Debug.Log("show coins animation...........................help");
		}


		// Steps 8 to 10 all land on 11 before the increment, giving 12.
		if(helpb == 8 || helpb == 9 || helpb == 10 ){
			helpb = 11;
		}

		// Step 12 jumps to 100 without incrementing; every other value is incremented.
		if (helpb == 12) {

			helpb = 100;
		} else
            helpb++;

    }

    //add nhan vat cu the

    private void addPersonAtIndex(int index,bool isFirst,int CharNo = 0){

		// Fills seat index with a new Character1 instance only when that seat is empty; an
		// occupied seat is left alone. index must be 0 to 3, since the lazily made array has four
		// seats.
		Debug.Log ("Add person at index: " + index);

        // The first seating of a session allocates four seats, which is what makes
        // personArray.Length 4 everywhere else.
        if (personArray.Length == 0)
        {
            personArray = new GameObject[4];
        }

		GameObject person = personArray [index];

		if (person == null) {

			GameObject panel = GameObject.Find("UI Root/Camera/Panel");

			GameObject character = Instantiate (Resources.Load ("Prefab/Character1", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;

			character.transform.parent = panel.transform;
			character.transform.localScale = (Vector3.one);

			MyCharacterController script = character.GetComponent<MyCharacterController> ();
            // A CharNo of 0 or below keeps the prefab's own loadCharNo.
            if(CharNo > 0)
            {
                script.loadCharNo = CharNo;
            }

			// The character learns its seat index, which is the slot number the paying and leaving
			// logic uses.
			script.characterPos = index;
			character.SetActive (true);

			if (isFirst) {
				script.isFirst = true;
			}
			// The seat is recorded before positioning, so the seat is taken even for an index
			// outside 0 to 3, which gets no position.
			personArray [index] = character;

			// Fixed x positions per seat at y 100 in the panel's local space.
			switch (index) {
			case 0:
				
				character.transform.localPosition = new Vector3 (-268.4f, 100, 0);
				break;
			case 1:
				character.transform.localPosition = new Vector3 (-68.4f, 100, 0);
				break;
			case 2:
				character.transform.localPosition = new Vector3 (142f, 100, 0);
				break;
			case 3:
				character.transform.localPosition = new Vector3 (331.4f, 100, 0);
				break;
			}
		}

	}
	private void updatePerson(){

		Debug.Log ("update Person");
		
		if (personArray.Length == 0) {
			personArray = new GameObject[4];
		}
		
		for (int i = 0; i < personArray.Length; i++) {
			
			GameObject person = personArray [i];
			
			if (person == null) {
				
				GameObject panel = GameObject.Find("UI Root/Camera/Panel");
				
				GameObject character = Instantiate (Resources.Load ("Prefab/Character1", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
				
				character.transform.parent = panel.transform;
				character.transform.localScale = (Vector3.one);
				
				character.SetActive (true);
				
				personArray [i] = character;

				switch (i) {
				case 0:
					character.transform.localPosition = new Vector3 (-268.4f, 124, 0);
					break;
				case 1:
					character.transform.localPosition = new Vector3 (-68.4f, 124, 0);
					break;
				case 2:
					character.transform.localPosition = new Vector3 (142f, 124, 0);
					break;
				case 3:
					character.transform.localPosition = new Vector3 (331.4f, 124, 0);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Uses Unity's overloaded bool test, so a seat holding a destroyed character counts as empty.
	/// Update only ends the day when this returns false.
	/// </summary>
	private bool checkPersonContain(){
		for (int i = 0; i < personArray.Length; i++) {
			GameObject person = personArray[i];
			if(person)
				return true;
		}
		return false;
	}
	/// <summary>
	/// Reads the game over count, which Update raises just before calling this. Counts of 4, 7, 10
	/// and so on (count % 3 == 1 and above 3) offer the starter pack unless remove-ads is saved;
	/// other counts show an interstitial from day index 1 on, if one is preloaded and remove-ads is
	/// not saved.
	/// </summary>
	private void showAdsSBR(){

		// show SBR
		int count = ((int)GamePublic.getNumberCount (Constants.NUMBER_GAME_OVERTIME));
        if (count%3==1 && count > 3)
        {
			Debug.Log ("Show SPPPPPPPPPPPPPPPPPPPPPP");
			if (!GamePublic.isSaveRemoveAds()) {
				GamePublic.showStarterPack ();
			}
        }
        else if (GamePublic.current_level > 0) {
			if (AppLovin.HasPreloadedInterstitial ()) {
				if (!GamePublic.isSaveRemoveAds ()) {
					AppLovin.ShowInterstitial ();
				}
			}
		}
	}
	void Update () {
        // While the title panel exists the whole frame is skipped, including the countdown and the
        // fast maker button update.
        GameObject titlePanel = GameObject.FindGameObjectWithTag("TitlePanel");
        if (titlePanel)
        {
            return;

        }
		// The countdown needs the running state, no tutorial, and an armed timer.
		if (GamePublic.currentState == GamePublic.GameState.GameRunning && !isHelp && isReadyToCountTime) {
			timeLeft -= Time.deltaTime;
            // A day ends when time runs out, or on day index 0 as soon as two customers have been
            // seated.
            if (timeLeft <= 0 || (totalPerson == 2 && GamePublic.current_level == 0))
            {
                if (timeLeft <= 0)
                {
                    // Removing AddPersonController when time is up stops it from adding customers;
                    // the label is pinned to 00:00 rather than showing a negative time.
                    Destroy(this.gameObject.GetComponent<AddPersonController>());
                    timeLabel.text = "00:00";
                }
                else
                {
                    timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft);
                }

                // The GameOver state guards against running the end of day twice.
                if (GamePublic.currentState != GamePublic.GameState.GameOver )
                {
                    // Customers still seated keep the day open after time is up; the check repeats
                    // every frame until the seats are empty.
                    if (!checkPersonContain())
                    {
                        // While coins are still being counted in (PICK_UP_MONEY), the game over
                        // waits; the coroutine sets PICK_UP_MONEY_AFTER_2_SECOND after 2 seconds.
                        if (!GamePublic.PICK_UP_MONEY)
                        {
                            // GameOver runs before the game over count is raised, and showAdsSBR
                            // then reads the raised count.
                            GameOver();
                            GamePublic.addNumberCount(Constants.NUMBER_GAME_OVERTIME, 1);
                            Debug.Log("Number gameover;;;;;;;;; :" + GamePublic.getNumberCount(Constants.NUMBER_GAME_OVERTIME));
                            showAdsSBR();
							// Ending day index 6 saves the flag that allows the shop tutorial
							// after day 7.
							if (GamePublic.current_level == 6) {
								GamePublic.saveSomething (Constants.IS_SHOW_SHOPTUTORIAL_AFTER_DAY7);

							}

                        }
                        else
                        {
                            // gameOver Reposen la game over se pick up money tu~ ong khach tha.
                            // game over chinh thuc thi moi tham' money tren nguoi.
                            StartCoroutine(delayPickUp2Second(2));
                        }
                    }
                }
            }
            else
            {
                // Normal countdown display while time remains.
                timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft);
            }
		}
		// The tutorial shows a fixed minute, whatever timeLeft holds.
		if (isHelp) {
			
			timeLabel.text = "01:00";
		}
			// Counts seated customers with a pending food request; the fast maker button is
			// enabled only when there is at least one, or always during a tutorial.
			int countFoodReques = 0;
			foreach (GameObject person in personArray) {
				if (person) {
					MyCharacterController myChar = person.GetComponent<MyCharacterController> ();

					if (myChar.foodRequest) {

						countFoodReques++;
					}
				}
			}

		if (countFoodReques == 0) {
			if (!isHelp) {
				btnFastMaker.GetComponent<UIButton> ().isEnabled = false;
			} else {
				btnFastMaker.GetComponent<UIButton> ().isEnabled = true;
			}
		} else {
			if (!isHelp) {
				btnFastMaker.GetComponent<UIButton> ().isEnabled = true;
			}
		}
	}
	/// <summary>
	/// Ends the day: pauses the music, runs the rating or training popup, saves the coin total with
	/// the power-1 bonus, then either shows the failure popup and returns, or shows the result
	/// popup and saves stars and the next-day unlock.
	/// </summary>
	private void GameOver()
	{
		bool checklevelDone = false;
		Debug.Log ("gameover show");
		// Assumes a scene object named BackgroundMusic with an AudioSource.
		GameObject background = GameObject.Find ("BackgroundMusic");
		AudioSource backgroundMusic = background.transform.GetComponent<AudioSource>();
		backgroundMusic.Pause ();

		// Persisted failure counter used for the starter pack cadence below.
		int totalStartPacker = 0;
        int indexGameoverRating = 1;
		if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=gameoverIndex")) {
			indexGameoverRating = ES2.Load<int> (GamePublic.sceneObjectFile + "?tag=gameoverIndex");
		}
        // Session-only count of game overs, passed to showCustomRate.
        coutGameOverRating++;
        Debug.Log("dem index gameOverRating" + coutGameOverRating);
        // show gameOveRating
        if (GamePublic.current_level == 9 && GamePublic.current_city == 1) {
            // hien popup khen thuong qua man cho nguoi choi khi mo ung dung lan dau tien.
            if (!ES2.Exists(GamePublic.sceneObjectFile + "?tag=isRatingDoneTraining")) {
                // On city 1 day index 9 the training-done popup runs once, keyed on
                // isRatingDoneTraining, and completes mission 12; other days show the custom rate
                // prompt.
                Debug.Log("COINNN GEMSSS:" + GamePublic.getCoins() + ":" + GamePublic.getGems());
                GamePublic.showDoneTrainingPopup(GamePublic.getCoins(), GamePublic.getGems());
                ES2.Save<bool> (true, GamePublic.sceneObjectFile + "?tag=isRatingDoneTraining");
                GamePublic.missionGetCollect (Constants.TAG_MISSON_12, true);
            }
            Debug.Log("Total start laaaaaaaaaaaaaaaaaaaaaaaaaaa:" + GamePublic.getStarsByProfile(0));
		} else {
            GamePublic.showCustomRate(coutGameOverRating);
            Debug.Log("show Rating menu tinh");
        }
		indexGameoverRating++;
		ES2.Save<int> (indexGameoverRating, GamePublic.sceneObjectFile + "?tag=gameoverIndex");
		ES2.Save<int> (indexGameoverRating++,GamePublic.sceneObjectFile + "?tag=gameoverIndex");

		// Setting GameOver here stops Update from calling this again.
		GamePublic.currentState = GamePublic.GameState.GameOver;
		// Starts from the saved coin total; 0 when nothing is saved yet.
		long newCoins = 0;
		if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=totalMoney")) {
			newCoins = ES2.Load<long> (GamePublic.sceneObjectFile + "?tag=totalMoney");
		}

		float bonusRatePower1 = 0;
		// The power-1 unlock is saved per city as unlockPower + city + "type1".
		if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.current_city + "type" + 1))
		{
			bonusRatePower1 = 0.1f;
		}
		// expenses holds the sum of the negative amounts passed to addCoin, so it is zero or
		// below, and the spending comes off. The day's earnings are already in the saved total;
		// with the first power unlocked, earnings of 120 and expenses -20 give a bonus base of 100.
		// Ceil(100 * 0.1) = 10, and a base of 105 gives 11.
		int ratePower1 = (int)Mathf.Ceil((GamePublic.money_earn_per_day + expenses) * bonusRatePower1);

		// For example, a saved total of 500, moneyEarner 120, expenses -20 and a power-1 bonus of
		// 10 give 610, written back under totalMoney.
		newCoins += moneyEarner + expenses;
		newCoins += ratePower1;
		// save money
		ES2.Save<long> ( newCoins,GamePublic.sceneObjectFile + "?tag=totalMoney");


		// With no customer seated, both the pass check and the failure popup are skipped and the
		// day goes straight to the result popup.
		if (totalPerson >0) {
			AudioClip clip = Resources.Load ("Sound/wrong", typeof(AudioClip)) as AudioClip;
			NGUITools.PlaySound (clip);

			float star = (float)totalStar/(float)totalPerson;
			// The pass check compares this day's earnings, not the saved coin total, against the
			// one-star goal.
			if (GamePublic.money_earn_per_day < oneStar ) {

				// The failure path shows the wrong-answer popup and returns early, so no stars,
				// mission or next-day unlock are saved for a failed day.
				GameObject gameOver = Instantiate(gamewrongPrefab, Vector3.one, Quaternion.identity) as GameObject;
				GameObject panel = GameObject.Find("Panel");
				gameOver.transform.parent = panel.transform;
				gameOver.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				gameOver.transform.localPosition = Vector3.one;
				gameOver.SetActive(true);
				// The failure counter resets to 0 on every second failure; for example, a saved 1
				// becomes 2, which is even, so 0 is saved. Both branches below then return.
				if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=indexShowStarpacker")) {
					totalStartPacker = ES2.Load<int> (GamePublic.sceneObjectFile + "?tag=indexShowStarpacker");
				}
				totalStartPacker++;
				ES2.Save<int> (totalStartPacker, GamePublic.sceneObjectFile + "?tag=indexShowStarpacker");
				if (totalStartPacker > 0 && totalStartPacker % 2 == 0) {
					ES2.Save<int> (0, GamePublic.sceneObjectFile + "?tag=indexShowStarpacker");
					if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=startPacker") || GamePublic.current_level > 6) {
						return;
					}
				}	
				return;
			} else {
				Debug.Log ("Level may day::::" + GamePublic.current_level);
				if (GamePublic.current_level == 0) {
					checklevelDone = true;

				}
			}
		}

		timeLeft = 0;
		expenses = -expenses;


		float bonusRatePower3 = 0;
		if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.current_city + "type" + 3))
		{
			bonusRatePower3 = 0.2f * expenses;
		}

        expenses = expenses - (int)bonusRatePower3;

        // The result popup goes under the scene object named Panel at 0.8 scale.
        GameObject gameOverPopup = Instantiate(gameOverPrefab, Vector3.one, Quaternion.identity) as GameObject;
		GameObject PanelGameOver = GameObject.Find("Panel");
		gameOverPopup.transform.parent = PanelGameOver.transform;
		gameOverPopup.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		gameOverPopup.transform.localPosition = Vector3.one;
		gameOverPopup.SetActive(true);

		GameOverController gameOverScript = gameOverPopup.transform.GetComponent<GameOverController>();

		gameOverScript.Served.text = "" + serveCount + "";
		gameOverScript.Throw.text = "" + throwCount+ "";
		// Times are formatted with at most two decimals: 7.333 shows as 7.33s and 8 as 8s. With no
		// service times recorded, best shows 50s and average 0s.
		float bestTimeValue = bestTime();
		gameOverScript.BestTime.text = string.Format("{0:0.##}", bestTimeValue) +"s";
		float avrageTime = averageTime ();
		gameOverScript.averageTime.text = string.Format("{0:0.##}", avrageTime) +"s";
		gameOverScript.Tips.text = "" + tipsCount + "";
		
		// Shows this day's earnings from GamePublic and the new saved total.
		gameOverScript.moneyEarner.text = "" + GamePublic.money_earn_per_day + "";
		gameOverScript.totalMoney.text = "" + newCoins + "";

		int starNuber = 0;
		Debug.Log ("totalStar:::" + totalStar);
		Debug.Log ("(float)totalPerson:::" + (float)totalPerson);
		Debug.Log ("So star trong day 1 bieu thuccc:::" +(float)totalStar / (float)totalPerson);
		if(totalPerson > 0)
			starNuber = Mathf.RoundToInt ((float)totalStar / (float)totalPerson);
		if (starNuber > 3 || (float)totalStar / (float)totalPerson> 2) {
			starNuber = 3;
		}
		if (checklevelDone) {
			starNuber = 3;
			checklevelDone = false;
			Debug.Log ("So star trong day 1 isLevelDone:::" + starNuber);
		}
		 // The stored star count comes from GamePublic.caculatorStarInDay with the three
		 // thresholds read in Start.
		 starNuber = GamePublic.caculatorStarInDay (oneStar, twoStar, threeStar);

		// The key joins the day index plus ten times the city with the profile; for example, city
		// 2 day index 3 in profile "1" uses totalStar231. The saved value is only raised, never
		// lowered.
		if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + 10 * GamePublic.current_city) + GamePublic.selectProfile)) {
			int star = ES2.Load<int> (GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + 10 * GamePublic.current_city) + GamePublic.selectProfile);
			if (star < starNuber) {
				ES2.Save<int> (starNuber, GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + 10 * GamePublic.current_city)+ GamePublic.selectProfile);
			}
		} else
			ES2.Save<int> (starNuber, GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + 10 * GamePublic.current_city)  + GamePublic.selectProfile);
		// A three-star day counts toward the three-star mission.
		if (starNuber == 3) {
			GamePublic.addObjectMission (Constants.TAG_NUMBER_DAY_3_STARS_LEVEL1, 1);
		}
		// updateXP runs before totalStarAllLevel is passed to the level-up check.
		buy.updateXP ();
		gameOverScript.openLevelUpNew (buy.totalStarAllLevel);
		gameOverScript.updateScreenStar (starNuber);
        // Unlocks the next day under lastDayUnlock + (day + 1 + 10 × city) + profile. For city 1
        // day index 9 that is 20, the same number as city 2 day index 0. Both branches end with
        // true saved.
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + ( GamePublic.current_level + 1+ 10 * GamePublic.current_city)+ GamePublic.selectProfile))
        {
            bool lastDayUnlock = ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + 10 * GamePublic.current_city)+ GamePublic.selectProfile);
            if (!lastDayUnlock)
            {
                ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + 10 * GamePublic.current_city) + GamePublic.selectProfile);
            }
        }
        else
        {
            ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + 10 * GamePublic.current_city) + GamePublic.selectProfile);
        }

        Debug.Log("So lan gameOver" + indexGameoverRating);
    }

    /// <summary>
    /// Changes only the shared state; callers that open popups use it to stop drags and the
    /// countdown.
    /// </summary>
    public void GamePause()
    {
        Debug.Log("Paused");
        GamePublic.currentState = GamePublic.GameState.GamePause;
    }

    /// <summary>
    /// Counterpart of GamePause.
    /// </summary>
    public void GameResume()
    {
        GamePublic.currentState = GamePublic.GameState.GameRunning;
    }


    /// <summary>
    /// Builds one pan recognizer with a drag handler and a release handler and registers it with
    /// TouchKit. OnDisable and OnDestroy remove every recognizer, so each enable registers a fresh
    /// one.
    /// </summary>
    void OnEnable()
	{
        Debug.Log("HELPPPPPPPP O DAY:"+isHelp);

        // The recognized event fires repeatedly during a drag; selection happens only while
        // nothing is held, and every event then moves the held object.
        TKPanRecognizer panRecognizer = new TKPanRecognizer();
		panRecognizer.gestureRecognizedEvent += ( r ) =>
		{
            // Picks begin only while running and with nothing held, so a drag keeps its first
            // object.
            if (currentSelectObject == null && GamePublic.currentState == GamePublic.GameState.GameRunning)
            {
                bool skipSelection = false;
                // With the drink panel open, outside a tutorial or past tutorial step 9, only
                // drink icons can be picked and the board is skipped even when no icon is hit.
                if (drinkPanel.isExpand)
                {
                    if (!isHelp || helpb > 9)
                    {

                        // The first icon under the pointer decides; the loop breaks after it
                        // whether or not a drink was made.
                        foreach (GameObject child in drinkPanel.DockItem)
                        {
                            if (IsInRect(NGUIObjectToRect(child), (Vector3)UICamera.lastEventPosition))
                            {

                                ItemManager script = child.GetComponent<ItemManager>();
                                // An icon with no stock left yields nothing.
                                if (script.numItem > 0)
                                {
                                    GameObject selectObject = null;
                                    // The loop keeps the last child whose tag is neither Progress
                                    // nor Untagged, and that child is cloned as the drink.
                                    foreach (Transform grandchild in child.transform)
                                    {

                                        if (grandchild.gameObject.tag != "Progress" && grandchild.gameObject.tag != "Untagged")
                                        {
                                            selectObject = grandchild.gameObject;
                                            Debug.Log("Select Drink:" + selectObject.tag);
                                        }
                                    }
                                    if (selectObject != null)
                                    {

                                        currentSelectObject = Instantiate(selectObject, Vector3.one, Quaternion.identity) as GameObject;
                                        currentSelectObject.transform.parent = panelSelect.transform;
                                        currentSelectObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                                        currentSelectObject.SetActive(true);
                                    }
                                }
                                break;
                            }
                        }
                        // skipSelection is set whenever this branch ran, so a miss on the icons
                        // still skips the board.
                        skipSelection = true;
                    }

                }
                // An open stock panel also blocks picks from the board.
                if (!skipSelection && stockPanel.isExpand)
                {
                    skipSelection = true;
                }
                if (!skipSelection)
                {
                    Debug.Log("Else" + helpb);
                    // Board hit areas are tested in order; the first one under the pointer is
                    // handled and the loop stops.
                    foreach (GameObject child in invisibleObjectSelect)
                    {
                        if (IsInRect(NGUIObjectToRect(child), (Vector3)UICamera.lastEventPosition))
                        {
                            switch(child.tag)
                            {
                                // A Dia pick makes a new object each time; it takes no stock, so
                                // khayItem is not set.
                                case "Dia":
                                    currentSelectObject = (GameObject)Instantiate(Resources.Load("Prefab/Dia", typeof(GameObject)), Vector3.zero, Quaternion.identity);

                                    if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestPlate"))
                                    {
                                        string newestPlate = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestPlate");
                                        currentSelectObject.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Game Play/" + newestPlate + "_display_1");

                                    }
                                    currentSelectObject.GetComponent<UITexture>().depth = 29;
                                    break;
                                // Buns take one stock unit and record its item in khayItem; the
                                // Bakery prefab then keeps only its Bakery1 and Bakery2 children.
                                // With no stock, nothing is picked.
                                case "Buns":
                                    Debug.Log("Buns Buns");
                                    FoodItemManager item = child.GetComponent<FoodItemManager>();
                                    if (item.isAvailableItem())
                                    {

                                        item.removeItem();
                                        khayItem = child;
                                        currentSelectObject = (GameObject)Instantiate(Resources.Load("Prefab/Bakery", typeof(GameObject)), Vector3.zero, Quaternion.identity);
                                        // Destroy is deferred to the end of the frame, so
                                        // childCount and GetChild stay stable while this loop
                                        // runs.
                                        for (int i = 0; i < currentSelectObject.transform.childCount; i++)
                                        {
                                            GameObject obj = currentSelectObject.transform.GetChild(i).gameObject;
                                            if (obj.tag != "Bakery1" && obj.tag != "Bakery2")
                                            {
                                                Destroy(obj);
                                            }
                                        }
                                    }
                                    break;
                                // Every ingredient shares one path: take a unit, record khayItem,
                                // and load the prefab named after the hit area's tag.
                                case "Meat":
                                case "Meat1":
                                case "Tomato":
                                case "Cucumber":
                                case "Cheese":
                                case "Lectuce":
                                    FoodItemManager item1 = child.GetComponent<FoodItemManager>();
                                    Debug.Log(child.name);
                                    if (item1.isAvailableItem())
                                    {

                                        item1.removeItem();
                                        khayItem = child;
                                        //load object
                                        currentSelectObject = (GameObject)Instantiate(Resources.Load("Prefab/" + child.tag, typeof(GameObject)), Vector3.zero, Quaternion.identity);
                                    }
                                    break;
                                // Bowls and soup ladles take no stock. The BatLon copy uses the
                                // saved bowl texture with the _display_1 suffix and depth 41.
                                case "BatNho":
                                    currentSelectObject = (GameObject)Instantiate(Resources.Load("Prefab/Batnho", typeof(GameObject)), Vector3.zero, Quaternion.identity);
                                    break;
                                case "BatLon":
                                    currentSelectObject = (GameObject)Instantiate(Resources.Load("Prefab/Batlon", typeof(GameObject)), Vector3.zero, Quaternion.identity);

                                    // change salad bowl
                                    if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestLargerBowl"))
                                    {
                                        string newestLargerBowl = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestLargerBowl");
                                        Debug.Log(newestLargerBowl);
                                        currentSelectObject.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Game Play/" + newestLargerBowl + "_display_1");
                                    }
                                    currentSelectObject.GetComponent<UITexture>().depth = 41;
                                    break;
                                case "Noi-Soup-Big":
                                    currentSelectObject = (GameObject)Instantiate(Resources.Load("Prefab/Thia-Soup-Big", typeof(GameObject)), Vector3.zero, Quaternion.identity);
                                    break;
                                case "Noi-Soup-Small":
                                    currentSelectObject = (GameObject)Instantiate(Resources.Load("Prefab/Thia-Soup-Small", typeof(GameObject)), Vector3.zero, Quaternion.identity);
                                    break;
                            }
                            // The first-day tutorial lets only the expected pick through: nothing
                            // at step 1, then Dia at 3, Buns at 4, Meat at 5, Cheese at 6, Lectuce
                            // at 7 and the tray at 8. A rejected pick is destroyed and its stock
                            // unit given back.
                            if (GamePublic.current_level == 0)
                            {
                                if (currentSelectObject && helpb == 1)
                                {
                                    Destroy(currentSelectObject);
                                    currentSelectObject = null;
                                    if (khayItem)
                                    {
                                        FoodItemManager temporaryManager = khayItem.GetComponent<FoodItemManager>();
                                        temporaryManager.reActiveItem();
                                        khayItem = null;
                                    }
                                }
                                else if (currentSelectObject && helpb == 3)
                                {
                                    // At step 3 the stock unit is given back even when the Dia
                                    // pick is kept, since a Dia pick takes no unit.
                                    if (currentSelectObject.tag != "Dia")
                                    {
                                        Destroy(currentSelectObject);
                                        currentSelectObject = null;
                                    }
                                    if (khayItem)
                                    {
                                        FoodItemManager temporaryManager = khayItem.GetComponent<FoodItemManager>();
                                        temporaryManager.reActiveItem();
                                        khayItem = null;
                                    }
                                }
                                else if (currentSelectObject && helpb == 4)
                                {
                                    if (currentSelectObject.tag != "Buns")
                                    {
                                        Destroy(currentSelectObject);
                                        currentSelectObject = null;
                                    }
                                    if (khayItem)
                                    {
                                        if (khayItem.tag != "Buns")
                                        {
                                            FoodItemManager temporaryManager = khayItem.GetComponent<FoodItemManager>();
                                            temporaryManager.reActiveItem();
                                            khayItem = null;
                                        }
                                    }
                                }
                                else if (currentSelectObject && helpb == 5)
                                {
                                    if (currentSelectObject.tag != "Meat")
                                    {
                                        Destroy(currentSelectObject);
                                        currentSelectObject = null;
                                    }
                                    if (khayItem)
                                    {
                                        if (khayItem.tag != "Meat")
                                        {
                                            FoodItemManager temporaryManager = khayItem.GetComponent<FoodItemManager>();
                                            temporaryManager.reActiveItem();
                                            khayItem = null;
                                        }
                                    }
                                }
                                else if (currentSelectObject && helpb == 6)
                                {
                                    if (currentSelectObject.tag != "Cheese")
                                    {
                                        Destroy(currentSelectObject);
                                        currentSelectObject = null;
                                    }
                                    if (khayItem)
                                    {
                                        if (khayItem.tag != "Cheese")
                                        {
                                            FoodItemManager temporaryManager = khayItem.GetComponent<FoodItemManager>();
                                            temporaryManager.reActiveItem();
                                            khayItem = null;
                                        }
                                    }
                                }
                                else if (currentSelectObject && helpb == 7)
                                {
                                    if (currentSelectObject.tag != "Lectuce")
                                    {
                                        Destroy(currentSelectObject);
                                        currentSelectObject = null;
                                    }
                                    if (khayItem)
                                    {
                                        if (khayItem.tag != "Lectuce")
                                        {
                                            FoodItemManager temporaryManager = khayItem.GetComponent<FoodItemManager>();
                                            temporaryManager.reActiveItem();
                                            khayItem = null;
                                        }
                                    }
                                }
                                else if (currentSelectObject && helpb == 8)
                                {
                                    if (currentSelectObject.tag != "ObjectSelectIndex")
                                    {
                                        Destroy(currentSelectObject);
                                        currentSelectObject = null;
                                    }
                                    if (khayItem)
                                    {
                                        FoodItemManager temporaryManager = khayItem.GetComponent<FoodItemManager>();
                                        temporaryManager.reActiveItem();
                                        khayItem = null;
                                    }
                                }

                            }
                            break;
                        }
                    }
                    // A kept pick is moved under panelSelect and scaled: 1.7 for food tags, 1.5
                    // for everything else.
                    if (currentSelectObject)
                    {
                        currentSelectObject.transform.parent = panelSelect.transform;
                        if(checkisFoodItem(currentSelectObject)){
                            currentSelectObject.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                        } else {
                            currentSelectObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        }
                        currentSelectObject.SetActive(true);


                    }
                    else if (!currentSelectObject && IsInRect(NGUIObjectToRect(objectContain), (Vector3)UICamera.lastEventPosition))
                    {
                        // When nothing was picked and the pointer is on the tray, the tray itself
                        // is dragged, but only outside a tutorial or at tutorial steps 8 and 100.
                        if (helpb == 8 || !isHelp || helpb == 100)
                        {
                            currentSelectObject = objectContain;
                        }
                    }
                }
            }
			// Moves the held object to the pointer every event. The origin of the camera ray
			// through the screen point is that point placed in world space.
			if(currentSelectObject)
			{
				Vector3 pos = UICamera.currentCamera.ScreenPointToRay((Vector3)UICamera.lastEventPosition).origin;

				currentSelectObject.transform.position = pos;
			}
		};
		
		panRecognizer.gestureCompleteEvent += ( r ) =>
		{
			// Starts true and is cleared by every path that puts something on the tray, including
			// the placements marked as errors.
			bool nothingPlaced = true;
			// While the tray is flagged as failed, anything dragged from the board other than the
			// tray itself is discarded: no drop runs for it, and a stock unit taken for it is given
			// back. A drink from the open drink panel is still served.
			if(currentFoodFail && currentSelectObject && currentSelectObject.tag != "ObjectSelectIndex" && !drinkPanel.isExpand){
				Destroy(currentSelectObject);
				currentSelectObject = null;
				if (khayItem)
				{
					khayItem.GetComponent<FoodItemManager>().reActiveItem();
					khayItem = null;
				}

			}
			// Everything below needs a held object that survived the failed-tray discard.
			if(currentSelectObject)
			{


                // When the game is not running the release is ignored and the held object stays
                // selected.
                if (GamePublic.currentState == GamePublic.GameState.GameRunning)
                {

                    Debug.Log("drink Expand:" + drinkPanel.isExpand);

                    // With the drink panel open a release can only serve a drink; anything else is
                    // discarded by the cleanup at the end.
                    if (drinkPanel.isExpand)
                    {
                        Debug.Log("Select Object:" + currentSelectObject.tag);

                        // The first seated customer under the pointer is served or skipped, then
                        // the loop stops.
                        foreach (GameObject child in personArray)
                        {

                            if (child && IsInRect(NGUIObjectToRect(child), (Vector3)UICamera.lastEventPosition))
                            {
                                Debug.Log("person eat");
                                MyCharacterController character = child.GetComponent<MyCharacterController>();
                                // A drink is served only when its tag matches the customer's drink
                                // request and the customer has read the menu; the matching dock
                                // count drops by one.
                                if (character.drinkRequest != null && character.drinkRequest.tag == currentSelectObject.tag)
                                {
                                    if (character.isReadMenu)
                                    {
                                        foreach (GameObject item in drinkPanel.DockItem)
                                        {
                                            if (item.tag == currentSelectObject.tag)
                                            {
                                                ItemManager drinkItem = item.GetComponent<ItemManager>();
                                                drinkItem.updateNumitem(drinkItem.numItem - 1);
                                                break;
                                            }
                                        }
                                        child.SendMessage("removeDrinkRequest");

                                    }
                                }

                                break;
                            }
                        }
                    }
                    else if (IsInRect(NGUIObjectToRect(khay), (Vector3)UICamera.lastEventPosition) && currentSelectObject.tag != "ObjectSelectIndex")
                    {
                        // The tray drop zone accepts anything but the tray itself.
                        Debug.Log("====In Khay====");
                        // A placement the rules reject is still put on the tray, but marked with
                        // ErrorFood, the mistake sound plays and the tray is flagged failed, so it
                        // has to be thrown away.
                        if (!checkContaintObjectAvaible(currentSelectObject))
                        {
                            Debug.Log("contain not found");
                            GameObject newObject = null;

                            // An ingredient placed into a BatLon uses the Salad_ prefab, except
                            // Meat, which keeps its own prefab.
                            if (currentSelectObject.tag == "Meat" || currentSelectObject.tag == "Meat1" || currentSelectObject.tag == "Tomato" || currentSelectObject.tag == "Cucumber" || currentSelectObject.tag == "Cheese" || currentSelectObject.tag == "Lectuce")
                            {
                                // large bowl: use the salad version of the ingredient
                                if (getChildByTag(objectContain, "BatLon") && currentSelectObject.tag != "Meat")
                                {
                                    newObject = (GameObject)Instantiate(Resources.Load("Prefab/SubFood/Salad_" + currentSelectObject.tag, typeof(GameObject)), Vector3.one, Quaternion.identity);
                                }
                                else
                                {
                                    newObject = (GameObject)Instantiate(Resources.Load("Prefab/SubFood/" + currentSelectObject.tag, typeof(GameObject)), Vector3.one, Quaternion.identity);
                                }


                                // When getActiveChildCount reports one unit or fewer, day indexes
                                // 0 to 2 refill every active food at once, while later days light
                                // up the restock button.
                                if (khayItem.GetComponent<FoodItemManager>().getActiveChildCount() <= 1)
                                {
                                    if (GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
                                    {

                                        List<string> activeFoods = GamePublic.activeFoodInlevel();
                                        // Fill all food after dragg Food in day 1
                                        foreach (string str in activeFoods)
                                        {
                                            GameObject foodObject = GameObject.Find("UI Root/Camera/Panel/Food/" + str);
                                            if (foodObject)
                                            {
                                                FoodItemManager foodmanager = foodObject.GetComponent<FoodItemManager>();
                                                if (GamePublic.current_level == 3 && isHelp) {
                                                    foodmanager.removeAllItem();
                                                } else {
                                                    foodmanager.activeAllItem();
                                                }
                                                activeButtonRestock(false);
                                                Debug.Log("Fill " + str);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        activeButtonRestock(true);
                                    }

                                }



                            }
                            else
                            {
                                // Any other rejected pick, such as a second Dia, is placed as a
                                // clone of the held object.
                                newObject = (GameObject)Instantiate(currentSelectObject, Vector3.one, Quaternion.identity);
                            }

                            newObject.transform.parent = objectContain.transform;
                            newObject.transform.localPosition = new Vector3(0, 0, 0);
                            newObject.transform.localScale = Vector3.one;
                            newObject.SetActive(true);

                            nothingPlaced = false;

                            // The error mark is a child of the placed piece, so it is destroyed
                            // with the piece when the tray is emptied.
                            GameObject error = Instantiate(Resources.Load("Prefab/ErrorFood", typeof(GameObject)), Vector3.one, Quaternion.identity) as GameObject;
                            error.transform.parent = newObject.transform;
                            error.transform.localPosition = Vector3.zero;
                            error.transform.localScale = Vector3.one;
                            error.SetActive(true);
                            NGUITools.PlaySound(mistakeSound);
                            currentFoodFail = true;
                        }
                        else
                        {
                            Debug.Log("check contain");
                            GameObject newObject;
                            // Accepted ingredients and buns become new prefab instances on the
                            // tray, not the dragged copy.
                            if (currentSelectObject.tag == "Meat" || currentSelectObject.tag == "Meat1" || currentSelectObject.tag == "Tomato" || currentSelectObject.tag == "Cucumber" || currentSelectObject.tag == "Cheese" || currentSelectObject.tag == "Lectuce" || currentSelectObject.tag == "Buns")
                            {
                                NGUITools.PlaySound(addIngredientSound);
                                // With a BatLon on the tray, the first Lectuce uses Salad_Lectuce1
                                // and later ones Salad_Lectuce, chosen by whether a Salad_Lectuce
                                // child already exists.
                                if (getChildByTag(objectContain, "BatLon"))
                                {
                                    // de tranh tro? lai
                                    if (currentSelectObject.tag == "Lectuce" && getChildByTag(objectContain, "Salad_Lectuce") == null)
                                    {
                                        newObject = (GameObject)Instantiate(Resources.Load("Prefab/SubFood/Salad_Lectuce1", typeof(GameObject)), Vector3.one, Quaternion.identity);
                                    }
                                    else
                                    {
                                        newObject = (GameObject)Instantiate(Resources.Load("Prefab/SubFood/Salad_" + currentSelectObject.tag, typeof(GameObject)), Vector3.one, Quaternion.identity);
                                    }

                                }
                                else if (currentSelectObject.tag == "Buns")
                                {
                                    newObject = (GameObject)Instantiate(Resources.Load("Prefab/bakery10", typeof(GameObject)), Vector3.one, Quaternion.identity);
                                }
                                else
                                {
                                    newObject = (GameObject)Instantiate(Resources.Load("Prefab/SubFood/" + currentSelectObject.tag, typeof(GameObject)), Vector3.one, Quaternion.identity);
                                }
                                newObject.transform.parent = objectContain.transform;
                                newObject.transform.localPosition = new Vector3(0, 0, 0);
                                newObject.transform.localScale = Vector3.one;
                                newObject.SetActive(true);

                                // A piece that no bakery formula allows stays on the tray but is
                                // marked with ErrorFood and flags the tray failed.
                                if (!checkBakeryFomula())
                                {
                                    GameObject error = Instantiate(Resources.Load("Prefab/ErrorFood", typeof(GameObject)), Vector3.one, Quaternion.identity) as GameObject;
                                    error.transform.parent = newObject.transform;
                                    error.transform.localPosition = Vector3.zero;
                                    error.transform.localScale = Vector3.one;
                                    error.SetActive(true);
                                    NGUITools.PlaySound(mistakeSound);
                                    currentFoodFail = true;
                                }
                                nothingPlaced = false;
                                // A low stock item lights up the restock button; unlike the
                                // rejected path, it does not refill by day.
                                if (khayItem.GetComponent<FoodItemManager>().getActiveChildCount() <= 1)
                                {
                                    activeButtonRestock(true);
                                }

                            }
                            else if (currentSelectObject.tag == "Thia-Soup-Small" || currentSelectObject.tag == "Thia-Soup-Big")
                            {
                                // A ladle replaces the first BatNho on the tray with the small or
                                // big soup bowl, placed slightly higher and scaled. Destroy is
                                // deferred, so the loop breaks right after.
                                NGUITools.PlaySound(addSoupSound);
                                Debug.Log("cococo");

                                // checkContaintObjectAvaible required a BatNho for a ladle, so one
                                // is found here.
                                foreach (Transform child in objectContain.transform)
                                {

                                    if (child.gameObject.tag == "BatNho")
                                    {
                                        Destroy(child.gameObject);
                                        GameObject newObjectS = null;
                                        if (currentSelectObject.tag == "Thia-Soup-Small")
                                        {
                                            newObjectS = (GameObject)Instantiate(Resources.Load("Prefab/Batnho-smallsoup", typeof(GameObject)), Vector3.one, Quaternion.identity);
                                        }
                                        else if (currentSelectObject.tag == "Thia-Soup-Big")
                                        {
                                            newObjectS = (GameObject)Instantiate(Resources.Load("Prefab/Batnho-bigsoup", typeof(GameObject)), Vector3.one, Quaternion.identity);
                                        }
                                        newObjectS.transform.parent = objectContain.transform;
                                        newObjectS.transform.localPosition = new Vector3(0, 8, 0);
                                        newObjectS.transform.localScale = new Vector3(1.3f, 1.4f, 1f);
                                        newObjectS.SetActive(true);

                                        break;
                                    }
                                }

                            }
                            else
                            {
                                // Dia, BatLon and BatNho picks are placed as clones of the held
                                // object; a BatNho clone gets its own scale.
                                Debug.Log("tag:" + currentSelectObject.tag);
                                newObject = (GameObject)Instantiate(currentSelectObject, Vector3.one, Quaternion.identity);
                                newObject.transform.parent = objectContain.transform;
                                newObject.transform.localPosition = new Vector3(0, 0, 0);
                                newObject.transform.localScale = Vector3.one;
                                AudioClip clip = Resources.Load("Sound/dish", typeof(AudioClip)) as AudioClip;
                                NGUITools.PlaySound(clip);
                                if (newObject.gameObject.tag == "BatNho")
                                {
                                    newObject.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                                }
                                newObject.SetActive(true);
                            }


                            //helpCheckObject
                            if (GamePublic.current_level == 0)
                            {
                                // Each first-day step from 3 to 7 advances only when its item
                                // lands on the tray.
                                if (helpb == 3 && currentSelectObject.tag == "Dia")
                                {
                                    nextHelpDayOne();
                                }
                                else if (helpb == 4 && currentSelectObject.tag == "Buns")
                                {
                                    nextHelpDayOne();
                                }
                                else if (helpb == 5 && currentSelectObject.tag == "Meat")
                                {
                                    nextHelpDayOne();
                                }
                                else if (helpb == 6 && currentSelectObject.tag == "Cheese")
                                {
                                    nextHelpDayOne();
                                }
                                else if (helpb == 7 && currentSelectObject.tag == "Lectuce")
                                {
                                    nextHelpDayOne();
                                }
                            }
                        }
                    }
                    else
                    {
                        // throw foot food
                        GameObject recycleBinObject = GameObject.FindWithTag("RecycleBin");
                        // Any held object released over the trash empties the whole tray, not only
                        // the held piece, and clears the failed flag.
                        if (IsInRect(NGUIObjectToRect(recycleBinObject), (Vector3)UICamera.lastEventPosition))
                        {
                            AudioClip clip = Resources.Load("Sound/trash", typeof(AudioClip)) as AudioClip;
                            NGUITools.PlaySound(clip);
                            bool checkLectuce = false;
							// Each Dia and each Lectuce, Cucumber or Tomato child on the tray
							// counts toward its throw mission; the leaf pieces also raise
							// throwCount. In the tutorial a thrown Dia sets isTrashHelp.
							foreach (Transform child in objectContain.transform){
								if(child.gameObject.tag == "Dia"){
									if (isHelp) {
										GamePublic.isTrashHelp = true;
									}
									Debug.Log ("nem vao thung rac----------Dia----------------");
									GamePublic.addObjectMission (Constants.TAG_NUMBER_PLATE_GET_THROW, 1);
								}
								if(child.gameObject.tag == "Lectuce" ||child.gameObject.tag == "Cucumber"||child.gameObject.tag == "Tomato" ){
									Debug.Log ("nem vao thung rac----------rau----------------");
									GamePublic.addObjectMission (Constants.TAG_NUMBER_PLATE_GET_THROWS, 1);
									thrown ();
                                    Debug.Log("test thrown............");
                                }
							}

                            removeAllFoodInObjectContain();
                        }
                        else
                        {
                            // Only a tray drag released over a seated customer is judged; the
                            // first customer under the pointer decides.
                            foreach (GameObject child in personArray)
                            {
                                if (child)
                                {
                                    Debug.Log("person:" + child.tag);
                                    if (IsInRect(NGUIObjectToRect(child), (Vector3)UICamera.lastEventPosition))
                                    {
                                        if (currentSelectObject.tag == "ObjectSelectIndex")
                                        {
                                            Debug.Log("person eat");
                                            MyCharacterController character = child.GetComponent<MyCharacterController>();

                                            // Serving needs a pending food request, a tray that
                                            // matches it, and no failed flag; the tray is then
                                            // emptied.
                                            if (character.foodRequest && checkFoodComplete(character) && !currentFoodFail)
                                            {
                                                child.SendMessage("updateEat");
                                                removeAllFoodInObjectContain();
                                                // Serving at first-day step 8 hands over to
                                                // nextHelp.
                                                if (helpb == 8 && GamePublic.current_level == 0)
                                                {

                                                    nextHelp();
                                                }
                                            }
                                            else
                                            {
                                                // A wrong serve sends the tray back to its rest
                                                // position; an ErrorFoodPerson mark appears only
                                                // when the customer had a food request.
                                                currentSelectObject.transform.localPosition = new Vector3(0, -301f, 0);
                                                if (character.foodRequest)
                                                {
                                                    GameObject error = Instantiate(Resources.Load("Prefab/ErrorFoodPerson", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
                                                    error.transform.parent = child.transform;
                                                    error.SetActive(true);
                                                    error.transform.localScale = Vector3.one;
                                                    error.transform.localPosition = Vector3.zero;
                                                    NGUITools.PlaySound(mistakeSound);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                    }
                    //en rau cho nguoi
                    if (currentSelectObject.tag == "Lectuce" || currentSelectObject.tag == "Cucumber" || currentSelectObject.tag == "Tomato")
                    {
                        // Every Lectuce, Cucumber or Tomato release counts once, as thrown if the
                        // tray is failed at that moment and as served otherwise, wherever it was
                        // dropped.
                        if (currentFoodFail)
                        {
                            thrown();
                            Debug.Log("test thrown............");
                        }
						else{
                            servedCount();
                        Debug.Log("cac mon rau qua dc xu ly o day....");
                        }
                    }

                    // Releasing the tray returns it to its rest position and ends the drag without
                    // destroying it.
                    if (currentSelectObject.tag == "ObjectSelectIndex")
                    {
                        objectContain.transform.localPosition = new Vector3(0, -301f, 0);
                        currentSelectObject = null;
                    }
                    else
                    {
                        // nothingPlaced stays true when nothing was placed on the tray. The taken
                        // stock unit is then given back. Otherwise lastRemoveItem is cleared, so
                        // the removal stands.
                        if (currentSelectObject && nothingPlaced)
                        {
                            if (khayItem)
                            {
                                FoodItemManager temporaryManager = khayItem.GetComponent<FoodItemManager>();
                                temporaryManager.reActiveItem();
                                khayItem = null;
                            }
                        }
                        else if (khayItem)
                        {
                            FoodItemManager temporaryManager = khayItem.GetComponent<FoodItemManager>();
                            temporaryManager.lastRemoveItem = null;
                            khayItem = null;
                        }
                        // Only the dragged copy is destroyed; pieces on the tray are separate
                        // instances.
                        Destroy(currentSelectObject);

                    }
                }else
                {
                    Debug.Log("Current Select OBject null");
                }
			}
		};
		
		TouchKit.addGestureRecognizer (panRecognizer);
	}

    /// <summary>
    /// A tag is food when it appears in GamePublic.foodItem().
    /// </summary>
    private bool checkisFoodItem(GameObject foodItem){
        return GamePublic.foodItem().Contains(foodItem.tag);
    }

	/// <summary>
	/// Rules for what the tray accepts next. Dia, BatLon and BatNho need an empty tray; Buns need a
	/// Dia; an ingredient needs a Dia and Buns with no piece of the same tag yet, or any BatLon,
	/// where repeats are allowed; ladles need a BatNho. For example, with Dia, Buns and Meat on the
	/// tray, Cheese is accepted and a second Meat is not.
	/// </summary>
	private bool checkContaintObjectAvaible(GameObject gObject){
		Debug.Log ("check: " + gObject.tag + " cc:"+ objectContain.transform.childCount);
		// Buns without a Dia break out of the switch and fall to the final false.
		switch(gObject.tag){
		case "Buns":
			if(getChildByTag(objectContain, "Dia")){
				return true;
			}
			break;
		case "Dia":
			if(objectContain.transform.childCount == 0){
				return true;
			}
			return false;
		case "BatLon":
			if(objectContain.transform.childCount == 0){
				return true;
			}
			return false;
		case "BatNho":
			if(objectContain.transform.childCount == 0){
				return true;
			}
			return false;
		}
		if(gObject.tag == "Meat" || gObject.tag == "Meat1" || gObject.tag == "Tomato" || gObject.tag == "Cucumber" || gObject.tag == "Cheese" || gObject.tag == "Lectuce") {
			// getChildByTag only sees direct children of the tray.
			if(getChildByTag(objectContain, "Dia") && getChildByTag(objectContain, "Buns") && !getChildByTag(objectContain, gObject.tag)){
				return true;
			}
			if(getChildByTag(objectContain, "BatLon")){
				return true;
			}
		}else if(gObject.tag == "Thia-Soup-Big" || gObject.tag == "Thia-Soup-Small"){
			// Any other tag is rejected.
			if(getChildByTag(objectContain, "BatNho")){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when at least one formula from GamePublic.bakeryFomula() fits the tray's ingredients.
	/// </summary>
	private bool checkBakeryFomula(){
		foreach (List<string> fomula in GamePublic.bakeryFomula()) {
			if(checkFomulaObject(fomula)){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Each ingredient on the tray must be found in the formula and is struck off it, so a tag can
	/// match only as many times as the formula lists it. Missing formula items do not fail the
	/// check: with formula Meat and Cheese, a tray holding only Meat fits, while a tray with two
	/// Meat does not.
	/// </summary>
	private bool checkFomulaObject(List<string> fomula){
		foreach (Transform child in objectContain.transform) {
			GameObject item = child.gameObject;

			// Dia, Buns, bowls and other tags are ignored.
			if(item.tag == "Meat" || item.tag == "Meat1" || item.tag == "Tomato" || item.tag == "Cucumber" || item.tag == "Cheese" || item.tag == "Lectuce"){
				// Striking off changes the list that was passed in.
				if(fomula.Contains(child.gameObject.tag)){
					fomula.Remove(child.gameObject.tag);
				}else
				{
					return false;
				}
			}
		}

		return true;
	}

    /// <summary>
    /// Returns the first direct child with the tag, or null; grandchildren are not searched.
    /// </summary>
    private GameObject getChildByTag(GameObject parentObject, string tag){
		foreach (Transform child in parentObject.transform) {
			if(child.gameObject.tag == tag){
				return child.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Compares the tags of the held tray's children with the children of the customer's food
	/// request. Null inputs or an empty tray return false.
	/// </summary>
	public bool checkFoodComplete(MyCharacterController characterController){

		// Judges currentSelectObject, which at serving time is the tray.
		if (currentSelectObject == null) {
			return false;
		}
		if (characterController.foodRequest == null) {
			return false;
		}
		if (currentSelectObject.transform.childCount == 0) {
			return false;
		}

		Debug.Log ("Check Food Complete");
		// A soup matches only if every child of the tray carries the requested soup tag. An empty
		// tray never matches.
		if (characterController.foodRequest.tag == "BatNho-SmallSoup") {
			Debug.Log ("====CHECK FOOD SMALL");
			foreach (Transform child in currentSelectObject.transform) {
				if(child.gameObject.tag != characterController.foodRequest.tag){
					return false;
				}
			}
		} 
		else if(characterController.foodRequest.tag == "BatNho-BigSoup"){
			Debug.Log ("====CHECK FOOD BIG");
			foreach (Transform child in currentSelectObject.transform) {
				if(child.gameObject.tag != characterController.foodRequest.tag){
					return false;
				}
			}
		}
		else if(characterController.foodRequest.tag == "Buns"){


			Debug.Log ("====CHECK FOOD BIG BUNS");
			// For Buns, the tray's tags gain Bakery1 and Bakery2 and lose one Buns before the
			// comparison. A tray with Dia, Buns and Meat becomes Dia, Meat, Bakery1 and Bakery2,
			// and the request must hold exactly those children.
			List<string> arr = new List<string>();
			foreach (Transform child in currentSelectObject.transform) {
				arr.Add(child.gameObject.tag);
			}
			// The tray's buns piece is not made of Bakery1 and Bakery2 children, so both are added
			// here to match the request.
			arr.Add("Bakery1");
			arr.Add("Bakery2");
			arr.Remove("Buns");
			foreach (Transform child in characterController.foodRequest.transform) {
				Debug.Log("child123----:"+child.gameObject.tag);
				if(!arr.Contains(child.gameObject.tag)){
					return false;
				}
				arr.Remove(child.gameObject.tag);
				Debug.Log ("child:" + child.gameObject.tag);
			}
			// Tags left over mean the tray holds something the request lacks.
			if(arr.Count > 0){
				return false;
			}
		}
		else if(characterController.foodRequest.tag == "BatLon"){
			// For BatLon, one BatLon tag is dropped from the tray's tags, then the remaining tags
			// must equal the request's children exactly, duplicates included.
			List<string> arr = new List<string>();
			foreach (Transform child in currentSelectObject.transform) {
				arr.Add(child.gameObject.tag);
			}
			arr.Remove("BatLon");
			foreach (Transform child in characterController.foodRequest.transform) {
				if(!arr.Contains(child.gameObject.tag)){
					return false;
				}
				arr.Remove(child.gameObject.tag);
			}
			if(arr.Count > 0){
				return false;
			}
		} else {
			// Any other request needs the tray's tags and the request's children to be equal as
			// multisets: each request child removes one matching tray tag, and nothing may be
			// left.
			List<string> arr = new List<string>();
			foreach (Transform child in currentSelectObject.transform) {
				arr.Add(child.gameObject.tag);
			}
			foreach (Transform child in characterController.foodRequest.transform) {
				if(!arr.Contains(child.gameObject.tag)){
					return false;
				}
				arr.Remove(child.gameObject.tag);
			}
			if(arr.Count > 0){
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Clears the failed flag, returns the tray to its rest position and destroys every piece.
	/// Destroy is deferred to the end of the frame, so childCount and getChildByTag still see the
	/// pieces until then.
	/// </summary>
	private void removeAllFoodInObjectContain(){
        currentFoodFail = false;
		objectContain.transform.localPosition = new Vector3(0, -301f, 0);
		foreach (Transform child in objectContain.transform) {
            Debug.Log("DIA DAUUUU:" + child.gameObject.name);
			Destroy (child.gameObject);
		}

	}


	
    /// <summary>
    /// Disabling the component removes the recognizers so drags stop; OnEnable adds a new one.
    /// </summary>
    void OnDisable()
	{
		UnsubscribeEvent ();
	}
	
    void OnDestroy()
	{
		UnsubscribeEvent();
	}
	
    void UnsubscribeEvent()
	{
		// Removes every recognizer registered with TouchKit, not only the one added here.
		TouchKit.removeAllGestureRecognizers();
	}
	
    /// <summary>
    /// Selects the Dia hit area itself, not a copy, when a tap lands on it; the first hit area
    /// under the tap ends the search.
    /// </summary>
    void On_SimpleTap( Gesture gesture )
	{
		foreach (GameObject gameObj in invisibleObjectSelect) {
			if(gesture.IsInRect(NGUIObjectToRect(gameObj), false))
			{
				switch(gameObj.tag)
				{
					case "Dia":
						currentSelectObject = gameObj;
						break;
				}
				break;
			}
		}
	}
	
    void On_Swipe(Gesture gesture)
	{
		if (currentSelectObject != null) {
			currentSelectObject.transform.position = (Vector3)gesture.deltaPosition;
		}
	}
	
	/// <summary>
	/// Handles the end of a swipe
	/// </summary>
	/// <param name="gesture">The current gesture.</param>
    void On_SwipeEnd(Gesture gesture)
	{
		if (currentSelectObject != null) {
			
		}
	}

	/// <summary>
	/// Positions and rects are both in screen pixels; see NGUIObjectToRect.
	/// </summary>
	public bool IsInRect(Rect rect, Vector3 position)
	{
		return rect.Contains(position);
	}
	/// <summary>
	/// Converts a widget's world bounds to a screen rect through the camera that renders its layer.
	/// The min and max corners are projected separately, so the rect is taken to run from the
	/// projected min to the projected max.
	/// </summary>
	private Rect NGUIObjectToRect(GameObject go)
	{
		Camera cam = NGUITools.FindCameraForLayer(go.layer);
		Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);
		Vector3 min = cam.WorldToScreenPoint(bounds.min);
		Vector3 max = cam.WorldToScreenPoint(bounds.max);
		return new Rect(min.x, min.y, (max.x - min.x), (max.y - min.y));
	}

	/// <summary>
	/// In a tutorial the restock is free: it ends the tutorial, destroys the Help object, saves the
	/// first-day restock flag and runs startGame after 1 second. Otherwise it charges
	/// GamePublic.cost_for_filling_all_ingredients gems and refills every active food.
	/// </summary>
	public void restockAllIngredients(){

	    // The tutorial path refills nothing here.
	    if (isHelp)
	    {
	        isHelp = false;
	        GameObject go = GameObject.FindGameObjectWithTag("Help");
	        Destroy(go);
	        StartCoroutine(delayShowPopup(1, 4));
	        GamePublic.saveSomething(Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY);
	    }
	    else
	    {
			// With too few gems, a shortage popup opens unless one tagged PopupOverGem is already
			// open; no gems are taken.
			if (GamePublic.getGems () < GamePublic.cost_for_filling_all_ingredients) {
				// is has popup over gem
				if (!GameObject.FindGameObjectWithTag ("PopupOverGem")) {
					GameObject popupOverGem = Instantiate(Resources.Load("Prefab/PopupOverGems", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
					GameObject panel = GameObject.Find("UI Root/Camera/Panel");
					popupOverGem.transform.parent = panel.transform;
					popupOverGem.SetActive(true);
					popupOverGem.transform.localScale = Vector3.one;
					popupOverGem.transform.localPosition = Vector3.zero;
				}
			} else {
				// Gems are taken before the refill, and the restock button is greyed after it.
				GamePublic.addGems (-GamePublic.cost_for_filling_all_ingredients);
				List<string> activeFoods = GamePublic.activeFoodInlevel();
				foreach (string str in activeFoods) {
					GameObject foodObject = GameObject.Find ("UI Root/Camera/Panel/Food/" + str);
					if (foodObject) {
						FoodItemManager foodmanager = foodObject.GetComponent<FoodItemManager> ();

						foodmanager.activeAllItem ();

						activeButtonRestock (false);
						Debug.Log ("Fill " + str);
					}
				}
			}
	    }
	}

	/// <summary>
	/// Freezes every seated customer that is waiting or angry for GamePublic.freeze_time. Free in a
	/// tutorial; otherwise it costs GamePublic.cost_for_freeze_all_users gems.
	/// </summary>
	public void freezeClientPatient(){
		if (isHelp) {
			foreach (GameObject gObject in personArray){
				if(gObject){
					MyCharacterController character = gObject.GetComponent<MyCharacterController> ();
					if (character.currentState == MyCharacterController.CharacterState.CharacterWaiting ||
						character.currentState == MyCharacterController.CharacterState.CharacterWaiting1 ||
						character.currentState == MyCharacterController.CharacterState.CharacterAngry1 ||
						character.currentState == MyCharacterController.CharacterState.CharacterAngry2) {
						StartCoroutine (character.freezeCharacter (GamePublic.freeze_time));
					}
				}
			}
			return;
		}
		
		// The shortage popup is the same as restock's and is not stacked.
		if (GamePublic.getGems () < GamePublic.cost_for_freeze_all_users) {
			if (!GameObject.FindGameObjectWithTag ("PopupOverGem")) {
				GameObject popupOverGem = Instantiate(Resources.Load("Prefab/PopupOverGems", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
				GameObject panel = GameObject.Find("UI Root/Camera/Panel");
				popupOverGem.transform.parent = panel.transform;
				popupOverGem.SetActive(true);
				popupOverGem.transform.localScale = Vector3.one;
				popupOverGem.transform.localPosition = Vector3.zero;

			}
		} else {
			// Gems are taken even when no seated customer is in a state that can be frozen.
			GamePublic.addGems (-GamePublic.cost_for_freeze_all_users);
			foreach (GameObject personFreezze in personArray) {
				
				if (personFreezze) {
					MyCharacterController character = personFreezze.GetComponent<MyCharacterController> ();
					if (character.currentState == MyCharacterController.CharacterState.CharacterWaiting ||
						character.currentState == MyCharacterController.CharacterState.CharacterWaiting1 ||
						character.currentState == MyCharacterController.CharacterState.CharacterAngry1 ||
						character.currentState == MyCharacterController.CharacterState.CharacterAngry2) {
						StartCoroutine (character.freezeCharacter (GamePublic.freeze_time));
					}
				}
			}

		}
		
	}
	/// <summary>
	/// Serves every seated customer with a food request by animating the dish to them. Free in a
	/// tutorial; otherwise the cost is charged only when at least one customer was served.
	/// </summary>
	public void fastSandwichMaker(){
		if (isHelp) {
			int contCharaterRequest = 0;
			foreach (GameObject gameObj in personArray) {
				if(gameObj){
					MyCharacterController character = gameObj.GetComponent<MyCharacterController>();
					if(character.foodRequest){
						++contCharaterRequest;
						Debug.Log("foot request: "+character.foodRequest.tag);
						StartCoroutine(foodHandleInFastMaker(character));
					}
				}
			}
			Debug.Log("character.foodResquest"+ contCharaterRequest);
			return;
		}
		// The gem check uses the full cost before anyone is counted.
		if (GamePublic.getGems () < GamePublic.cost_for_filling_fast_sandwich_maker) {
			if (!GameObject.FindGameObjectWithTag ("PopupOverGem")) {
				GameObject popupOverGem = Instantiate(Resources.Load("Prefab/PopupOverGems", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
				GameObject panel = GameObject.Find("UI Root/Camera/Panel");
				popupOverGem.transform.parent = panel.transform;
				popupOverGem.SetActive(true);
				popupOverGem.transform.localScale = Vector3.one;
				popupOverGem.transform.localPosition = Vector3.zero;
				
			}
		} else {
			int contCharaterRequest = 0;
			foreach (GameObject gameObj in personArray) {
				if(gameObj){
					MyCharacterController character = gameObj.GetComponent<MyCharacterController>();
					if(character.foodRequest){
						contCharaterRequest++;
						Debug.Log("foot request: "+character.foodRequest.tag);
						StartCoroutine(foodHandleInFastMaker(character));
					}
				}
			}
			Debug.Log("character.foodResquest"+ contCharaterRequest);
			// With no food requests nothing is charged.
			if(contCharaterRequest != 0){
				GamePublic.addGems(-GamePublic.cost_for_filling_fast_sandwich_maker);
			}
		}
	}

	//============Confirms popups=====
	public void openBuyConfirmsPopup(){
		// Opens the purchase confirmation for the button that was pressed. In a tutorial only the
		// expected button at the expected step opens it: freeze at helpb 2, fast maker at 3,
		// restock at 8, 11 or 19, with cancel disabled and an arrow shown. Outside a tutorial the
		// game pauses and any of the three buttons opens it.
		if (isHelp) {
			Debug.Log("HELP RESTOCKKKKK:"+helpb);
			if(helpb == 2 && UIButton.current.name == "BtnFreeeze"){
                stepsHelpArrayDayFour[0].SetActive(false);
				GameObject popup = GamePublic.showConfirmtionPopup();
				UIButton btButton = popup.transform.FindChild("btnBuy").GetComponent<UIButton>();
				UIButton btnCancel = popup.transform.FindChild("btnCancel").GetComponent<UIButton>();
				btnCancel.enabled = false;
				ConfirmPopupControler script = popup.GetComponent<ConfirmPopupControler>();
				popup.transform.FindChild("ArrowUp").gameObject.SetActive(true);
				script.title.text = "FREEZE CLIENTS PATIENCE FOR 5 SECS";
				// The price shown is text only; the charge uses the GamePublic cost values.
				script.price.text = "1";
				// EventDelegate.Set replaces the buy button's handlers and Add appends closePopup,
				// so the purchase runs before the popup closes.
				EventDelegate.Set(btButton.onClick, freezeClientPatient);
				EventDelegate.Add(btButton.onClick, script.closePopup);
				

			}
			else if(helpb == 3 && UIButton.current.name == "FastMaker"){
                stepsHelpArrayDayFour[1].SetActive(false);
				GameObject popup = GamePublic.showConfirmtionPopup();
				UIButton btButton = popup.transform.FindChild("btnBuy").GetComponent<UIButton>();
				UIButton btnCancel = popup.transform.FindChild("btnCancel").GetComponent<UIButton>();
				btnCancel.enabled = false;
				ConfirmPopupControler script = popup.GetComponent<ConfirmPopupControler>();
				popup.transform.FindChild("ArrowUp").gameObject.SetActive(true);
				script.title.text = "SERVE ALL YOUR CUSTOMERS WHO ORDERED FOOD";
				script.price.text = "3";
				EventDelegate.Set(btButton.onClick, fastSandwichMaker);
				EventDelegate.Add(btButton.onClick, script.closePopup);

			}
			else if(helpb == 11 || helpb == 8 || helpb == 19){

				if(UIButton.current.name == "BtnRestock"){
                    stepsHelpArrayDayFour[2].SetActive(false);
					GameObject popup = GamePublic.showConfirmtionPopup();
					UIButton btButton = popup.transform.FindChild("btnBuy").GetComponent<UIButton>();
					UIButton btnCancel = popup.transform.FindChild("btnCancel").GetComponent<UIButton>();
					btnCancel.enabled = false;
					ConfirmPopupControler script = popup.GetComponent<ConfirmPopupControler>();
					popup.transform.FindChild("ArrowUp").gameObject.SetActive(true);
					script.title.text = "RESTOCK ALL YOUR FOOD INGREDIENTS INSTANTLY!!";
					script.price.text = "2";

					EventDelegate.Set(btButton.onClick, restockAllIngredients);
					EventDelegate.Add(btButton.onClick, script.closePopup);
				}
			}
		} else {
			// Pauses before the popup so customers stop while the player decides.
			GamePause ();
			GameObject popup = GamePublic.showConfirmtionPopup();
			UIButton btButton = popup.transform.FindChild("btnBuy").GetComponent<UIButton>();
			ConfirmPopupControler script = popup.GetComponent<ConfirmPopupControler>();
			// Chooses the offer by the pressed button's name, which must be one of the three cases
			// or the popup opens with no buy handler.
			switch(UIButton.current.name){
			case "BtnFreeeze":
				script.title.text = "FREEZE CLIENTS PATIENCE FOR 5 SECS";
				script.price.text = "1";

				EventDelegate.Set(btButton.onClick, freezeClientPatient);
				EventDelegate.Add(btButton.onClick, script.closePopup);
				break;
			case "BtnRestock":
				script.title.text = "RESTOCK ALL YOUR FOOD INGREDIENTS INSTANTLY!!";
				script.price.text = "2";

				EventDelegate.Set(btButton.onClick, restockAllIngredients);
				EventDelegate.Add(btButton.onClick, script.closePopup);
				break;
			case "FastMaker":
				script.title.text = "SERVE ALL CUSTOMERS INSTANTLY";
				script.price.text = "3";

				EventDelegate.Set(btButton.onClick, fastSandwichMaker);
				EventDelegate.Add(btButton.onClick, script.closePopup);
				break;
			}
		}
	}

	//============auto load ingredient====
	#region Auto load ingredient food
	protected void moveObjectToContainer(GameObject obj)
	{
		TweenPosition oscillator = TweenPosition.Begin(obj, 0.3f, obj.transform.position);
		oscillator.to = this.objectContain.transform.position;
	}

	protected void addObjectToContainer(GameObject obj)
	{
		obj.transform.parent = objectContain.transform;
	}

	protected void moveObject(GameObject start, GameObject destination)
	{
		Vector3 startPos = start.transform.localPosition;
		Vector3 destinationPos = destination.transform.localPosition;

		Debug.Log ("start: "+startPos);
		Debug.Log ("des: "+destinationPos);

		TweenPosition oscillator = TweenPosition.Begin(start, GamePublic.auto_move_animation_time, startPos);
		oscillator.to = destinationPos;


	}

	protected void moveFinished()
	{
	}
	/// <summary>
	/// The loaded object is a sibling of the tray at the tray's position, not a child of it, so
	/// tray checks and tray clearing do not see it.
	/// </summary>
	protected GameObject loadObjectToContainer(string objName)
	{
		GameObject loadedObject = Instantiate (Resources.Load ("Prefab/" + objName, typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
		loadedObject.transform.parent = objectContain.transform.parent;
		loadedObject.transform.localPosition = objectContain.transform.localPosition;
		loadedObject.transform.localScale = Vector3.one;
		loadedObject.SetActive(true);
		return loadedObject;
	}

	/// <summary>
	/// Moves one finished food to a customer and serves it. Requests named with Bakery get a Dia
	/// underneath.
	/// </summary>
	protected IEnumerator foodHandleInFastMaker(MyCharacterController personController){
		// Non-bakery orders keep this empty object. It is parented to the food and destroyed with
		// it; a bakery order destroys it and takes a plate instead.
		GameObject dish = new GameObject();

		//tao dia cho Buns
		if(personController.foodRequest.name.Contains("Bakery")){
			// The empty object is destroyed and replaced by a loaded Dia at depth 31.
			Destroy(dish);
			dish = loadObjectToContainer("Dia");
            dish.GetComponent<UIWidget>().depth = 31;
		}

		// Loads the prefab named after the request object, so each request name must exist under
		// Prefab.
		GameObject food = loadObjectToContainer(personController.foodRequest.name);

		// add children
		dish.transform.parent = food.transform;

		// Tweens the food's local position to the customer's local position over
		// GamePublic.auto_move_animation_time.
		moveObject(food, personController.gameObject);

		// Waits the tween time plus 0.1 seconds, then serves.
		yield return new WaitForSeconds(GamePublic.auto_move_animation_time + 0.1f);

		// Serves directly, without any tray check.
		personController.updateEat();

		NGUITools.Destroy(dish);
		NGUITools.Destroy(food);
		// A pending drink is cleared 4 seconds after the food.
		if(personController.drinkRequest){
			yield return new WaitForSeconds(4f);
			personController.removeDrinkRequest();
		}
	}
	#endregion

	/// <summary>
	/// Pauses and shows the new-food panel. The panel's first five children are addressed by
	/// position, so the prefab must keep that order.
	/// </summary>
	protected void loadUnlockNewFoodPanel(int unlock_city)
	{
		GamePause();
		// ui food

		Debug.Log ("unlockFood city2");
		GameObject obj = Instantiate(unlockNewFoodPrefab, Vector3.one, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find("Panel");
		obj.transform.parent = panel.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;

		GameObject imgObjest1 = obj.transform.GetChild (0).gameObject;
		UITexture imageTexture1 = imgObjest1.gameObject.GetComponent<UITexture> ();

		GameObject imgObjest2 = obj.transform.GetChild (1).gameObject;
		UITexture imageTexture2 = imgObjest2.gameObject.GetComponent<UITexture> ();

		GameObject imgObjest3 = obj.transform.GetChild (2).gameObject;
		UITexture imageTexture3 = imgObjest3.gameObject.GetComponent<UITexture> ();


		GameObject imgObjest4 = obj.transform.GetChild (3).gameObject;
		UITexture imageTexture4 = imgObjest4.gameObject.GetComponent<UITexture> ();

		GameObject imgObjest5 = obj.transform.GetChild (4).gameObject;
		UITexture imageTexture5 = imgObjest5.gameObject.GetComponent<UITexture> ();
		// Cities 2 and 3 swap the third and fifth images; city 4 swaps the third, centres the
		// second and third, and hides the fourth and fifth.
		if (unlock_city == 2) {
			
			imageTexture3.mainTexture= Resources.Load ("StockMenu/dia-meat1") as Texture;
			imageTexture5.mainTexture = Resources.Load ("StockMenu/milk") as Texture;

		} else if (unlock_city == 3) {
			
			imageTexture3.mainTexture= Resources.Load ("StockMenu/Tomato-Image") as Texture;
			imageTexture5.mainTexture = Resources.Load ("StockMenu/juice") as Texture;

		} else if (unlock_city == 4) {
			
			imageTexture3.mainTexture= Resources.Load ("StockMenu/Pickle-Image") as Texture;
			imgObjest2.transform.localPosition = Vector3.zero;
			imgObjest3.transform.localPosition = Vector3.zero;
			imgObjest5.SetActive (false);
			imgObjest4.SetActive (false);
				
		}

		// Got It calls restartGame with the city number as its argument, which becomes
		// charNoGobal.
		UIButton btButton = obj.transform.FindChild ("BtnGotIt").GetComponent<UIButton> ();
		// The delegate binds restartGame by name and fills its first parameter, so renaming
		// restartGame or changing its parameters breaks this binding without a compile error.
		EventDelegate charNoEvent = new EventDelegate (this, "restartGame");
		charNoEvent.parameters [0].value = unlock_city;
		EventDelegate.Add (btButton.onClick, charNoEvent);

	}

	/// <summary>
	/// Pauses, plays the gem sound, saves the character number, and shows the unlock panel with the
	/// character's joyful face. Both its Got It and ok buttons call restartGame with the character
	/// number.
	/// </summary>
	protected void loadUnlockNewCharacterPanel(int charNo)
	{
		GamePause ();
		NGUITools.PlaySound (collectGems);
		// Saved under the plain key gameplay_character_range, not under GamePublic.sceneObjectFile
		// like the other values here.
		ES2.Save<int> (charNo, "gameplay_character_range");
		// ui new character

		GameObject obj = Instantiate (unlockNewCharPrefab, Vector3.one, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find ("Panel");
		// The face path is built from the number, so each unlockable character needs a joyful
		// texture at that path.
		Texture faceTexture = Resources.Load("character/character" +charNo +"/trangthai/joyful") as Texture;
		obj.transform.FindChild ("ClientFace").GetComponent<UITexture> ().mainTexture = faceTexture;

		obj.transform.parent = panel.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;

		UIButton btButton = obj.transform.FindChild("BtnGotIt").GetComponent<UIButton>();
		EventDelegate charNoEvent = new EventDelegate(this, "restartGame");
		charNoEvent.parameters[0].value = charNo;
		EventDelegate.Add(btButton.onClick, charNoEvent);

		// The second button gets its own delegate with the same argument.
		UIButton btButton1 = obj.transform.FindChild("ok").GetComponent<UIButton>();
		EventDelegate charNoEvent1 = new EventDelegate(this, "restartGame");
		charNoEvent1.parameters[0].value = charNo;
		EventDelegate.Add(btButton1.onClick, charNoEvent1);
	}
	/// <summary>
	/// Enables or disables the restock button together with its background animation, and sets the
	/// background to white or grey.
	/// </summary>
	public void activeButtonRestock(bool isActive = true){
		if (isActive) {
			btnRestock.GetComponent<UIButton> ().enabled = true;
			btnRestock.transform.FindChild ("Background").GetComponent<UI2DSpriteAnimation> ().enabled = true;
			btnRestock.transform.FindChild ("Background").GetComponent<UI2DSprite> ().color = Color.white;
		} else {
			btnRestock.GetComponent<UIButton> ().enabled = false;
			btnRestock.transform.FindChild ("Background").GetComponent<UI2DSpriteAnimation> ().enabled = false;
			btnRestock.transform.FindChild ("Background").GetComponent<UI2DSprite> ().color = Color.gray;
		}
	}
	/// <summary>
	/// Animates a coin gain; the saved total changes at once.
	/// </summary>
	public void addCoinsInGame(long coins)
	{
		StartCoroutine(delay(coins));
	}

	/// <summary>
	/// Saves the new total first, then counts the display up by one coin every 0.05 seconds. For
	/// example, 40 coins take 2 seconds, plus 0.5 seconds more before PICK_UP_MONEY is cleared and
	/// Update can end the day.
	/// </summary>
	IEnumerator delay(long coins)
	{
		Debug.Log("number coins earn on this foodddddddddddddddd:"+ coins);
		// The starting point is GamePublic.getCoins at the moment the coroutine starts.
		long totalCoin = GamePublic.getCoins();
		ES2.Save<long> (totalCoin + coins, GamePublic.sceneObjectFile + "?tag=totalMoney");
		// Zero or negative amounts skip the loop and only wait before clearing the flag.
		for (long i = 1; i <= coins; i++) {
			totalCoin += 1;
			buy.updateCoins1 (totalCoin);
			yield return new WaitForSeconds (0.05f);
		}
		yield return new WaitForSeconds (0.5f);
		GamePublic.PICK_UP_MONEY = false;
	}
	/// <summary>
	/// Sets PICK_UP_MONEY_AFTER_2_SECOND once the given number of seconds has passed.
	/// </summary>
	IEnumerator delayPickUp2Second(long second)
	{
		yield return new WaitForSeconds (second);
        GamePublic.PICK_UP_MONEY_AFTER_2_SECOND = true;
	}
	/// <summary>
	/// Delayed actions by type: 1 opens the goal popup, unlocking character 7 first on day index 2;
	/// 2 seats a customer and arms the timer; 3 advances the day-two tutorial; 4 runs startGame; 5
	/// seats the first customer with charNoGobal and arms the timer; 6 seats a customer at
	/// indexCharDayFour. Any other type does nothing.
	/// </summary>
	IEnumerator delayShowPopup(long second, int type)
	{
		yield return new WaitForSeconds (second);
		switch (type) {
		case 1:
            if (GamePublic.current_level == 2)
            {
                GamePublic.unLockNewCharacter7 = true;
                loadUnlockNewCharacterPanel(charNo: 7);
            }
            showGoalPopup(oneStar, GamePublic.current_level, true);
			break;
		// The timer is armed as soon as the first customer is seated, so the countdown starts with
		// that seating.
		case 2: 
            addPersonRandom2();
            isReadyToCountTime = true;
			break;
		case 3:
            nextHelpDayTwo();
            break;
        case 4:
                startGame();
            break;
        // addPersonRandom seats the first customer of a session on seat 0, 1 or 2 with the stored
        // character number.
        case 5:
                addPersonRandom(charNoGobal);
                isReadyToCountTime = true;
            break;
        case 6:
                addPersonAtIndex(indexCharDayFour, true);
            break;
		}
	}

    /// <summary>
    /// Waits the given seconds, then tries to seat one customer through the eligible-seat rule.
    /// </summary>
    IEnumerator delayAddPersonRandom2(long second, int type)
    {
        yield return new WaitForSeconds(second);
        addPersonRandom2();
    }
}
