/*
 * Runs a timed dish-washing mini game on an NGUI screen, driven by one TouchKit pan recognizer.
 * Start picks the background and quest target from GamePublic.current_city and leaves the game
 * paused until nextHelp has stepped through both help panels. Dragging from the dish pile drops a
 * random dirty dish into the wash container, dragging there again spawns a wash tool whose drag
 * distance turns it into a clean dish, and dropping the clean dish on the shelf stacks it and
 * counts one quest. Update counts down only while GamePublic.currentState is GameRunning, and when
 * time runs out gameOver pays coins and stores best profit, stars and the next-day unlock through
 * ES2.
 */
using UnityEngine;
using System;

public class WashingController : MonoBehaviour
{
    /// <summary>
    /// Shown when a dish sits in the wash container; swapped with voinuoc_normal when a dish is
    /// placed and again when it is shelved.
    /// </summary>
    public GameObject voinuoc_wash;
    public GameObject voinuoc_normal;
    /// <summary>
    /// Screen area the player drags from to take a new dirty dish; only used while the wash
    /// container is empty.
    /// </summary>
    public GameObject batdiaban;
    /// <summary>
    /// Object following the finger during a pan: the wash tool, a new dirty dish, or the washed
    /// dish itself. It is destroyed on release, except when a washed dish is dropped outside the
    /// shelf area.
    /// </summary>
    public GameObject currentSelectObject;
    public GameObject panelSelect;
    public GameObject panelWash;
    public GameObject containerWash;
    /// <summary>
    /// Dish currently in the wash container, or null (including Unity's destroyed-object null) when
    /// the container is free for a new dish.
    /// </summary>
    private GameObject washObject;
    public GameObject containerComplete;
    public GameObject DiaContainer;
    public GameObject BattoContainer;
    public GameObject BatnhoContainer;
    public UILabel timeLabel;
    public UILabel counterLabel;
    /// <summary>
    /// Seconds left; reset to 60 in Start and reduced in Update only while the game runs.
    /// </summary>
    public float timeLeft;
    /// <summary>
    /// True once the dish in the wash container has been cleaned and is waiting to be shelved;
    /// blocks spawning a wash tool.
    /// </summary>
    private bool completeWashObject;
    /// <summary>
    /// Clean dishes needed to win: 5 * city + 10, so city 3 needs 25.
    /// </summary>
    public int totalQuest;
    public int currentQuest;
    public int currentHelpIndex;
    public GameObject help1;
    public GameObject help2;
    public UILabel questLabel;
    /// <summary>
    /// Accumulated drag distance of the wash tool over the current dish. It is kept between drags
    /// and only reset to 0 when a dish turns clean.
    /// </summary>
    public float washDistance;
    public AudioClip soundTap;
    public AudioClip dishWash;
    public UITexture backgroundTexture;
    private string namebackground;
    /// <summary>
    /// Static so the Continue button delegate and nextLevel reach the same congratulation panel.
    /// </summary>
    public static GameObject stagePanel;
    public GameOverController gController;
    public bool isShowGameOve;
    /// <summary>
    /// Read by the pan handler to ignore new selections; set by Update from the game state.
    /// </summary>
    public static bool isPauseGame;

