/*
 * Holds the game's shared state and helpers as static members, so other scripts reach them through
 * the class and never need an instance. Public static fields carry tuning values, prices and UI
 * flags, and current_level and current_city choose which food, drink and goal lists the random
 * pickers use. Player progress such as coins, gems, stars, missions, upgrades, unlocks and
 * counters goes through ES2.Exists, ES2.Load and ES2.Save under keys built from sceneObjectFile, a
 * tag and the selectProfile suffix, so the selected profile decides which values are touched.
 * Popup helpers load prefabs from Resources, put them under a UI panel found by name or path, and
 * then set their local scale and position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PlistCS;

public class GamePublic : MonoBehaviour
{
    public static string iosAppToken = "YOUR_IOS_APP_TOKEN";
    public static string iosAppSecret = "YOUR_IOS_APP_SECRET";
    public static int cityUpgradeItem = 0;
    public static int typeUpgradeItem = 0;
    public static string typeMoney = "q";
    /// <summary>
    /// Not given a value here, so it starts at 0 like any static int until other code assigns it.
    /// </summary>
    public static int numberCustomerGetServed;
    /// <summary>
    /// Appended as the last part of almost every key in this class, so it decides which profile's
    /// values are read and written. C# turns a null string into an empty one when concatenating, so
    /// while it is unset the keys are the same as profile 0's keys in getGemsByProfile and
    /// getCoinsByProfile.
    /// </summary>
    public static string selectProfile;

    /// <summary>
    /// showDontMissOutPopUp moves this from GamePause back to GameRunning. It is the only place in
    /// this class that changes it.
    /// </summary>
    public static GameState currentState = GameState.GameRunning;

    /// <summary>
    /// Not assigned by any method in this class. The coin and gem totals that matter are read fresh
    /// through getCoins and getGems.
    /// </summary>
    public static int coinSr;
    public static int gemSr;

    public static int upgradeItem = 0;
    public static int stageLevel = 0;
    public static  float delayTime = 60;
		/// <summary>
		/// This must stay above the waiting-time fields below. C# runs static field initializers in
		/// textual order, so if it were declared after them they would read 0 and come out 3 lower.
		/// </summary>
		public static  int addtion_time = 3;
    public static int character_waits_for_rewarding = 0;
    public static int more_addtion_time_for_three_first_day = 3;
		/// <summary>
		/// These waiting times are fixed once, when the class is initialised, from the values
		/// declared above them. Changing character_waits_for_rewarding later does not change them;
		/// waiting time is 10 + 3 = 13. Each customer's Start sets the first two again from
		/// addtion_time, with more_addtion_time_for_three_first_day on levels 0 to 2.
		/// </summary>
		public static int character_waiting_time = 10 + addtion_time;
		/// <summary>
		/// Comes to 7 + 3 = 10 when the class is initialised.
		/// </summary>
		public static int character_waiting_timeFood = 7 + addtion_time;
		/// <summary>
		/// Comes to 9 + 3 = 12, and the next field to 14 + 3 = 17, so the first angry stage starts
		/// before the second.
		/// </summary>
		public static int character_angry1_time = 9 + addtion_time;
		public static int character_angry2_time = 14 + addtion_time;
		public static int character_readmenu_time = 2;
		/// <summary>
		/// character_waits_for_rewarding is 0 when this line runs, so the eating time comes to 4.
		/// </summary>
		public static int character_eating_time = 4 + character_waits_for_rewarding;
		public static int character_happyly_time = 3;
	
    public static int TAB_UPGRADE_ACTIVE = 0; //0,1,2,3,4 

    /// <summary>
    /// nextDay raises this by one at a time up to 9. getGoalInlevel reads it, and so do getFood and
    /// getDrink, where a value of 1 changes how often a drink appears.
    /// </summary>
    public static int current_level = 0;
    /// <summary>
    /// Chooses the lists in activeDrinkInLevel, activeFoodInlevel, getBunsInLevel, getSaladInLevel
    /// and getDrinkInLevel. Any value of 4 or more is treated like 4, and values below 1 fall
    /// through to each method's last return.
    /// </summary>
    public static int current_city = 1;
    public static float itemBuy_time = 1.5f;
    public static int time_bonus_food = 3;
    public static long LEVEL_XP = 1L;


    public static int time_buy_slow = 15;
    public static int time_buy_fast = 0;

    public static float time_add_newPerson = 20.0f;

    public static string urlratting = "https://files.example/s/rating/FoodCourtHamburgerFever2.plist";
    public static string urlFBShare = "https://files.example/s/share/app_icon.png";
    /// <summary>
    /// Prefix of every key built in this class. The tag part such as "?tag=totalGem" comes next,
    /// then often an index, then selectProfile.
    /// </summary>
    public static string sceneObjectFile = "sceneObjectsFile.txt";

    public static int indexGameOver_5 = 5;

    public static int add_4gems = 0;
    public static int add_50coins = 5;
    public static float totalWashDistance = 100;

    public static string ApplovinSdkKey = "YOUR_APPLOVIN_SDK_KEY";
    public static string Admob_ID = "YOUR_ADMOB_AD_UNIT_ID";
    public static string UNITYADS = "YOUR_UNITY_ADS_GAME_ID";

    public static int numberMissionDone = 0;
    public static bool CLICK_100_FREE_COIN = false;
    public static bool Clock;
    public static bool isFoodCourtHelp = false;
    public static bool isShopHelp = false;
    public static bool isTrashHelp = false;

    /// <summary>
    /// caculatorStarInDay reads this as the day's earnings, so it has to be filled before stars are
    /// worked out for the day.
    /// </summary>
    public static long money_earn_per_day = 0;
    public static long money_tip_per_day = 0;
    public static long drink_price = 0;

    public static bool remove_drink_process_bar = false;
    public static bool isWorldMap = false;
    public static bool isActuaFoodCourtHelp = false;
    public static bool isLoadNotification = false;
    /// <summary>
    /// localNotifyMessage overwrites this with the plist's TestMode_PN entry. Only the exact text
    /// "YES" switches the notification times to minutes.
    /// </summary>
    public static string TestModePN = "NO";

    public static string unityAds_1Gem = "earn1Gems";
    public static string unityAds_100Coins = "earn100Coins";

    public static bool shareBonus = false;

    public static string removeAdsID = "com.examplestudio.ramen.removeads2";
    public static bool isProVersion = false;

    public static bool isPack3;
    public static ShopItemManager shopItemManager;
    public static upgradeManager update;
    public static int CURRENTLY_LEVEL;
    public static GameObject iconGem;
    public static GameObject iconCoin;
    public static bool unLockNewCharacter7;
    public static bool unLockNewCharacter8;
    public static bool unLockNewCharacter9;
    public static bool unLockNewCharacter10;
    public static bool unLockNewCharacter11;
    public static bool unLockNewCharacter12;
    public static bool unLockNewCharacter13;
    public static bool unLockNewCharacter14;
    public static bool unLockNewCharacter15;
    public static bool unLockNewCharacter16;
    public static bool PICK_UP_MONEY;
    public static bool isFromMenu;
    public static bool PICK_UP_MONEY_AFTER_2_SECOND;
    public static bool command_update_mission;
    public static bool command_update_shop;
    public static bool command_update_xp;

    /// <summary>
    /// getRandomMessage picks one of these three entries with equal chance on each call.
    /// </summary>
    public static string[] localNotify = new string[]{"Your daily reward is waiting for you! Come claim it now!",
		"Are you Hungry to Serve?  Hurry your customers are waiting for you!", 
		"Have you unlocked all the ingredients and customers yet?  And don’t forget to upgrade your skills to become a Master Chef!"};
     
    
    /// <summary>
    /// getFoodDrinkPrice can take one of these base prices as originalPrice and add any stored
    /// increase, for example 7 + a saved 3 = 10.
    /// </summary>
    public static int price_Salad = 12;
    public static int price_Buns = 10;
    public static int price_Drinks = 2;
    public static int price_Soup = 7;
    public static string gameurl = "https://play.google.com/store/apps/details?id=com.examplestudio.food.court.hamburger";

    // Add gem,coin,time 
    public static int TYPE_BONUS_COINS = 0;
    /// <summary>
    /// Both TYPE_BONUS_TIME and TYPE_ADD_TIME are 1, so a comparison against either one matches the
    /// same cases.
    /// </summary>
    public static int TYPE_BONUS_TIME = 1;
    public static int TYPE_ADD_TIME = 1;
   public static string dateTimeSr = "15/02/2015";
    
    /// <summary>
    /// Builds a new list on every call, so a caller can change the list it gets without affecting
    /// other callers. The items are the same as bakeryFomula2 but in a different order.
    /// </summary>
    public static List<string> foodItem()
    {
        List<string> list = new List<string>();
        list.Add("Meat");
        list.Add("Meat1");
        list.Add("Lectuce");
        list.Add("Cheese");
        list.Add("Tomato");
        list.Add("Cucumber");
        list.Add("Buns");
        return list;
    }



/// <summary>
/// Declared inside the class, so code elsewhere names it GamePublic.GameState, as
/// showDontMissOutPopUp does.
/// </summary>
public enum GameState
    {
        GameRunning,
        GamePause,
        GameOver,
    }

    public static int NUMBER_CITY = 4;

    public static int cost_for_freeze_all_users = 1;
    public static int cost_for_filling_all_ingredients = 2;
    public static int cost_for_filling_fast_sandwich_maker = 3;
    public static int freeze_time = 5;
    public static float auto_move_animation_time = 0.3f;

 
   

/// <summary>
/// The first check returns early once the "isRating" key exists and holds true, and neither a
/// missing key nor a false value stops the method. The rating config is a plist string stored under
/// "Ratting". With rateCounter1 = 3 and rateCounter2 = 5, a prompt shows at game-over 3 and 6, and
/// after 6 at every fifth one: 11, 16 and so on. Each prompt also needs CanRate_ to be exactly
/// "YES".
/// </summary>
public static  void showCustomRate(int indexGameover)
    {
        Debug.Log("rating menu naoooooooooooooooooooooooo:");
        if (ES2.Exists(sceneObjectFile + "?tag=isRating"))
        {
            Debug.Log("indexGameover:" + ES2.Load<bool>(sceneObjectFile + "?tag=isRating"));
            if (ES2.Load<bool>(sceneObjectFile + "?tag=isRating"))
            {
                return;
            }
            Debug.Log("rating menu naoooooooooooooooooooooooo: roi");
        }
        else 
        {
            Debug.Log("rating menu naoooooooooooooooooooooooo: chua");
        }

        // Without the stored plist nothing is shown. If rateCounter1, rateCounter2 or CanRate_ is
        // missing from the plist, the dictionary lookup throws KeyNotFoundException.
        if (ES2.Exists(sceneObjectFile + "?tag=Ratting"))
        {
            Debug.Log("number gameover" + indexGameover);
            Dictionary<string, object> plistDict = (Dictionary<string, object>)Plist.readPlistSource(ES2.Load<string>(sceneObjectFile + "?tag=Ratting"));
            Debug.Log("indexGameOver:" + indexGameover + " == " + plistDict["rateCounter1"].ToString());
            int rateCounter1 = int.Parse(plistDict["rateCounter1"].ToString());
            int rateCounter2 = int.Parse(plistDict["rateCounter2"].ToString());
            // Index 0 also passes these two checks, because 0 % n is 0. A counter of 0 makes the
            // modulo throw DivideByZeroException.
            if (indexGameover <= 2 * rateCounter1)
            {
                if ((indexGameover % rateCounter1) == 0)
                {
                    if (plistDict["CanRate_"].ToString() == "YES")
                    {
                        showRate();
                    }
                  
                }
            }
            else
            {
                // Counting starts again from 2 * rateCounter1, so the second interval is measured
                // from the end of the first two prompts.
                if (((indexGameover - 2* rateCounter1) % rateCounter2) == 0)
                {
                    if (plistDict["CanRate_"].ToString() == "YES")
                    {
                        showRate();
                    }
                }
            }
        }
    }


    /// <summary>
    /// Attaches the rating prefab to the first active object named "Panel" that GameObject.Find
    /// returns. If there is none, mainPanel is null and the next line throws.
    /// </summary>
    public static void showRate()
    {
        GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/RatingMenu"), Vector3.one, Quaternion.identity);
        GameObject mainPanel = GameObject.Find("Panel");
        // Assigning transform.parent keeps the world position, so the local scale and position are
        // set only after the object is parented.
        popup.transform.parent = mainPanel.transform;
        popup.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        popup.transform.localPosition = Vector3.one;
        popup.SetActive(true);
    }

    /// <summary>
    /// Returns the popup so the caller can react to it. When isCoin is false, which is the default,
    /// the gem icon shows and the coin icon is hidden.
    /// </summary>
    public static GameObject showConfirmtionPopup(string namePowerup = "", string price = "", bool isCoin = false)
    {
        GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/ConfirmPopup"), Vector3.one, Quaternion.identity);
        ConfirmPopupControler content = popup.GetComponent<ConfirmPopupControler>();
        content.title.text = namePowerup;
        content.price.text = price;
        if (isCoin)
        {
            content.iconCoin.SetActive(true);
            content.iconGem.SetActive(false);
        }
        else {
            content.iconCoin.SetActive(false);
            content.iconGem.SetActive(true);
        }

        GameObject mainPanel = GameObject.Find("Panel");
        popup.transform.parent = mainPanel.transform;
        popup.transform.localScale = new Vector3(1f, 1f, 1f);
        popup.transform.localPosition = Vector3.one;
        popup.SetActive(true);
        return popup;
    }

    /// <summary>
    /// Writes the two totals into the child named "LableCoins", so that child name has to match the
    /// prefab exactly. If FindChild finds nothing, the .gameObject access throws.
    /// </summary>
    public static void showDoneTrainingPopup(long coins, long gems)
    {
        Debug.Log("Chay den day ko?????");
        GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/DoneTrainingPopup"), Vector3.one, Quaternion.identity);
        GameObject lblCoin = popup.transform.FindChild("LableCoins").gameObject;
        UILabel label = lblCoin.GetComponent<UILabel>();
        label.text =  string.Format("You have:{0} coins and {1} gems.", coins, gems);
        GameObject mainPanel = GameObject.Find("Panel");
        popup.transform.parent =  mainPanel.transform;
        popup.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        popup.transform.localPosition = Vector3.one;
        popup.SetActive(true);

    }

    /// <summary>
    /// Asks AppLovin for both an interstitial and a rewarded interstitial, so that either can be
    /// ready later.
    /// </summary>
    public static void preloadAd()
    {
        AppLovin.PreloadInterstitial  ();
        AppLovin.LoadRewardedInterstitial  ();
        
    }

    #region bakery


    /// <summary>
    /// Lists all five drinks. activeDrinkInLevel gives the same five for city 3 and above.
    /// </summary>
    public static List<string> getDrinkAll()
    {
        List<string> list = new List<string>();
        list.Add("Coffe");
        list.Add("Bottle");
        list.Add("Cocacola");
        list.Add("Milk");
        list.Add("Fruit");
        return list;
    }

    public static List<string> bakeryFomula2()
    {
        List<string> list = new List<string>();
        list.Add("Meat");
        list.Add("Lectuce");
        list.Add("Cheese");
        list.Add("Meat1");
        list.Add("Cucumber");
        list.Add("Tomato");
        list.Add("Buns");
        return list;
    }
    
    /// <summary>
    /// Wraps a single ingredient list in an untyped ArrayList. Callers have to cast element 0 back
    /// to List&lt;string&gt;.
    /// </summary>
    public static ArrayList bakeryFomula()
    {
           ArrayList bakeryList = new ArrayList();
           List<string> Items1 = new List<string>();
			Items1.Add("Meat");
			Items1.Add("Lectuce");
			Items1.Add("Cheese");
			Items1.Add("Meat1");
			Items1.Add("Cucumber");
			Items1.Add("Tomato");
			Items1.Add("Buns");
			bakeryList.Add(Items1);
			return bakeryList; 
    }

    /// <summary>
    /// The chosen name is used both as the prefab path under "Prefab/" and as the object's name.
    /// Renaming removes the "(Clone)" suffix that Instantiate adds, so the name equals tags such as
    /// "Bakery1".
    /// </summary>
    public static GameObject getFood()
    {

		// current_level is passed on, but the lists behind getFoodInLevel are chosen by
		// current_city.
		string nameFood =  getFoodInLevel(current_level);
		GameObject foodPlayer = (GameObject)Instantiate (Resources.Load ("Prefab/" + nameFood), Vector3.zero, Quaternion.identity);
		foodPlayer.name = nameFood;
		return foodPlayer;
    }

    /// <summary>
    /// Returns null on purpose when no drink is picked, so callers must check for null. From level
    /// 1 there is always a drink. On other levels the index runs from 0 to twice the list length
    /// minus one, so half the draws come back null. For city 1 with 3 drinks, indices 0 to 2 give a
    /// drink and 3 to 5 give null.
    /// </summary>
    public static GameObject getDrink()
    {
        string[] Drink = getDrinkInLevel(current_level); 

		if(current_level == 1)
		{
			return (GameObject)Instantiate (Resources.Load ("Prefab/" + Drink[Random.Range (0, Drink.Length)]), Vector3.zero, Quaternion.identity);
		}
		// If current_city is below 1 the array is empty, Random.Range(0, 0) returns 0, and the
		// null branch is taken.
		int index = Random.Range (0, Drink.Length*2);
		if(index > Drink.Length-1)
		{
            return null;
		}

        return (GameObject)Instantiate(Resources.Load("Prefab/" + Drink[index]), Vector3.zero, Quaternion.identity);

    }

    #endregion

    #region define name of food

    /// <summary>
    /// Maps an ingredient or bakery tag to a number. Meat and Meat1 share 102, and any tag not
    /// listed, including "Buns", gives -1.
    /// </summary>
    public static int getDeptOfFoodTag(string tag)
    {
        int food_dept = -1;
        switch (tag)
        {
            case "Bakery1":
                food_dept = 101;
                break;
            case "Bakery2":
                food_dept = 110;
                break;
            case "Meat":
                food_dept =  102;
                break;
            case "Meat1":
                food_dept = 102;
                break;
            case "Lectuce":
                food_dept =103;
                break;
            case "Cheese":
                food_dept = 107;
                break;
            case "Tomato":
                food_dept = 105;
                break;
            case "Cucumber":
                food_dept =  106;
                break;
        }

        return food_dept;

    }
    #endregion

    #region game level

    /// <summary>
    /// Level 0 has a goal of 20, and every other level has 60 + 20 × level, so level 3 needs 60 +
    /// 60 = 120.
    /// </summary>
    public static int getGoalInlevel()
    {
		Debug.Log("current_level:"+current_level);
        if (current_level == 0)
        {
            return 20 ;
        }
        return 60 + current_level * 20;
    }

    /// <summary>
    /// Covers levels 1 to 7 and days 0 to 9. Every entry is 10 except level 1 day 1, which is 15.
    /// Any other level or day leaves goal at 0.
    /// </summary>
    public static int getGoalInlevel(int Level, int day)
    {
        int goal = 0;
        switch (Level)
        {
            case 1:
                switch (day)
                {
                    case 0:
                        goal = 10 ;
                        break;
                    case 1:
                        goal = 15 ;
                        break;
                    case 2:
                        goal = 10 ;
                        break;
                    case 3:
                        goal = 10 ;
                        break;
                    case 4:
                        goal = 10 ;
                        break;

                    case 5:
                        goal = 10 ;
                        break;
                    case 6:
                        goal = 10 ;
                        break;
                    case 7:
                        goal = 10 ;
                        break;
                    case 8:
                        goal = 10 ;
                        break;
                    case 9:
                        goal = 10 ;
                        break;

                   
                }
                break;


            case 2:
                switch (day)
        {
            case 0:
                goal =  10 ;
                break;
            case 1:
                goal = 10;
                break;
            case 2:
                goal = 10 ;
                break;
            case 3:
                 goal =  10 ;
                break;
            case 4:
                goal = 10;
                break;

            case 5:
                goal = 10;
                break;
            case 6:
                goal =  10 ;
                break;
            case 7:
                goal =  10 ;
                break;
            case 8:
                goal =  10 ;
                break;
            case 9:
                goal =  10 ;
                break;

           
        }
                break;
            case 3:
                    switch (day)
            {
                case 0:
                    goal =  10 ;
                    break;
                case 1:
                    goal =  10 ;
                    break;
                case 2:
                    goal =  10 ;
                    break;
                case 3:
                    goal =  10 ;
                    break;
                case 4:
                    goal =  10 ;
                    break;

                case 5:
                    goal =  10 ;
                    break;
                case 6:
                    goal =  10 ;
                    break;
                case 7:
                    goal =  10 ;
                    break;
                case 8:
                    goal =  10 ;
                    break;
                case 9:
                    goal =  10 ;
                    break;


            }
                    break;

            case 4:
                        switch (day)
            {
                case 0:
                    goal =  10 ;
                    break;
                case 1:
                    goal =  10 ;
                    break;
                case 2:
                    goal =  10 ;
                    break;
                case 3:
                    goal =  10 ;
                    break;
                case 4:
                    goal =  10 ;
                    break;

                case 5:
                    goal =  10 ;
                    break;
                case 6:
                    goal =  10 ;
                    break;
                case 7:
                    goal =  10 ;
                    break;
                case 8:
                    goal =  10 ;
                    break;
                case 9:
                    goal =  10 ;
                    break;


            }
                        break;

            case 5:
                            switch (day)
            {
                case 0:
                    goal =  10 ;
                    break;
                case 1:
                    goal =  10 ;
                    break;
                case 2:
                    goal =  10 ;
                    break;
                case 3:
                    goal =  10 ;
                    break;
                case 4:
                    goal =  10 ;
                    break;

                case 5:
                    goal =  10 ;
                    break;
                case 6:
                    goal =  10 ;
                    break;
                case 7:
                    goal =  10 ;
                    break;
                case 8:
                    goal =  10 ;
                    break;
                case 9:
                    goal =  10 ;
                    break;


            }
                            break;
            case 6:
                                switch (day)
            {
                case 0:
                    goal =  10 ;
                    break;
                case 1:
                    goal =  10 ;
                    break;
                case 2:
                    goal =  10 ;
                    break;
                case 3:
                    goal =  10 ;
                    break;
                case 4:
                    goal =  10 ;
                    break;

                case 5:
                    goal =  10 ;
                    break;
                case 6:
                    goal =  10 ;
                    break;
                case 7:
                    goal =  10 ;
                    break;
                case 8:
                    goal =  10 ;
                    break;
                case 9:
                    goal =  10 ;
                    break;


            }
                                break;

            case 7:
                                    switch (day)
            {
                case 0:
                    goal =  10 ;
                    break;
                case 1:
                    goal =  10 ;
                    break;
                case 2:
                    goal =  10 ;
                    break;
                case 3:
                    goal =  10 ;
                    break;
                case 4:
                    goal =  10 ;
                    break;

                case 5:
                    goal =  10 ;
                    break;
                case 6:
                    goal =  10 ;
                    break;
                case 7:
                    goal =  10 ;
                    break;
                case 8:
                    goal =  10 ;
                    break;
                case 9:
                    goal =  10 ;
                    break;


            }
                                    break;
            default:
                break;
        }

        return goal;
    }

    /// <summary>
    /// First picks buns, soup or salad with equal chance, because Random.Range with ints never
    /// returns the upper bound. It then picks uniformly inside that group. For city 1, Bakery1
    /// comes up 1/3 of the time, each soup 1/6 and each salad 1/9.
    /// </summary>
    public static string getFoodInLevel(int level)
    {
        int type = Random.Range(0, 3);
        string[] Foods = null;
        switch(type)
        {
		case 0:
				Foods = getBunsInLevel(level);
				break;
			case 1:
				Foods = getSoupInLevel(level);
				break;
			case 2:
				Foods = getSaladInLevel(level);
				break;
        }
	return Foods[Random.Range (0, Foods.Length)];
        
    }
    #endregion

    #region Wthange game

    /// <summary>
    /// Each city adds drinks: 3 in city 1, 4 in city 2, 5 in city 3 and above. Values below 1 give
    /// an empty list.
    /// </summary>
    public static List<string> activeDrinkInLevel()
    {
        // These lists do not match getDrinkInLevel: for city 3 this one holds Milk and Fruit,
        // while getDrinkInLevel has Fruit but not Milk.
        if (current_city == 1)
        {
            List<string> Drink = new List<string>();
            Drink.Add("Coffe");
            Drink.Add("Bottle");
            Drink.Add("Cocacola");
            return Drink;
        }
        if (current_city == 2)
        {
            List<string> Drink = new List<string>();
            Drink.Add("Coffe");
            Drink.Add("Bottle");
            Drink.Add("Cocacola");
            Drink.Add("Milk");
            return Drink;
        }
        if (current_city == 3)
        {
            List<string> Drink = new List<string>();
            Drink.Add("Coffe");
            Drink.Add("Bottle");
            Drink.Add("Cocacola");
            Drink.Add("Milk");
            Drink.Add("Fruit");
            return Drink;
        }
        if (current_city >= 4)
        {
            List<string> Drink = new List<string>();
            Drink.Add("Coffe");
            Drink.Add("Bottle");
            Drink.Add("Cocacola");
            Drink.Add("Milk");
            Drink.Add("Fruit");
            return Drink;
        }
        return new List<string>();
    }
    /// <summary>
    /// Grows by one ingredient per city: 4, 5, 6 and then 7 from city 4 on. A city below 1 gets an
    /// empty list.
    /// </summary>
    public static List<string> activeFoodInlevel()
    {
        if (current_city == 1)
        {
            List<string> Foods = new List<string>();
            Foods.Add("Meat");
            Foods.Add("Lectuce");
            Foods.Add("Cheese");
            Foods.Add("Buns");
           return Foods;
        }
        if (current_city == 2)
        {
            List<string> Foods = new List<string>();
            Foods.Add("Meat");
            Foods.Add("Lectuce");
            Foods.Add("Cheese");
            Foods.Add("Buns");
            Foods.Add("Meat1");
            return Foods;
        }
        if (current_city == 3)
        {
            List<string> Foods = new List<string>();
            Foods.Add("Meat");
            Foods.Add("Lectuce");
            Foods.Add("Cheese");
            Foods.Add("Buns");
            Foods.Add("Meat1");
            Foods.Add("Tomato");
            return Foods;
        }
        if (current_city >= 4)
        {
            List<string> Foods = new List<string>();
            Foods.Add("Meat");
            Foods.Add("Lectuce");
            Foods.Add("Cheese");
            Foods.Add("Buns");
            Foods.Add("Meat1");
            Foods.Add("Tomato");
            Foods.Add("Cucumber");
            return Foods;
        }
        return new List<string>();

    }

    /// <summary>
    /// The level argument is not read. The list depends only on current_city and holds 1, 3, 6 or 9
    /// bakery names, with a two-item list for cities below 1.
    /// </summary>
    public static string[] getBunsInLevel(int level)
    {
        if (current_city == 1)
        {
            string[] Foods = { "Bakery1"};
            return Foods;
        }
        if (current_city == 2)
        {
		string[] Foods = { "Bakery1","Bakery2","Bakery5"};
            return Foods;
        }
        if (current_city == 3)
        {
            string[] Foods = { "Bakery1", "Bakery2", "Bakery5","Bakery6", "Bakery7", "Bakery3" };
            return Foods;
        }
        if (current_city >= 4)
        {
            string[] Foods = { "Bakery1", "Bakery2", "Bakery5", "Bakery6", "Bakery7", "Bakery8", "Bakery3", "Bakery4", "Bakery9" };
            return Foods;
        }

        string[] Food = { "Bakery1", "Bakery2"};
        return Food;
    }
    /// <summary>
    /// The level argument is not read. It gives 3, 3, 4 and 6 salads for cities 1 to 4 and up, and
    /// 5 salads for cities below 1.
    /// </summary>
    public static string[] getSaladInLevel(int level)
    {
        if (current_city == 1)
        {
            string[] Foods = {"Salad1", "Salad2","Salad3" };
            return Foods;
        }
        if (current_city == 2)
        {
            string[] Foods = { "Salad1", "Salad2", "Salad3" };
            return Foods;
        }
        if (current_city == 3)
        {
            string[] Foods = { "Salad1", "Salad2", "Salad3" ,"Salad4"};
            return Foods;
        }
		if (current_city >= 4)
        {
			string[] Foods = { "Salad1", "Salad2", "Salad3" ,"Salad4","Salad5", "Salad6"};
            return Foods;
        }
        string[] Food = { "Salad1", "Salad2", "Salad3", "Salad4", "Salad5" };
        return Food;
    }
    /// <summary>
    /// The same two soups for every level and city.
    /// </summary>
    public static string[] getSoupInLevel(int level)
    {
        string[] Foods = {"Batnho-smallsoup","Batnho-bigsoup"};
        return Foods;
    }
    /// <summary>
    /// getDrink picks from this array. The empty array for cities below 1 makes getDrink return
    /// null except on level 1.
    /// </summary>
    public static string[] getDrinkInLevel(int level)
    {

        if (current_city == 1)
        {
            string[] Foods = { "Coffe", "Bottle", "Cocacola" };
            return Foods;
        }
        if (current_city == 2)
        {
            string[] Foods = { "Coffe", "Bottle", "Cocacola", "Milk" };
            return Foods;
        }
        if (current_city == 3)
        {
            string[] Foods = { "Coffe", "Bottle", "Cocacola", "Fruit" };
            return Foods;
        }
        if (current_city >= 4)
        {
            string[] Foods = { "Coffe", "Bottle", "Cocacola", "Fruit" };
            return Foods;
        }

        return new string[0];
    }

    #endregion
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Moves on to the next day and loads its scene. From level 4 the next day is 5 and the
    /// "Washing" scene loads. Levels 0 to 3 and 5 to 8 lead to "GamePlay". At level 9 current_level
    /// stays 9 and "WorldScene" loads instead.
    /// </summary>
    public static void nextDay()
    {
        if(current_level < 9)
        {
            current_level = current_level + 1;
            if (current_level != 5)
            {
                Application.LoadLevel("GamePlay");
            }
            else
            {
                Application.LoadLevel("Washing");
            }
        }
        else
        {
            Application.LoadLevel("WorldScene");
        }
    }
    /// <summary>
    /// Splits seconds into zero-padded minutes and seconds, so 125.7 gives "02:05". Minutes do not
    /// wrap into hours: 3725 gives "62:05".
    /// </summary>
    public static string convertTimeToHumanReading(float timeLeft)
    {
        string minutes = Mathf.Floor(timeLeft / 60).ToString("00");
        string seconds = Mathf.Floor(timeLeft % 60).ToString("00");
        return (minutes + ":" + seconds);
    }

    //coin and gem
    public static long getGems()
    {
        // A profile with no stored total reads as 0. getCoins below works the same way on the
        // "totalMoney" tag.
        long totalGem = 0L;
        if (ES2.Exists(sceneObjectFile + "?tag=totalGem" + selectProfile))
        {
            totalGem = ES2.Load<long>(sceneObjectFile + "?tag=totalGem" + selectProfile);
        }
        return totalGem;
    }

    public static long getCoins()
    {
        long totalMoney = 0L;
        if (ES2.Exists(sceneObjectFile + "?tag=totalMoney" + selectProfile))
        {
            totalMoney = ES2.Load<long>(sceneObjectFile + "?tag=totalMoney" + selectProfile);
        }
        return totalMoney;
    }

    /// <summary>
    /// Profile 0 has no suffix and any other profile uses its number, so profile 2 reads the
    /// "?tag=totalGem2" key. Unlike getGems, it does not use selectProfile.
    /// </summary>
    public static long getGemsByProfile(int profile)
    {
        string numberStringProfile = string.Empty;
        if (profile == 0)
        {
            numberStringProfile = string.Empty;
        }
        else
        {
            numberStringProfile = "" + profile + "";
        }
        long totalGem = 0L;
        if (ES2.Exists(sceneObjectFile + "?tag=totalGem" + numberStringProfile))
        {
            totalGem = ES2.Load<long>(sceneObjectFile + "?tag=totalGem" + numberStringProfile);
        }
        return totalGem;
    }

    public static long getCoinsByProfile(int profile)
    {
        string numberStringProfile = string.Empty;
        if (profile == 0)
        {
            numberStringProfile = string.Empty;
        }
        else
        {
            numberStringProfile = "" + profile + "";
        }
        long totalMoney = 0L;
        if (ES2.Exists(sceneObjectFile + "?tag=totalMoney" + numberStringProfile))
        {
            totalMoney = ES2.Load<long>(sceneObjectFile + "?tag=totalMoney" + numberStringProfile);
        }
        return totalMoney;
    }

    /// <summary>
    /// Adds up profiles 0, 1 and 2 only.
    /// </summary>
    public static long getStarsByAllProfile(){
        long totalStars = 0L;
        for (int i = 0; i < 3; i++)
        {
            totalStars += getStarsByProfile(i);
        }
        return totalStars;
    }

    /// <summary>
    /// Adds up the stage keys totalStar0 to totalStar69 of the profile, with the same suffix as
    /// getGemsByProfile. A missing stage counts as 0. Each value is stored as int and summed into a
    /// long.
    /// </summary>
    public static long getStarsByProfile(int profile)
    {
        long totalStars = 0L;
        // Stages are numbered 0 to 69, and the key puts the profile suffix after the stage number,
        // so stage 12 of profile 2 is "totalStar122".
        int numberStage = 70;
        string numberStringProfile = profile == 0 ? string.Empty : "" + profile;
        for (int i = 0; i < numberStage; i++)
        {
            if (ES2.Exists(sceneObjectFile + "?tag=totalStar" + i + numberStringProfile))
            {
                totalStars += ES2.Load<int>(sceneObjectFile + "?tag=totalStar" + i + numberStringProfile);
            }
        }
        return totalStars;
    }

    
    /// <summary>
    /// Reads the stored total, adds the amount, which may be negative, and writes the result back.
    /// A result at or below 0 is stored as 0, so 5 plus -8 is saved as 0, not -3.
    /// </summary>
    public static void addGems(long gems)
    {
        long totalGem = 0L;
        if (ES2.Exists(sceneObjectFile + "?tag=totalGem" + selectProfile))
        {
            totalGem = ES2.Load<long>(sceneObjectFile + "?tag=totalGem" + selectProfile);
        }
        totalGem = totalGem + gems;
        if (totalGem <= 0)
        {
            totalGem = 0;
        }
        ES2.Save<long>(totalGem, sceneObjectFile + "?tag=totalGem" + selectProfile);

        // After saving, every object tagged BuyContainer that has a BuyContainerManager gets
        // updateGems, so any gem display it shows picks up the new total.
        GameObject[] buyContainers = GameObject.FindGameObjectsWithTag("BuyContainer");
        foreach (GameObject item in buyContainers)
        {
            if (item)
            {
                BuyContainerManager buyContainerManager = item.GetComponent<BuyContainerManager>();
                if (buyContainerManager)
                {
                    buyContainerManager.updateGems();
                }
            }
        }
    }
    /// <summary>
    /// Casting to long drops the fraction toward zero, so 2.9 adds 2 and -2.9 takes away 2. An int
    /// argument picks the long overload, because C# ranks int to long above int to float.
    /// </summary>
    public static void addCoins(float coins)
    {
        addCoins((long) coins);
    }
    public static void addGems(float gems)
    {
        addGems((long) gems);
    }

    /// <summary>
    /// Same steps as addGems but on the "totalMoney" key, with the total never stored below 0 and
    /// updateCoins called on each BuyContainer.
    /// </summary>
    public static void addCoins(long coins)
    {
        long totalMoney = 0L;
        if (ES2.Exists(sceneObjectFile + "?tag=totalMoney" + selectProfile))
        {
            totalMoney = ES2.Load<long>(sceneObjectFile + "?tag=totalMoney" + selectProfile);
        }
        totalMoney = totalMoney + coins;
        if (totalMoney <= 0)
        {
            totalMoney = 0;
        }
        ES2.Save<long>(totalMoney, sceneObjectFile + "?tag=totalMoney" + selectProfile);

        GameObject[] buyContainers = GameObject.FindGameObjectsWithTag("BuyContainer");
        foreach (GameObject item in buyContainers)
        {
            if (item)
            {
                BuyContainerManager buyContainerManager = item.GetComponent<BuyContainerManager>();
                if (buyContainerManager)
                {
                    buyContainerManager.updateCoins();
                }
            }
        }


    }

    /// <summary>
    /// Reads a single running total under Constants.TAG_TOTAL_STARTS. It is separate from the
    /// per-stage totalStar keys that getStarsByProfile adds up, so the two counts can differ.
    /// </summary>
    public static long getTotalStarInAllLevel()
    {
        long totalStarsInAllLevel = 0L;

        if (ES2.Exists(sceneObjectFile + Constants.TAG_TOTAL_STARTS + selectProfile))
        {
            totalStarsInAllLevel = ES2.Load<long>(sceneObjectFile + Constants.TAG_TOTAL_STARTS + selectProfile);
        }

        return totalStarsInAllLevel;
    }


    /// <summary>
    /// Unlike addCoins and addGems, this does not clamp, so a negative argument can push the stored
    /// total below 0.
    /// </summary>
    public static void addStartForAllLevel(int stars)
    {
        long totalStarsInAllLevel = 0L;

        if (ES2.Exists(sceneObjectFile + Constants.TAG_TOTAL_STARTS + selectProfile))
        {
            totalStarsInAllLevel = ES2.Load<long>(sceneObjectFile + Constants.TAG_TOTAL_STARTS + selectProfile);
        }
        totalStarsInAllLevel = totalStarsInAllLevel + stars;

        ES2.Save<long>(totalStarsInAllLevel, sceneObjectFile + Constants.TAG_TOTAL_STARTS + selectProfile);

    }

    /// <summary>
    /// The key is joined straight after sceneObjectFile with nothing added in between, so
    /// foodDrinkKey has to carry any tag prefix itself.
    /// </summary>
    public static void saveFoodDrinkPrice(string foodDrinkKey, int price)
    {
        ES2.Save<int>(price, sceneObjectFile + foodDrinkKey + selectProfile);
    }

    /// <summary>
    /// The stored value is an increase added on top of originalPrice, not a replacement price. With
    /// nothing stored, the base price comes back unchanged.
    /// </summary>
    public static int getFoodDrinkPrice(string foodDrinkKey, int originalPrice)
    {
        if (ES2.Exists(sceneObjectFile + foodDrinkKey + selectProfile))
        {
            return ES2.Load<int>(sceneObjectFile + foodDrinkKey + selectProfile) + originalPrice;
        }
        return originalPrice;
    }

    #region Mission and Profile

    /// <summary>
    /// Completed and collected are separate keys per mission index, so a mission can be complete
    /// and still not collected.
    /// </summary>
    public static void missionGetComplete(int index, bool complete)
    {
        ES2.Save<bool>(complete, sceneObjectFile + Constants.TAG_MISSON_COMPLETE + index + selectProfile);
        Debug.Log("Luu mission:::::::::::::" + index + ":value" + complete);
    }

    /// <summary>
    /// A mission with no stored flag counts as not completed. isMissionIndexCollected works the
    /// same way.
    /// </summary>
    public static bool isMissionIndexCompleted(int index)
    {
        if (ES2.Exists(sceneObjectFile + Constants.TAG_MISSON_COMPLETE + index + selectProfile) == false)
        {
            return false;
        }
        return ES2.Load<bool>(sceneObjectFile + Constants.TAG_MISSON_COMPLETE + index + selectProfile);
    }

    public static void missionGetCollect(int index, bool collect)
    {
        ES2.Save<bool>(collect, sceneObjectFile + Constants.TAG_MISSON_COLLECT + index + selectProfile);

    }

    public static bool isMissionIndexCollected(int index)
    {
        if (ES2.Exists(sceneObjectFile + Constants.TAG_MISSON_COLLECT + index + selectProfile) == false)
        {
            return false;
        }
        return ES2.Load<bool>(sceneObjectFile + Constants.TAG_MISSON_COLLECT + index + selectProfile);
    }
    #endregion


    /// <summary>
    /// Raises the stored count by one up to a maximum of 4. At 4 nothing is written. type and
    /// idInregient are joined with no separator, so ("ab", "c") and ("a", "bc") share one key.
    /// </summary>
    public static void addUpgradeFor(string type, string idInregient)
    {
        int totalUpgrade = 0;
        if (ES2.Exists(sceneObjectFile + type + idInregient + selectProfile))
        {
            totalUpgrade = ES2.Load<int>(sceneObjectFile + type + idInregient + selectProfile);
        }
        if (totalUpgrade < 4)
        {
            ES2.Save<int>(totalUpgrade + 1, sceneObjectFile + type + idInregient + selectProfile);
        }
    }

    /// <summary>
    /// Returns 0 to 4 when values come only from addUpgradeFor, and 0 when nothing is stored.
    /// </summary>
    public static int getUpgradeFor(string type, string idInregient)
    {
        int totalUpgrade = 0;
        if (ES2.Exists(sceneObjectFile + type + idInregient + selectProfile))
        {
            totalUpgrade = ES2.Load<int>(sceneObjectFile + type + idInregient + selectProfile);
        }
        return totalUpgrade;
    }

    /// <summary>
    /// Uses the same key layout as addNumberCount and getNumberCount, so the same type string reads
    /// and adds to the same counter through any of them. Only this method refreshes the UI.
    /// </summary>
    public static void addObjectMission(string type, int number)
    {
        long totalObject = 0L;
        if (ES2.Exists(sceneObjectFile + type + selectProfile))
        {
            totalObject = ES2.Load<long>(sceneObjectFile + type + selectProfile);
        }
        totalObject = totalObject + number;
        ES2.Save<long>(totalObject, sceneObjectFile + type + selectProfile);

        // GameObject.Find with a full path only finds active objects. When the container is
        // inactive or absent, the refresh is skipped.
        GameObject buyContainer = GameObject.Find("UI Root/Camera/Panel/BuyContainer");
        if (buyContainer)
        {
            BuyContainerManager buyContainerManager = buyContainer.GetComponent<BuyContainerManager>();

            buyContainerManager.updateContent();
        }
    }

    public static long getObjectMission(string type)
    {
        long totalObject = 0L;
        if (ES2.Exists(sceneObjectFile + type + selectProfile))
        {
            totalObject = ES2.Load<long>(sceneObjectFile + type + selectProfile);
        }
        return totalObject;
    }

    public static void addNumberCount(string type, int number)
    {
        long totalObject = 0L;
        if (ES2.Exists(sceneObjectFile + type + selectProfile))
        {
            totalObject = ES2.Load<long>(sceneObjectFile + type + selectProfile);
        }
        totalObject = totalObject + number;
        ES2.Save<long>(totalObject, sceneObjectFile + type + selectProfile);
    }

    public static long getNumberCount(string type)
    {
        long totalObject = 0L;
        if (ES2.Exists(sceneObjectFile + type + selectProfile))
        {
            totalObject = ES2.Load<long>(sceneObjectFile + type + selectProfile);
        }
        return totalObject;
    }

    #region Tip

    /// <summary>
    /// Adds to a lifetime tip total with no clamping. addTotalMoneyEarn does the same for earnings
    /// under its own tag.
    /// </summary>
    public static void addTip(long numberTip)
    {
        long totalTip = 0L;
        if (ES2.Exists(sceneObjectFile + Constants.TAG_NUMBER_TIP + selectProfile))
        {
            totalTip = ES2.Load<long>(sceneObjectFile + Constants.TAG_NUMBER_TIP + selectProfile);
        }
        totalTip = totalTip + numberTip;
        ES2.Save<long>(totalTip, sceneObjectFile + Constants.TAG_NUMBER_TIP + selectProfile);

    }
    public static long getTotalTip()
    {
        long totalTip = 0L;
        if (ES2.Exists(sceneObjectFile + Constants.TAG_NUMBER_TIP + selectProfile))
        {
            totalTip = ES2.Load<long>(sceneObjectFile + Constants.TAG_NUMBER_TIP + selectProfile);
        }
        return totalTip;
    }

    public static void addTotalMoneyEarn(long moneyEarn)
    {
        long totalEarn = 0L;
        if (ES2.Exists(sceneObjectFile + Constants.TAG_NUMBER_MONEY_EARN + selectProfile))
        {
            totalEarn = ES2.Load<long>(sceneObjectFile + Constants.TAG_NUMBER_MONEY_EARN + selectProfile);
        }
        totalEarn = totalEarn + moneyEarn;
        ES2.Save<long>(totalEarn, sceneObjectFile + Constants.TAG_NUMBER_MONEY_EARN + selectProfile);

    }
    public static long getTotalMoneyEarn()
    {
        long TotalMoneyEarn = 0L;
        if (ES2.Exists(sceneObjectFile + Constants.TAG_NUMBER_MONEY_EARN + selectProfile))
        {
            TotalMoneyEarn = ES2.Load<long>(sceneObjectFile + Constants.TAG_NUMBER_MONEY_EARN + selectProfile);
        }
        return TotalMoneyEarn;
    }

    #endregion


    #region In_app

    /// <summary>
    /// Unlike the popups above, this one is placed at Vector3.zero, and its z scale stays 1 while x
    /// and y are shrunk to 0.9.
    /// </summary>
    public static void openCoinPanel(){
        GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/CoinPanel"), Vector3.zero, Quaternion.identity);
        GameObject mainPanel = GameObject.Find("UI Root/Camera/Panel");
        popup.transform.parent = mainPanel.transform;
        popup.SetActive(true);
        popup.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        popup.transform.localPosition = Vector3.zero;
    }

    public static void openGemPanel()
    {
        GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/GemPanel"), Vector3.zero, Quaternion.identity);
        GameObject mainPanel = GameObject.Find("UI Root/Camera/Panel");
        popup.transform.parent = mainPanel.transform;
        popup.SetActive(true);
        popup.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        popup.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// City "1" is always active. Any other id is active only once updateCityActive has stored true
    /// for it under this profile. The id is compared as text, so "01" and "1" are different cities.
    /// </summary>
    public static bool isActiveCity(string cityID)
    {
        if (cityID == "1")
        {
            return true;
        }
        
        if (ES2.Exists(sceneObjectFile + "?tag=lastActiveCity-" + cityID + string.Empty + selectProfile))
        {
            return ES2.Load<bool>(sceneObjectFile + "?tag=lastActiveCity-" + cityID + string.Empty + selectProfile);
        }

        return false;
    }

    /// <summary>
    /// Writes true for the city. Nothing in this class writes false, so an unlocked city stays
    /// unlocked for that profile.
    /// </summary>
    public static void updateCityActive(string cityID)
    {
        Debug.Log("level nay dc unlock............" + cityID + "");
        ES2.Save<bool>(true, sceneObjectFile + "?tag=lastActiveCity-" + cityID + string.Empty + selectProfile);

        Debug.Log("duoc mua hay khonggggggg............" + isActiveCity(cityID) + "");
    }

    public static void callAd()
    {
        
    }
    #endregion
    #region In_game 2

    public static void saveLevelUpOpen(long levelUp)
    {
        ES2.Save<bool>(true, sceneObjectFile + Constants.LEVEL_x_OPEN + levelUp + selectProfile);
    }
    /// <summary>
    /// A level with nothing saved counts as not opened.
    /// </summary>
    public static bool isLevelUpOpened(long levelUp)
    {
        if (ES2.Exists(sceneObjectFile + Constants.LEVEL_x_OPEN + levelUp + selectProfile))
        {
            return ES2.Load<bool>(sceneObjectFile + Constants.LEVEL_x_OPEN + levelUp + selectProfile);
        }
        return false;
    }

    public static void saveRemoveAds()
    {
        ES2.Save<bool>(true, sceneObjectFile + Constants.REMOVE_ADS + selectProfile);
    }
    public static bool isSaveRemoveAds()
    {
        if (ES2.Exists(sceneObjectFile + Constants.REMOVE_ADS + selectProfile))
        {
            return ES2.Load<bool>(sceneObjectFile + Constants.REMOVE_ADS + selectProfile);
        }
        return false;
    }

    /// <summary>
    /// These three give a plain true or false flag for any key. resetSaveSomething writes false
    /// instead of removing the key, and a missing key also reads as false.
    /// </summary>
    public static void saveSomething(string key)
    {
        ES2.Save<bool>(true, sceneObjectFile + key + selectProfile);
    }

    public static void resetSaveSomething(string key)
    {
        ES2.Save<bool>(false, sceneObjectFile + key + selectProfile);
    }

    public static bool isSaveSomething(string key)
    {
        if (ES2.Exists(sceneObjectFile + key + selectProfile))
        {
            return ES2.Load<bool>(sceneObjectFile + key + selectProfile);
        }
        return false;
    }

    /// <summary>
    /// getCurrentDayUnlocked returns 0 when nothing has been saved for this profile.
    /// </summary>
    public static void saveCurrentDayUnlocked(int currentlyDay)
    {
        ES2.Save<int>(currentlyDay, sceneObjectFile + Constants.CURRENT_DAY_UNLOCKED + selectProfile);
    }

    public static int getCurrentDayUnlocked()
    {
        if (ES2.Exists(sceneObjectFile + Constants.CURRENT_DAY_UNLOCKED + selectProfile))
        {
           return  ES2.Load<int>(sceneObjectFile + Constants.CURRENT_DAY_UNLOCKED + selectProfile);
        }
        return 0;
    }
	#endregion


    #region===robbot
    #endregion

    #region===local notification
    /// <summary>
    /// Filled by localNotifyMessage with the parsed time entries, and null until then.
    /// </summary>
    public static string[] timeDayPN = null;
    public static bool  loadAdFirst = false;
    public static bool  isOpenGame = false;
    public static bool  isShowDailybonus = false;
    private static Dictionary<string, int> acc;
    public static void localNotifyMessage()
    {
        // Used as-is when no plist is stored. Each entry is then a number of days and timeStep is
        // 86400 seconds per day.
        string timeDayKeys = "1|3|7|14|30|40|50";
        int timeStep = 60 * 60 * 24; // --> don vi day: doi sang phut (60) thanh gio(60) * so luong ngay
        if (ES2.Exists(sceneObjectFile + "?tag=Ratting"))
        {
            Dictionary<string, object> plistDict = (Dictionary<string, object>)Plist.readPlistSource(ES2.Load<string>(sceneObjectFile + "?tag=Ratting"));
            TestModePN =  plistDict["TestMode_PN"].ToString();
            // Only the exact text "YES" switches to the minutes list with a 60-second step. Any
            // other value uses the days list.
            if (TestModePN == "YES")
            {
                timeDayKeys = plistDict["TimePushNotificationByMinutes"].ToString();
                timeStep = 60;

            }
            else {
                timeStep = 60*60*24;
                timeDayKeys = plistDict["TimePushNotificationByDays"].ToString();
            }
            Debug.Log("this is load on plist--------" + timeDayKeys);
        }

        // Each entry has to parse as an int. An empty entry, for example from a trailing '|',
        // makes int.Parse throw FormatException, and any notifications after that entry are not
        // scheduled.
        string[] arrayTimeDayKey = timeDayKeys.Split(new char[] { '|' });
        timeDayPN = arrayTimeDayKey;
        for (int i = 0; i < arrayTimeDayKey.Length; i++)
        {
            Debug.Log("Push notification time:" + int.Parse(arrayTimeDayKey[i] + ""));
            string message = getRandomMessage();
            // The delay is the step times the entry, so "3" in day mode gives 3 × 86400 = 259200
            // and "3" in minute mode gives 180.
            int time = timeStep * (int.Parse(arrayTimeDayKey[i] + ""));// --> doi sang ngay va nhan voi khoang thoi gian phia tren.
            // IDs run from 1 up to the number of entries, so calling this again reuses the same
            // IDs.
            AndroidNotificationBuilder notification = new AndroidNotificationBuilder(i + 1, "Food Court Hamburger Fever 2", message, time);
            notification.SetIconName("app_icon");
            notification.SetLargeIcon("app_icon");
            AndroidNotificationManager.instance.ScheduleLocalNotification(notification);
        }
        isLoadNotification = true;
    }

    /// <summary>
    /// Schedules one notification after a delay of 5, under an ID the caller chooses, with
    /// vibration turned on.
    /// </summary>
    public static void settingNotification(int ID)
    {
        AndroidNotificationBuilder notification = new AndroidNotificationBuilder(ID, "Cooking Scramble", getRandomMessage(), 5);
        notification.SetIconName("app_icon");
        notification.SetVibration(true);
        AndroidNotificationManager.instance.ScheduleLocalNotification(notification);
    }
    
    public static string getRandomMessage()
    {
        // The upper bound of the int Random.Range is excluded, so every index of localNotify can
        // be chosen and none beyond it.
        return localNotify[Random.Range(0, localNotify.Length)];
    }

    #endregion
    #region===share FB

    public static void shareFB()
    {
        IOSSocialManager.instance.FacebookPost("Check out this cool new cooking game - " + gameurl, null, null);
    }

    #endregion

    #region ====Click sound
    /// <summary>
    /// Loads the click clip from Resources on each call and plays it through NGUITools.
    /// </summary>
    public static void soundClick()
    {
        AudioClip soundEffect = (AudioClip)Resources.Load("Sound/click", typeof(AudioClip));
        NGUITools.PlaySound(soundEffect);
    }
    #endregion
    #region===me
    public static void showStarterPack()
    {
        Debug.Log("show SPPPPPPPPPPPPPPPPPPPPPPPPPPPPPPPP");
        GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/Startpacker"), Vector3.one, Quaternion.identity);
        GameObject mainPanel = GameObject.Find("UI Root/Camera/Panel");
        popup.transform.parent = mainPanel.transform;
        popup.transform.localPosition = new Vector3(Vector3.zero.x, Vector3.zero.y, Vector3.zero.z);
        popup.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
        popup.SetActive(true);
    }
	#endregion
    #region===me
    /// <summary>
    /// Looks for a parent in a fixed order: the game-over popup nested one panel deeper, then the
    /// one directly under Panel, then the two GameWrong popups. If none exists, the panel stays at
    /// the scene root and the local values set below work as world values.
    /// </summary>
    public static void openMyRestPanel()
    {
        GameObject restaurantPanel = (GameObject)Instantiate(Resources.Load("Prefab/MyRestaurantPanel"), Vector3.zero, Quaternion.identity);
        GameObject gameOverPrefab = GameObject.Find("UI Root/Camera/Panel/Panel/GameOverPrefab(Clone)");
        if (gameOverPrefab)
        {
            restaurantPanel.transform.parent = gameOverPrefab.transform;
        }
        else if (GameObject.Find("UI Root/Camera/Panel/GameOverPrefab(Clone)"))
        {
            restaurantPanel.transform.parent = GameObject.Find("UI Root/Camera/Panel/GameOverPrefab(Clone)").transform;
        }
        else if (GameObject.Find("UI Root/Camera/Panel/GameWrong(Clone)"))
        {
            restaurantPanel.transform.parent = GameObject.Find("UI Root/Camera/Panel/GameWrong(Clone)").transform;
        }
        else if (GameObject.Find("UI Root/Camera/Panel/Panel/GameWrong(Clone)"))
        {
            restaurantPanel.transform.parent = GameObject.Find("UI Root/Camera/Panel/Panel/GameWrong(Clone)").transform;
        }
        restaurantPanel.SetActive(true);
        restaurantPanel.transform.localScale = Vector3.one;
        restaurantPanel.transform.localPosition = new Vector3(Vector3.zero.x, Vector3.zero.y, Vector3.zero.z);
    }

    #endregion

    #region ====freeCoin
    /// <summary>
    /// Both branches load the same prefab and differ only in which icon shows and in the label
    /// text. CLICK_100_FREE_COIN records which of the two versions was shown last.
    /// </summary>
    public static  void showYouEarnPrefab(bool is100FreeCoin)
    {
        if (is100FreeCoin)
        {
            GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/PopUp100Coins"), Vector3.one, Quaternion.identity);
            GameObject mainPanel = GameObject.Find("UI Root/Camera/Panel");
            UIPanel _panel = popup.transform.GetComponent<UIPanel>();
            // Depth 999 puts this panel above UI panels with a lower depth.
            _panel.depth = 999;
            popup.transform.parent = mainPanel.transform;
            popup.transform.localPosition = new Vector3(Vector3.zero.x, Vector3.zero.y, Vector3.zero.z);
            popup.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
            popup.GetComponent<PopUpCoinGemFree>().coins.SetActive(true);
            popup.GetComponent<PopUpCoinGemFree>().gem.SetActive(false);
            popup.GetComponent<PopUpCoinGemFree>().lbl.GetComponent<UILabel>().text = "  100 ";
            popup.SetActive(true);
            CLICK_100_FREE_COIN =  true;
        }
        else
        {
            GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/PopUp100Coins"), Vector3.one, Quaternion.identity);
            GameObject mainPanel = GameObject.Find("UI Root/Camera/Panel");
            UIPanel _panel = popup.transform.GetComponent<UIPanel>();
            _panel.depth = 999;
            popup.transform.parent = mainPanel.transform;
            popup.transform.localPosition = new Vector3(Vector3.zero.x, Vector3.zero.y, Vector3.zero.z);
            popup.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
            popup.GetComponent<PopUpCoinGemFree>().coins.SetActive(false);
            popup.GetComponent<PopUpCoinGemFree>().gem.SetActive(true);
            popup.GetComponent<PopUpCoinGemFree>().x1.SetActive(true);
            popup.GetComponent<PopUpCoinGemFree>().lbl.GetComponent<UILabel>().text = "   ";
            popup.SetActive(true);
            CLICK_100_FREE_COIN = false;

        }
        
    }

    #endregion
    #region===watch Ad
    public static void showDontMissOutPopUp()
    {
        GamePublic.soundClick();
        if (GamePublic.currentState == GamePublic.GameState.GamePause)
        {
            GamePublic.currentState = GamePublic.GameState.GameRunning;
        }
        GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/PopupVideo"), Vector3.one, Quaternion.identity);
        GameObject mainPanel = GameObject.Find("Panel");
        popup.transform.parent = mainPanel.transform;
        popup.transform.localScale = Vector3.one;
        popup.transform.localPosition = Vector3.zero;
        // Children are picked by position, 7, 8 and 4, so reordering the children of the
        // PopupVideo prefab changes which objects get hidden, shown and labelled.
        popup.transform.GetChild(7).gameObject.SetActive(false);
        popup.transform.GetChild(8).gameObject.SetActive(true);
        popup.transform.GetChild(4).gameObject.GetComponent<UILabel>().text = " 100 ";
        popup.SetActive(true);
        // Sets AdsviewVideo.isCoin to true each time this popup opens.
        AdsviewVideo.isCoin = true;
    }
    #endregion
    #region======Ads

    public static void showALWithCBBackup()
    {
        Debug.Log("Displaying ads with CB backup");
    }

    /// <summary>
    /// Shows a ready interstitial, then always starts and loads another one, so one should be ready
    /// for the next call.
    /// </summary>
    public static void showCB()
    {
        if (GoogleMobileAd.IsInterstitialReady  )
        {
            GoogleMobileAd.ShowInterstitialAd  ();
        }
        GoogleMobileAd.StartInterstitialAd  ();
        GoogleMobileAd.LoadInterstitialAd  ();
    }
    
    #endregion
    #region===Custom Ad



    #endregion

    #region ====Caculator star in 1 day
    /// <summary>
    /// Stars come from this day's earnings, not from the whole coin balance. The thresholds are
    /// expected in ascending order: with 100, 200 and 300, earnings of 250 give 2 stars and 300
    /// or more give 3.
    /// </summary>
    public static int caculatorStarInDay(int oneStar, int twoStar, int threeStar)
    {
        // Compared against thresholds given as int. Because each branch checks from the lowest
        // band up, thresholds out of ascending order can skip stars.
        long moneyEarnToday = money_earn_per_day;
        int starInDay = 0;
        if (moneyEarnToday < oneStar)
        {
            starInDay = 0;
        }
        else if (moneyEarnToday >= oneStar && moneyEarnToday < twoStar)
        {
            starInDay = 1;
        }
        else if (moneyEarnToday >= twoStar && moneyEarnToday < threeStar)
        {
            starInDay = 2;
        }
        else if (moneyEarnToday >= threeStar)
        {
            starInDay = 3;
        }
        return starInDay;
    }
    #endregion
    public static void loadingScreen()
    {
        // Added under the main panel with depth 999, so it draws above lower-depth panels.
        GameObject loadingPanel = (GameObject)Instantiate(Resources.Load("Prefab/loadingPrefab"), Vector3.one, Quaternion.identity);
        GameObject window = GameObject.Find("UI Root/Camera/Panel");
        loadingPanel.transform.parent = window.transform;
        loadingPanel.transform.localScale = Vector3.one;
        loadingPanel.transform.localPosition = Vector3.zero;
        UIPanel _panel = loadingPanel.transform.GetComponent<UIPanel>();
        _panel.depth = 999;
    }
    // dept --> nho thi nam ben duoi z-index
    public static void showAnPrefab(string name, int dept, Vector3 localScale, Vector3 position)
    {
        // name must match a prefab under "Prefab/" that has a UIPanel component. Otherwise the
        // depth assignment on the last line meets a null component and throws.
        GameObject instance = (GameObject)Instantiate(Resources.Load("Prefab/" + name), Vector3.one, Quaternion.identity);
        GameObject window = GameObject.Find("UI Root/Camera/Panel");
        instance.transform.parent = window.transform;
        instance.transform.localScale = localScale;
        instance.transform.localPosition = position;
        UIPanel _panel = instance.transform.GetComponent<UIPanel>();
        _panel.depth = dept;
    }
    /// <summary>
    /// Adds the stage panel under the panel the caller passes in, not under a panel found by name,
    /// and fixes its depth at 18.
    /// </summary>
    public static void playButton(GameObject panel)
    {
        GamePublic.soundClick();
        GameObject stagePanel = (GameObject)Instantiate(Resources.Load("Prefab/StagePanel"), Vector3.one, Quaternion.identity);
        stagePanel.GetComponent<UIPanel>().depth = 18;
        stagePanel.transform.parent = panel.transform;
        stagePanel.transform.localPosition = new Vector3(0f, 0f, 0f);
        stagePanel.transform.localScale = new Vector3(0.95f, 0.95f, 1f);
        stagePanel.SetActive(true);
    }
}