    void Start()
    {
	    // Cities 1 and 2 share background 1, 3 and 4 share 2, 5 uses 3, 6 and 7 use 4; any other
	    // city falls back to 1.
	    switch (GamePublic.current_city)
	    {
	    case 1:
		    {
			    this.namebackground = "bg/background/1";
			    break;
		    }
	    case 2:
		    {
			    this.namebackground = "bg/background/1";
			    break;
		    }
	    case 3:
		    {
			    this.namebackground = "bg/background/2";
			    break;
		    }
	    case 4:
		    {
			    this.namebackground = "bg/background/2";
			    break;
		    }
	    case 5:
		    {
			    this.namebackground = "bg/background/3";
			    break;
		    }
	    case 6:
		    {
			    this.namebackground = "bg/background/4";
			    break;
		    }
	    case 7:
		    {
			    this.namebackground = "bg/background/4";
			    break;
		    }
	    default:
		    {
			    this.namebackground = "bg/background/1";
			    break;
		    }
	    }
	    if (this.backgroundTexture)
	    {
		    this.backgroundTexture.mainTexture = (Resources.Load(this.namebackground, typeof(Texture)) as Texture);
	    }
	    // Stays paused, so the timer does not run, until nextHelp has dismissed both help panels.
	    GamePublic.currentState = GamePublic.GameState.GamePause;
	    this.timeLeft = 60f;
	    this.currentQuest = 0;
	    this.counterLabel.text = this.currentQuest + string.Empty;
	    this.currentHelpIndex = 0;
	    this.help1.SetActive(true);
	    // The shown target uses the same formula as totalQuest below, e.g. city 1 reads "Clean
	    // 15".
	    string questText = string.Format("Mini game {0} \n Clean {1} in 1 minute", GamePublic.current_city, (GamePublic.current_city) * (5) + (10));
	    this.totalQuest = (GamePublic.current_city) * 5 + 10;
	    this.questLabel.text = questText;
    }
    public void showTitleAnimation()
    {
	    // Title banner is parented under the main UI panel and placed 540 units below its centre.
	    GameObject titlePanel = UnityEngine.Object.Instantiate(Resources.Load("Prefab/TitlePanel"), Vector3.zero, Quaternion.identity) as GameObject;
	    GameObject parentPanel = GameObject.Find("UI Root/Camera/Panel");
	    titlePanel.transform.parent = parentPanel.transform;
	    titlePanel.SetActive(true);
	    titlePanel.transform.localScale = Vector3.one;
	    titlePanel.transform.localPosition = new Vector3(0f, -540f, 0f);
    }
    public void congratualationPopup()
    {
	    GamePublic.soundClick();
	    // Panel depth 8 keeps the popup above the rest of the UI panel.
	    WashingController.stagePanel = (UnityEngine.Object.Instantiate(Resources.Load("Prefab/congragurationDay6"), Vector3.one, Quaternion.identity) as GameObject);
	    GameObject parentPanel = GameObject.Find("UI Root/Camera/Panel");
	    WashingController.stagePanel.GetComponent<UIPanel>().depth = 8;
	    // Continue hides the popup, stores both flags so this popup is not offered again, and
	    // returns to the world scene.
	    WashingController.stagePanel.transform.FindChild("Continue").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate ()
	    {
		    WashingController.stagePanel.SetActive(false);
		    GamePublic.saveSomething(Constants.IS_SHOW_CONGRA_DAY6);
		    GamePublic.saveSomething(Constants.IS_SHOW_FOODCOURT_AFTER_DAY6);
		    Application.LoadLevel("WorldScene");
	    }));
	    WashingController.stagePanel.transform.parent = parentPanel.transform;
	    WashingController.stagePanel.transform.localPosition = new Vector3(0f, 0f, 0f);
	    WashingController.stagePanel.transform.localScale = new Vector3(0.95f, 0.95f, 1f);
	    WashingController.stagePanel.SetActive(true);
    }
    void Update()
    {
	    // GameOver and any other state return early, leaving isPauseGame at its last value;
	    // GamePause only raises the pause flag.
	    GamePublic.GameState currentState = GamePublic.currentState;
	    if (currentState != GamePublic.GameState.GameRunning)
	    {
		    if (currentState != GamePublic.GameState.GamePause)
		    {
			    return;
		    }
		    WashingController.isPauseGame = true;
	    }
	    else
	    {
		    this.timeLeft -= Time.deltaTime;
		    WashingController.isPauseGame = false;
		    // gameOver switches the state to GameOver, so the next frame returns early and this
		    // block runs once per round.
		    if (this.timeLeft <= 0f)
		    {
			    this.gameOver();
			    // The day-6 congratulation popup appears only the first time time runs out, only
			    // in city 1, and only if its shown flag was never saved.
			    if (!this.isShowGameOve && !GamePublic.isSaveSomething(Constants.IS_SHOW_CONGRA_DAY6) && GamePublic.current_city == 1)
			    {
				    this.congratualationPopup();
			    }
			    this.isShowGameOve = true;
		    }
		    else
		    {
			    this.timeLabel.text = GamePublic.convertTimeToHumanReading(this.timeLeft);
		    }
	    }
    }
    public void showPauseMenu()
    {
	    GameObject pauseMenu = UnityEngine.Object.Instantiate(Resources.Load("Prefab/PauseMenu"), Vector3.zero, Quaternion.identity) as GameObject;
	    GameObject parentPanel = GameObject.Find("UI Root/Camera/Panel");
	    pauseMenu.transform.parent = parentPanel.transform;
	    pauseMenu.SetActive(true);
	    pauseMenu.transform.localScale = Vector3.one;
	    pauseMenu.transform.localPosition = Vector3.zero;
    }
    public void nextHelp()
    {
	    // First call swaps help1 for help2; second call removes both, starts the timer and shows
	    // the title; later calls do nothing.
	    this.currentHelpIndex++;
	    if (this.currentHelpIndex == 1)
	    {
		    this.help1.SetActive(false);
		    this.help2.SetActive(true);
		    return;
	    }
	    if (this.currentHelpIndex != 2)
	    {
		    return;
	    }
	    AudioClip clip = Resources.Load("Sound/click", typeof(AudioClip)) as AudioClip;
	    NGUITools.PlaySound(clip);
	    // Once both helps are destroyed, the pan handler's help1 || help2 check turns false and
	    // normal dragging begins.
	    UnityEngine.Object.Destroy(this.help1);
	    UnityEngine.Object.Destroy(this.help2);
	    GamePublic.currentState = GamePublic.GameState.GameRunning;
	    this.showTitleAnimation();
    }
    public void nextLevel()
    {
	    WashingController.stagePanel.SetActive(false);
    }
    public void gameOver()
    {
	    // Setting GameOver first stops Update from calling this again.
	    GamePublic.currentState = GamePublic.GameState.GameOver;
	    Debug.Log("SO LAN DUA DC:" + this.currentQuest);
	    Debug.Log("TOTAL SO LAN DUA DC:" + this.totalQuest);
	    // Below the target only the failure popup is shown; no coins, profit, stars or unlock are
	    // saved.
	    if (this.currentQuest < this.totalQuest)
	    {
		    GameObject wrongPopup = UnityEngine.Object.Instantiate(Resources.Load("Prefab/GameWrong"), Vector3.one, Quaternion.identity) as GameObject;
		    GameObject wrongParent = GameObject.Find("Panel");
		    wrongPopup.transform.parent = wrongParent.transform;
		    wrongPopup.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		    wrongPopup.transform.localPosition = Vector3.one;
		    wrongPopup.SetActive(true);
		    return;
	    }
	    // Each clean dish earns 10 coins, so 20 dishes add 200.
	    GamePublic.addCoins(this.currentQuest * 10);
	    GameObject gameOverPopup = UnityEngine.Object.Instantiate(Resources.Load("Prefab/GameOverPrefab"), Vector3.one, Quaternion.identity) as GameObject;
	    GameObject gameOverParent = GameObject.Find("Panel");
	    gameOverPopup.transform.parent = gameOverParent.transform;
	    gameOverPopup.transform.localScale = new Vector3(0.85f, 0.85f, 0.7f);
	    gameOverPopup.transform.localPosition = Vector3.one;
	    gameOverPopup.SetActive(true);
	    this.gController = gameOverPopup.transform.GetComponent<GameOverController>();
	    this.gController.moneyEarner.text = this.currentQuest * 10 + string.Empty;
	    int profit = this.currentQuest * 10;
	    // ES2 key is the scene file, the tag, and level + 10 * city, e.g. level 2 of city 3 gives
	    // suffix 32.
	    if (ES2.Exists(string.Concat(new object[]
	    {
		    GamePublic.sceneObjectFile,
		    "?tag=bestProfit",
		    GamePublic.current_level + 10 * GamePublic.current_city
	    })))
	    {
		    int bestProfit = ES2.Load<int>(string.Concat(new object[]
		    {
			    GamePublic.sceneObjectFile,
			    "?tag=bestProfit",
			    GamePublic.current_level + 10 * GamePublic.current_city
		    }));
		    // Only a higher profit overwrites the saved one; otherwise the screen shows the stored
		    // best instead of this round's profit.
		    if (profit > bestProfit)
		    {
			    ES2.Save<int>(profit, string.Concat(new object[]
			    {
				    GamePublic.sceneObjectFile,
				    "?tag=bestProfit",
				    GamePublic.current_level + 10 * GamePublic.current_city
			    }));
		    }
		    else
		    {
			    profit = bestProfit;
		    }
	    }
	    else
	    {
		    ES2.Save<int>(profit, string.Concat(new object[]
		    {
			    GamePublic.sceneObjectFile,
			    "?tag=bestProfit",
			    GamePublic.current_level + 10 * GamePublic.current_city
		    }));
	    }
	    this.gController.totalMoney.text = profit + string.Empty;
	    // Stays 1 below every threshold and for cities outside 1 to 7, so a winning round earns at
	    // least one star.
	    int stars = 1;
	    switch (GamePublic.current_city)
	    {
	    // Each city raises the thresholds by 2: city c needs 18 + 2c for one star, 15 more for
	    // two, 30 more for three, e.g. city 1 is 20, 35 and 50.
	    case 1:
		    {
			    if (this.currentQuest >= 20 && this.currentQuest < 35)
			    {
				    stars = 1;
			    }
			    if (this.currentQuest >= 35 && this.currentQuest < 50)
			    {
				    stars = 2;
			    }
			    if (this.currentQuest >= 50)
			    {
				    stars = 3;
			    }
			    break;
		    }
	    case 2:
		    {
			    if (this.currentQuest >= 22 && this.currentQuest < 37)
			    {
				    stars = 1;
			    }
			    if (this.currentQuest >= 37 && this.currentQuest < 52)
			    {
				    stars = 2;
			    }
			    if (this.currentQuest >= 52)
			    {
				    stars = 3;
			    }
			    break;
		    }
	    case 3:
		    {
			    if (this.currentQuest >= 24 && this.currentQuest < 39)
			    {
				    stars = 1;
			    }
			    if (this.currentQuest >= 39 && this.currentQuest < 54)
			    {
				    stars = 2;
			    }
			    if (this.currentQuest >= 54)
			    {
				    stars = 3;
			    }
			    break;
		    }
	    case 4:
		    {
			    if (this.currentQuest >= 26 && this.currentQuest < 41)
			    {
				    stars = 1;
			    }
			    if (this.currentQuest >= 41 && this.currentQuest < 56)
			    {
				    stars = 2;
			    }
			    if (this.currentQuest >= 56)
			    {
				    stars = 3;
			    }
			    break;
		    }
	    case 5:
		    {
			    if (this.currentQuest >= 28 && this.currentQuest < 43)
			    {
				    stars = 1;
			    }
			    if (this.currentQuest >= 43 && this.currentQuest < 58)
			    {
				    stars = 2;
			    }
			    if (this.currentQuest >= 58)
			    {
				    stars = 3;
			    }
			    break;
		    }
	    case 6:
		    {
			    if (this.currentQuest >= 30 && this.currentQuest < 45)
			    {
				    stars = 1;
			    }
			    if (this.currentQuest >= 45 && this.currentQuest < 60)
			    {
				    stars = 2;
			    }
			    if (this.currentQuest >= 60)
			    {
				    stars = 3;
			    }
			    break;
		    }
	    case 7:
		    {
			    if (this.currentQuest >= 32 && this.currentQuest < 47)
			    {
				    stars = 1;
			    }
			    if (this.currentQuest >= 47 && this.currentQuest < 62)
			    {
				    stars = 2;
			    }
			    if (this.currentQuest >= 62)
			    {
				    stars = 3;
			    }
			    break;
		    }
	    }
	    if (ES2.Exists(string.Concat(new object[]
	    {
		    GamePublic.sceneObjectFile,
		    "?tag=totalStar",
		    GamePublic.current_level + 10 * GamePublic.current_city
	    })))
	    {
		    int savedStars = ES2.Load<int>(string.Concat(new object[]
		    {
			    GamePublic.sceneObjectFile,
			    "?tag=totalStar",
			    GamePublic.current_level + 10 * GamePublic.current_city
		    }));
		    // Stars are only raised, never lowered, by a later weaker round.
		    if (savedStars < stars)
		    {
			    ES2.Save<int>(stars, string.Concat(new object[]
			    {
				    GamePublic.sceneObjectFile,
				    "?tag=totalStar",
				    GamePublic.current_level + 10 * GamePublic.current_city
			    }));
		    }
	    }
	    else
	    {
		    ES2.Save<int>(stars, string.Concat(new object[]
		    {
			    GamePublic.sceneObjectFile,
			    "?tag=totalStar",
			    GamePublic.current_level + 10 * GamePublic.current_city
		    }));
	    }
	    this.gController.updateScreenStar(stars);
	    // Unlock key uses level + 1, so finishing level 2 of city 3 marks suffix 33 as unlocked.
	    if (ES2.Exists(string.Concat(new object[]
	    {
		    GamePublic.sceneObjectFile,
		    "?tag=lastDayUnlock",
		    GamePublic.current_level + 1 + 10 * GamePublic.current_city
	    })))
	    {
		    bool unlocked = ES2.Load<bool>(string.Concat(new object[]
		    {
			    GamePublic.sceneObjectFile,
			    "?tag=lastDayUnlock",
			    GamePublic.current_level + 1 + 10 * GamePublic.current_city
		    }));
		    if (!unlocked)
		    {
			    ES2.Save<bool>(true, string.Concat(new object[]
			    {
				    GamePublic.sceneObjectFile,
				    "?tag=lastDayUnlock",
				    GamePublic.current_level + 1 + 10 * GamePublic.current_city
			    }));
		    }
	    }
	    else
	    {
		    ES2.Save<bool>(true, string.Concat(new object[]
		    {
			    GamePublic.sceneObjectFile,
			    "?tag=lastDayUnlock",
			    GamePublic.current_level + 1 + 10 * GamePublic.current_city
		    }));
	    }
	    Debug.Log("ll:" + (GamePublic.current_level + 10 * GamePublic.current_city));
	    Debug.Log("TOTAL Star:" + stars);
    }
    public void OnEnable()
    {
        // A new recognizer is registered on each enable; OnDisable and OnDestroy remove every
        // recognizer from TouchKit.
        var panGestureRecognizer = new TKPanRecognizer();
        panGestureRecognizer.gestureRecognizedEvent += ( r ) =>
        {

            // Uses Unity's object truth test, so help panels already destroyed by nextHelp count
            // as absent; while a help is shown any selection is hidden.
            if (help1 || help2)
            {
                Debug.Log("fixxxxxxxxxxxxxx");
                if (currentSelectObject)
                {
                    currentSelectObject.SetActive(false);
                }
            } else if (currentSelectObject == null && !WashingController.isPauseGame)
            {
                // Pressing inside the wash container with a dirty dish in it spawns the wash tool.
                if (IsInRect(NGUIObjectToRect(containerWash), UICamera.lastEventPosition) && washObject != null && !completeWashObject)
                {
                    NGUITools.PlaySound(dishWash);
                    currentSelectObject = Instantiate((Resources.Load("Prefab/washtool") as GameObject), Vector3.one, Quaternion.identity) as GameObject;
                    currentSelectObject.transform.parent = panelSelect.transform;
                    currentSelectObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    // Reassigned because Instantiate appends "(Clone)", and the wash check below
                    // matches the exact name.
                    currentSelectObject.name = "washtool";
                    currentSelectObject.SetActive(true);
                }
                else if (completeWashObject)
                {
                    // When the dish is already clean, touching it selects the washed dish itself,
                    // so dragging moves it out of the container.
                    if (IsInRect(NGUIObjectToRect(washObject), UICamera.lastEventPosition))
                    {
                        currentSelectObject = washObject;
                    }

                }
                else if (IsInRect(NGUIObjectToRect(batdiaban), UICamera.lastEventPosition) && washObject == null)
                {
                    string name = string.Empty;

                    // Integer Random.Range excludes the upper bound, so result is 1, 2 or 3 and
                    // one of the three dish kinds is always picked.
                    int result = UnityEngine.Random.Range(1, 4);
                
                    switch (result)
                    {
                        case 1:
                            {
                                name = "diaban";
                                break;
                            }
                        case 2:
                            {
                                name = "batto-ban";
                                break;
                            }
                        case 3:
                            {
                                name = "batnho-ban";
                                break;
                            }
                    }

                    currentSelectObject = Instantiate((Resources.Load("Prefab/" + name) as GameObject), Vector3.one, Quaternion.identity) as GameObject;
                    currentSelectObject.transform.parent = panelSelect.transform;
                    currentSelectObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    currentSelectObject.SetActive(true);
                    // Kept exact because the release handler copies this name and the clean-dish
                    // switch matches on it.
                    currentSelectObject.name = name;
                }
            }

            if (currentSelectObject)
            {
                // Moves the selected object to the world point under the pointer on the UI camera.
                Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.lastEventPosition);
                currentSelectObject.transform.position = ray.origin;
                if (washObject && currentSelectObject.name == "washtool" && !completeWashObject)
                {
                    Debug.Log("deltaTrans:" + r.deltaTranslation);

                    // Adds the absolute x and y movement of this pan step; e.g. a delta of (3, -4)
                    // adds 7.
                    washDistance += Mathf.Abs(r.deltaTranslation.y) + Mathf.Abs(r.deltaTranslation.x);
                    Debug.Log("washDistance:" + washDistance);

                    if (washDistance >= GamePublic.totalWashDistance)
                    {
                        // Destroy takes effect at frame end, so washObject.name is still readable
                        // in the switch just below.
                        Destroy(washObject);
                        Destroy(currentSelectObject);
                        
                        string woName = string.Empty;

                        switch (washObject.name)
                        {
                            case "diaban":
                                {
                                    woName = "Diasach";
                                    break;
                                }
                            case "batto-ban":
                                {
                                    woName = "Batto-sach";
                                    break;
                                }
                            case "batnho-ban":
                                {
                                    woName = "Batnho-sach";
                                    break;
                                }
                        }


                        washObject = Instantiate((Resources.Load("Prefab/" + woName) as GameObject), Vector3.one, Quaternion.identity) as GameObject;
                        washObject.transform.parent = containerWash.transform;
                        washObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.2f);
                        washObject.SetActive(true);
                        // The clean dish sits at the same spot as the dirty one, 75 units up in
                        // the container; depth 55 draws it above the stacked dishes.
                        washObject.transform.localPosition = new Vector3(0, 75f, 0);
                        washObject.GetComponent<UITexture>().depth = 55;
                        washObject.name = woName;

                        washDistance = 0;

                        completeWashObject = true;
                    }

                }


            }
        };

        panGestureRecognizer.gestureCompleteEvent += ( r ) =>
        {

            // Releases with nothing selected, such as ones that started on empty space, are
            // ignored.
            if (currentSelectObject == null)
            {
                return;
            }
            // Releasing a clean dish over the shelf area counts it.
            if (completeWashObject && IsInRect(NGUIObjectToRect(containerComplete), UICamera.lastEventPosition) )
            {

                GameObject container = null;
                string name = string.Empty;

                switch (washObject.name)
                {
                    case "Diasach":
                        {
                            name = "Diasach";
                            container = DiaContainer;
                            break;
                        }
                    case "Batto-sach":
                        {
                            // The first bowl on a stack uses the full prefab and later ones the
                            // crop variant, so only the bottom bowl is drawn whole.
                            if (BattoContainer.transform.childCount > 0)
                            {
                                name = "Batto-crop";
                            }
                            else
                            {
                                name = washObject.name;
                            }
                            container = BattoContainer;
                            break;
                        }
                    case "Batnho-sach":
                        {
                            if (BatnhoContainer.transform.childCount > 0)
                            {
                                name = "Batnho-crop";
                            }
                            else
                            {
                                name = washObject.name;
                            }
                            container = BatnhoContainer;
                            break;
                        }
                }

                NGUITools.PlaySound(soundTap);

                // Parenting happens before positioning, so childCount below already includes this
                // dish.
                GameObject placedDish = Instantiate((Resources.Load("Prefab/" + name) as GameObject), Vector3.one, Quaternion.identity) as GameObject;
                placedDish.transform.parent = container.transform;
                placedDish.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                placedDish.SetActive(true);

                switch (washObject.name)
                {
                    case "Diasach":
                        {
                            // Plates rise 10 units per plate: first at 10, second at 20.
                            placedDish.transform.localPosition = new Vector3(0, 10* container.transform.childCount, 0f);
                            break;
                        }
                    case "Batto-sach":
                        {
                            // Bowls: the first sits at 5 (small bowls at 8), later ones at 15 per
                            // bowl, e.g. the third at 45.
                            if (container.transform.childCount == 1)
                            {
                                placedDish.transform.localPosition = new Vector3(0, 5f, 0);
                            }
                            else
                            {
                                placedDish.transform.localPosition = new Vector3(0, 15 * container.transform.childCount, 0f);
                            }
                            break;
                        }
                    case "Batnho-sach":
                        {
                            if (container.transform.childCount == 1)
                            {
                                placedDish.transform.localPosition = new Vector3(0, 8f, 0);
                            }
                            else
                            {
                                placedDish.transform.localPosition = new Vector3(0, 15 * container.transform.childCount, 0f);
                            }
                            break;
                        }
                }

                completeWashObject = false;

                // Depth grows with the stack so each newer dish draws over the ones beneath.
                placedDish.GetComponent<UITexture>().depth = 30 + container.transform.childCount;

                voinuoc_normal.SetActive(true);
                voinuoc_wash.SetActive(false);

                // currentSelectObject is the washed dish here, so the Destroy at the end removes
                // it and frees the wash container.
                currentQuest++;
                counterLabel.text = currentQuest + string.Empty;
                Debug.Log("complete" + currentQuest);
            }
            else
            {
                if (completeWashObject )
                {
                    Debug.Log("wasssss");
                    // A clean dish dropped elsewhere snaps back into the container; returning
                    // early keeps it from being destroyed.
                    washObject.transform.localPosition = new Vector3(0, 75f, 0);
                    currentSelectObject = null;
                    return;
                }
                else if (IsInRect(NGUIObjectToRect(containerWash), UICamera.lastEventPosition) && washObject == null)
                {
                    washObject = Instantiate(currentSelectObject, Vector3.one, Quaternion.identity) as GameObject;
                    washObject.transform.parent = containerWash.transform;
                    washObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.2f);
                    washObject.SetActive(true);
                    washObject.transform.localPosition = new Vector3(0, 75f, 0);
                    // Restores the exact name lost to the "(Clone)" suffix, since washing looks up
                    // the clean prefab by it.
                    washObject.name = currentSelectObject.name;

                    voinuoc_normal.SetActive(false);
                    voinuoc_wash.SetActive(true);

                    completeWashObject = false;
                }
            }
            // Also removes a released wash tool; washDistance is kept, so a later drag continues
            // the same wash.
            if (currentSelectObject)
            {
                Destroy(currentSelectObject);
            }
        };
        TouchKit.addGestureRecognizer( panGestureRecognizer );
    }
	
    void OnDisable()
    {
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent()
    {
        // Removes every recognizer registered with TouchKit, not only the one added in OnEnable.
        TouchKit.removeAllGestureRecognizers( );
    }

    public bool IsInRect(Rect rect, Vector3 position)
    {
        // Rect.Contains with a Vector3 tests only x and y, so the pointer's z is ignored.
        return rect.Contains(position);
    }

    Rect NGUIObjectToRect(GameObject go)
    {
        // Converts a widget's world bounds to a screen rectangle using the camera that draws its
        // layer, so it can be compared with UICamera.lastEventPosition.
        Camera cam = NGUITools.FindCameraForLayer(go.layer);
        Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);
        Vector3 screenMin = cam.WorldToScreenPoint(bounds.min);
        Vector3 screenMax = cam.WorldToScreenPoint(bounds.max);
        return new Rect(screenMin.x, screenMin.y, screenMax.x - screenMin.x, screenMax.y - screenMin.y);
    }
}
