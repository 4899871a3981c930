/*
 * Drives one customer on a Unity NGUI screen. It picks a sprite set, walks the customer to one of
 * four counter slots, runs a timed mood state machine and shows a bubble with the drink and food
 * it wants. It pays out once the order is served. Update counts timeLeft down and calls
 * updateState at zero; updateState picks the next CharacterState and hands it to
 * updateCharacterState, which resets the timer, swaps the sprite animation and spawns the bubble
 * and requests. removeDrinkRequest and updateEat, which nothing in this class calls, take a served
 * item, add its price to typeOfFood and lead to the Happy state that pays. Shared statics in
 * GamePublic and PlayGameController, mainly isHelp and current_level, steer most branches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expects child 0 of its GameObject to carry the animated sprite, a child named "2D Sprite" with a
/// UIWidget, and characterTexture to hold a UI2DSprite. Most methods reach these by index or name
/// with no null check, so the prefab layout must keep them.
/// </summary>
public class MyCharacterController : MonoBehaviour
{
    /// <summary>
    /// updateState moves through these as follows: Inactive goes to Walking, Walking to Waiting,
    /// Waiting to Angry1, Angry1 to Angry2, and Angry2 leaves. ReadMenu, entered only by a tap,
    /// goes to Waiting1, and Waiting1 goes to Angry1. Eat goes to Happyly, or back to Waiting1
    /// while a drink is still owed, and Happyly leaves.
    /// </summary>
    public enum CharacterState {
        CharacterWaiting,
        CharacterWaiting1,
        CharacterReadMenu,
        CharacterHappyly,
        CharacterAngry1,
        CharacterAngry2,
        CharacterEat,
        CharacterWalking,
        CharacterInactive
    }

    /// <summary>
    /// Parent for the PaidMoney object spawned in showCoinAnimation; looked up by path once in
    /// Start.
    /// </summary>
    private GameObject panel;
    public float timeLeftPer = 5; 
    /// <summary>
    /// Seconds this customer has been on screen outside the Inactive and Walking states. It is
    /// reset only in Start, and the tip tier and star count are read from it when items are served.
    /// </summary>
    private float timeBonus = 0;

    /// <summary>
    /// The items shown in the bubble. Each is destroyed and set to null once served, and when both
    /// are null the bubble itself is destroyed.
    /// </summary>
    public GameObject drinkRequest, foodRequest;
	/// <summary>
	/// Countdown for the current state. Each state sets it in updateCharacterState, and Update
	/// calls updateState once it is zero or below.
	/// </summary>
	public float timeLeft = 0;
    /// <summary>
    /// Grows in Update only after ActiveCount is set and only in Waiting1, Angry1 or Angry2. It is
    /// passed to play.addService while the customer is Happy.
    /// </summary>
    public float timeFastest = 0;
    /// <summary>
    /// Latches true the first frame Update sees ReadMenu outside tutorial mode; Start is the only
    /// place it goes back to false.
    /// </summary>
    bool ActiveCount = false;

    GameObject playController;

	PlayGameController play;

	public GameObject characterTexture;
    public GameObject mainObject;

    public CharacterState currentState;

    /// <summary>
    /// Set once the requests have been added to the bubble. On_SimpleTap will not open the menu
    /// while it is true.
    /// </summary>
    public bool isReadMenu = false;
    /// <summary>
    /// Set on entering ReadMenu, so a second tap cannot restart the menu animation.
    /// </summary>
    public bool realReadMenu = false;

    public GameObject bubble;

    public GameObject goldLabel, bonusLabel;

    /// <summary>
    /// Picks the resource folder "character/character" plus this number for every sprite. Values 4
    /// to 11 make the customer female in Start.
    /// </summary>
    public int characterIndex = 0;

    /// <summary>
    /// Counter slot, 0 to 3, used by getPosCharacter, getPosMoney and setCharacterIndex; any other
    /// value maps to the origin.
    /// </summary>
    public int characterPos = 0;

    public bool isFirst = false;

	public AudioClip drinkAudio;
	public AudioClip showBubbleAudio, maleEatAudio, femaleEatAudio, male_slurp, female_slurp;

    /// <summary>
    /// While true, Update stops the countdowns and the happy bar drain; freezeCharacter sets and
    /// clears it.
    /// </summary>
    public bool isFreeze = false;
    /// <summary>
    /// When above zero, Start uses it as characterIndex instead of a random pick.
    /// </summary>
    public int loadCharNo = 0;
    bool isBoy;
    /// <summary>
    /// Seconds over which a full happy bar drains to empty. Start sets it, and entering Waiting1
    /// outside tutorial mode recomputes it.
    /// </summary>
    int totalWaitingTime = 0;
    /// <summary>
    /// The progress bar inside the current bubble. settingUpHappyBar finds it and refills it, and
    /// Update drains it.
    /// </summary>
    UIProgressBar happyBar;
    /// <summary>
    /// Running amount this customer pays. Drink and food prices plus one per fast tip are added to
    /// it, and showCoinAnimation pays it out.
    /// </summary>
    public int typeOfFood = 0;

    UI2DSpriteAnimation animWalking;

    /// <summary>
    /// Set when the customer starts leaving, so showBubbleSuggest no longer opens a bubble.
    /// </summary>
    bool isGoingBack = false;

	void Start () {
        // Cached once; showCoinAnimation parents the paid money under this panel.
        panel = GameObject.Find("UI Root/Camera/Panel");

        playController = GameObject.Find("PlayGameController");

        play = playController.GetComponent<PlayGameController>();

        ActiveCount = false;

        // Exclusive upper bound for the random character pick when no saved value exists.
        int character_range = 7;

        // A value saved through ES2 replaces the default range.
        if (ES2.Exists("gameplay_character_range"))
        {
            character_range = ES2.Load<int>("gameplay_character_range");
            Debug.Log("character range = " + character_range);
        }

        if (loadCharNo > 0)
        {
            Debug.Log("load Character number: " + loadCharNo);
            characterIndex = loadCharNo;
        }
        else
        {
            // Random.Range on ints excludes the maximum, so the default range of 7 yields 1 to 6.
            characterIndex = Random.Range(1, character_range);       
        }
       

        // Picks the female or male eat, slurp and angry sounds later on.
        if(characterIndex>=4&&characterIndex<=11)
        {
            isBoy = false;
        }
        else
        {
            isBoy = true;
        }

        timeLeftPer = 30;
        timeBonus = 0;

        isReadMenu = false;

        // On levels 0 to 2 the shared GamePublic timers hold the extra time. They are set, not
        // added to, so they stay the same for every customer and drop the extra on later levels.
        int moreTime = GamePublic.current_level < 3 ? GamePublic.more_addtion_time_for_three_first_day : 0;
        // Worked example: with addtion_time 2 on level 1 and an extra 3, the waiting time is 15 s
        // and the food waiting time is 12 s.
        GamePublic.character_waiting_time = 10 + GamePublic.addtion_time + moreTime;
        GamePublic.character_waiting_timeFood = 7 + GamePublic.addtion_time + moreTime;
		// Both branches place the customer just off the right edge and make it Inactive, which
		// sets timeLeft to 0, so an early Update calls updateState and starts the walk in.
		if (PlayGameController.isHelp) {
				timeLeft = GamePublic.character_waiting_time;
				timeLeft = 3;
				this.gameObject.transform.localPosition = getCharacterStartPos (0);	
				updateCharacterState (CharacterState.CharacterInactive);
		} else {
            Debug.Log("Start");
            this.gameObject.transform.localPosition = getCharacterStartPos(0);
							updateCharacterState (CharacterState.CharacterInactive);
				// Outside tutorial mode, the customer marked first waits 3 s after becoming
				// Inactive before walking in.
				if (currentState == CharacterState.CharacterInactive && isFirst == true) {
						timeLeft = 3;
				}
		}

		// Initial drain span for the happy bar: waiting time plus both angry times, for example 15
		// + 5 + 5 = 25 s. Entering Waiting1 replaces it.
		totalWaitingTime = GamePublic.character_waiting_time + GamePublic.character_angry1_time + GamePublic.character_angry2_time;
	}

    /// <summary>
    /// Counter positions for slots 0 to 3, all at height 95 in panel units. An unknown slot returns
    /// Vector3.zero.
    /// </summary>
    public Vector3 getPosCharacter(int index)
    {
        Vector3 pos = Vector3.zero;

        switch (index)
        {
            case 0:
                pos = new Vector3(-338.2f, 95, 0);
                break;
            case 1:
                pos = new Vector3(-91.3f, 95, 0);
                break;
            case 2:
                pos = new Vector3(176.9f, 95, 0);
                break;

            case 3:
                pos = new Vector3(430.8f, 95, 0);
                break;
        }

        return pos;
    }

    /// <summary>
    /// Where the PaidMoney object appears under each slot, at height -18; slots outside 0 to 3 get
    /// the origin.
    /// </summary>
    public Vector3 getPosMoney(int index)
    {
        Vector3 pos = Vector3.zero;
        switch (index)
        {
            case 0:
                pos = new Vector3(-350, -18, 0);
                break;
            case 1:
                pos = new Vector3(-90, -18, 0);
                break;
            case 2:
                pos = new Vector3(165, -18, 0);
                break;
            case 3:
                pos =new Vector3(410, -18, 0);
                break;
        }
        return pos;
    }

	/// <summary>
	/// Finds an x just past the screen edge in NGUI units. Screen width is scaled by activeHeight
	/// over screen height, so 1920x1080 with activeHeight 720 gives 1280. left == 1 then returns x
	/// = -705 and any other value returns 705, both at height 95.
	/// </summary>
	public Vector3 getCharacterStartPos(int left)
	{    
        UIRoot root = GameObject.Find("UI Root").GetComponent <UIRoot> ();

        float sWidth = Screen.width * ((float)root.activeHeight/(float)Screen.height);

        Vector3 pos = Vector3.zero;

        if (left == 1)
        {
            pos = new Vector3(-65 - sWidth / 2, 95, 0);
        }
        else
        {
            pos = new Vector3(65 + sWidth / 2, 95, 0);
        }

		return pos;
	}

	/// <summary>
	/// With isWalking, slots 0 and 1 enter from the left and slots 2 and 3 from the right. The
	/// inner slots 1 and 2 take 3 s instead of 1.5 s. The tween is begun with a zero target and
	/// then given its real from and to. onMoveFinish advances the state when it ends.
	/// </summary>
	public void setCharacterIndex(bool isWalking)
	{
        if (isWalking == true)
        {
            int left = 0;
            if (characterPos <= 1) { left = 1; }
            int speedComing = 1;
            if (characterPos == 1 || characterPos == 2)
            {
                speedComing = 2;
            }
            float timeSpeed = 1.5f * speedComing;
            TweenPosition t = TweenPosition.Begin(this.gameObject, timeSpeed, Vector3.zero);
            t.from = getCharacterStartPos(left);
            t.AddOnFinished(onMoveFinish);
            t.to = getPosCharacter(characterPos);
        }
        else
        {
            // Without walking, the customer snaps to its slot. The state still becomes Walking, so
            // the next updateState moves it on to Waiting.
            this.gameObject.transform.localPosition = getPosCharacter(characterPos);
        }
        // Outside tutorial mode Update skips the Walking state, so the tween's finish callback is
        // what moves the customer on.
        updateCharacterState(CharacterState.CharacterWalking);
	}

	/// <summary>
	/// Tween finish callback; in the Walking state updateState turns the customer to Waiting and
	/// opens the bubble.
	/// </summary>
	public void onMoveFinish()
	{
        updateState();
    }

    public void removeDrinkRequest()
    {
        // Shared flag set on every drink serve for other code to read.
        GamePublic.remove_drink_process_bar = true;
		if (isBoy == true)
		{
			NGUITools.PlaySound(maleEatAudio);
		}
		else
		{
			NGUITools.PlaySound(femaleEatAudio);
		}
        // Drink price is the base price plus the upgrade bonus looked up by the drink object's
        // tag. It is added before the Happy check below, because entering Happy pays typeOfFood
        // out at once.
        if (drinkRequest)
        {
            typeOfFood += (Constants.DRINK_ORI_INGREDIENT_PRICE + GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, drinkRequest.tag));
        }
		Destroy(drinkRequest);
		drinkRequest = null;

        // Served within 15 s of appearing: one extra coin goes into the payment, the shown tip
        // counter and the GamePublic tip total.
        if (timeBonus <= 15)
        {
            typeOfFood++;
            play.TipsCount(1);
            GamePublic.addTip(1);
        }

        // Removes the first object held under child 0, if there is one.
        if (this.transform.GetChild(0).childCount>0)
        {
            NGUITools.Destroy(this.transform.GetChild(0).GetChild(0).gameObject);
        }
		
		// When the food was already served, the bubble goes and the customer turns Happy, which
		// pays through showCoinAnimation.
		if (drinkRequest == null && foodRequest == null)
		{
	        Destroy(bubble);
	        updateCharacterState(CharacterState.CharacterHappyly);
        }

        // Tutorial on level 1 moves to its next step after the drink is served.
        if (PlayGameController.isHelp && GamePublic.current_level == 1)
        {
            play.nextHelpDayTwo();
        }

        // Floating coin label spawned under this customer. It tweens from the origin up 80 units
        // over 0.8 s, replacing the 0.3 s passed to Begin, and onFinishAnimation removes it.
        goldLabel = Instantiate(Resources.Load("Prefab/DollarBonusPrefab"), Vector3.one, Quaternion.identity) as GameObject;
        goldLabel.transform.parent = this.gameObject.transform;
        goldLabel.transform.localScale = Vector3.one;

        goldLabel.transform.localPosition = new Vector3(0, -0);

        TweenPosition goldTween = TweenPosition.Begin(goldLabel, 0.3f, Vector3.zero);
        goldTween.AddOnFinished(onFinishAnimation);
        goldLabel.SetActive(true);
        goldTween.duration = 0.8f;
        goldTween.to = new Vector3(0, 80);

        Debug.Log("TIME BONUSSS"+timeBonus);
        // The tip label rises from (-20, 20) to (-20, 60) over 0.6 s after a 0.1 s delay.
        if (timeBonus<15)
        {
            bonusLabel = Instantiate(Resources.Load("Prefab/Tip100"), Vector3.one, Quaternion.identity) as GameObject;
            bonusLabel.transform.parent = this.gameObject.transform;
            bonusLabel.transform.localScale = Vector3.one;
            bonusLabel.transform.localPosition = new Vector3(-20, 20);
            TweenPosition t = TweenPosition.Begin(bonusLabel, 0.3f, Vector3.zero);
            t.AddOnFinished(onFinishAnimation);
            bonusLabel.SetActive(true);
            t.duration = 0.6f;
            t.delay = 0.1f;
            t.to = new Vector3(-20, 60);

            Debug.Log("VUA DC TIP DRINK NAY::: == "+1);
        }

        // Counts one drink sale toward missions.
        GamePublic.addObjectMission(Constants.TAG_NUMBER_DRINK_GET_SALED, 1);
    }

    /// <summary>
    /// Called by every label tween. It destroys both current labels, so whichever tween ends first
    /// removes both.
    /// </summary>
    void onFinishAnimation()
    {
        Destroy(goldLabel);
        Destroy(bonusLabel);
    }

    /// <summary>
    /// Coroutine started by updateEat once the state is Eat. It shows the joyful sprite and waits
    /// character_waits_for_rewarding seconds. Then it plays the eat or slurp sound and adds the
    /// food price plus any tip to typeOfFood, and it adds stars and clears the food and bubble. The
    /// price must be added before the Happy state pays out.
    /// </summary>
    public IEnumerator removeFoodRequest()
    {
        // Drops the sprite animation on characterTexture so the static joyful sprite set below
        // stays visible.
        Destroy(characterTexture.GetComponent<UI2DSpriteAnimation>());

        Transform goTransform = this.gameObject.transform.GetChild(0);
        GameObject go = goTransform.gameObject;

        // The coin label is created now but only animated after the wait, further down.
        goldLabel = Instantiate(Resources.Load("Prefab/DollarBonusPrefab"), Vector3.one, Quaternion.identity) as GameObject;
        goldLabel.transform.parent = this.gameObject.transform;
        goldLabel.transform.localScale = Vector3.one;
        goldLabel.transform.localPosition = Vector3.zero;
        
        go.GetComponent<UI2DSprite>().sprite2D = Resources.Load("character/character" + characterIndex + "/trangthai/joyful", typeof(Sprite)) as Sprite;
        
        yield return new WaitForSeconds(GamePublic.character_waits_for_rewarding);

        if (isBoy == true)
        {
            // Tags containing "Soup" get the slurp sound instead of the eat sound.
            if (foodRequest.tag.Contains("Soup") == true)
            {
                NGUITools.PlaySound(male_slurp);
            }
            else
            {
                NGUITools.PlaySound(maleEatAudio);
            }
        } else
        {
            if (foodRequest.tag.Contains("Soup") == true)
            {
                NGUITools.PlaySound(female_slurp);
            } 
            else
            {
                NGUITools.PlaySound(femaleEatAudio);
            }
        }

        animationEating();

        // All three BatNho variants cost the drink base price plus the "BatNho" upgrade bonus.
        if (foodRequest.tag == "BatNho-BigSoup" || foodRequest.tag == "BatNho-SmallSoup" || foodRequest.tag == "BatNho")
        {
            typeOfFood += (Constants.DRINK_ORI_INGREDIENT_PRICE + GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, "BatNho"));
        }
        else if (foodRequest.tag == "BatLon")
        {
            // BatLon is priced by its children. Each child tagged with one of seven ingredient
            // names, with any "Salad_" prefix stripped, adds the food base price plus that
            // ingredient's upgrade bonus. "Bakery1" is looked up as "Buns". Example: children
            // Salad_Meat and Salad_Tomato add two such sums.
            int priceSalad = 0;
            int foodIngredientsPrice = Constants.FOOD_ORI_INGREDIENT_PRICE;
            foreach (Transform childItem in foodRequest.transform)
            {
              
                string tagGame = childItem.gameObject.tag;
                if (tagGame.StartsWith("Salad_"))
                {
                    tagGame = tagGame.Replace("Salad_", string.Empty);
                }
                if (tagGame == "Bakery1" || tagGame == "Meat" || tagGame == "Cheese" || tagGame == "Lectuce" || tagGame == "Meat1" || tagGame == "Tomato" || tagGame == "Cucumber")
                {
                    if (tagGame == "Bakery1")
                    {
                        tagGame = "Buns";
                    }
                    priceSalad += foodIngredientsPrice + GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, tagGame);
                    Debug.Log("TAGGG-TIIIIIIIIIII"+ tagGame + " "+ priceSalad.ToString());
                }
                
               
            }
            typeOfFood += priceSalad;

        } else
        {
            //THE REST ARE SANDWHICH
            GamePublic.addObjectMission(Constants.TAG_NUMBER_SANDWHICH_GET_SALED, 1);
            // Same ingredient sum for every other food. Here a child's own tag is rewritten from
            // "Bakery1" to "Buns" on the object itself before the lookup.
            int priceSandwhich = 0;
            int foodIngredientsPrice = Constants.FOOD_ORI_INGREDIENT_PRICE;
            foreach (Transform childItem in foodRequest.transform)
            {

                if (childItem.gameObject.tag == "Bakery1"|| childItem.gameObject.tag == "Meat"|| childItem.gameObject.tag=="Cheese"||childItem.gameObject.tag== "Lectuce"|| childItem.gameObject.tag == "Meat1"|| childItem.gameObject.tag == "Tomato"|| childItem.gameObject.tag == "Cucumber")
                {
                    if(  childItem.gameObject.tag== "Bakery1")
                        {
                    childItem.gameObject.tag = "Buns";
                    }
                    priceSandwhich += foodIngredientsPrice + GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, childItem.gameObject.tag);
                }
               
            }
            Debug.Log("TAGGG-TIIIIIIIIIII:"+ foodRequest.tag  + " = " + priceSandwhich);
            typeOfFood += priceSandwhich;
           
            Debug.Log("TYPE OF FOODDDDDDDDDDDDDDD:SANDHIWHCH:" + typeOfFood);
        }

        // Coin label rises 80 units over 0.6 s; its finish destroys both labels.
        TweenPosition goldTween = TweenPosition.Begin(goldLabel, 0.3f, Vector3.zero);
        goldTween.AddOnFinished(onFinishAnimation);
        goldLabel.SetActive(true);
        goldTween.duration = 0.6f;
        goldTween.to = new Vector3(0,80);

        // Tip tiers: timeBonus 0 to 15 adds 1 to the payment and shows the Tip100 label. Above 15
        // up to 32 adds nothing and shows Tip20. Above 32 there is no label.
        if (timeBonus < 33)
        {
            // Each food family repeats the same tiers. Up to 15 s adds one coin and counts a tip
            // of 1; above 15 s and up to 32 s shows Tip20 and counts a tip of 0.
            if (foodRequest.tag == "BatNho-BigSoup" || foodRequest.tag == "BatNho-SmallSoup" || foodRequest.tag == "BatNho")
            {
                if(timeBonus>=0&&timeBonus<=15)
                {
                    bonusLabel = Instantiate(Resources.Load("Prefab/Tip100"), Vector3.one, Quaternion.identity) as GameObject;
                    bonusLabel.transform.parent = this.gameObject.transform;
                    bonusLabel.transform.localScale = Vector3.one;
                    bonusLabel.transform.localPosition = new Vector3(-20, 20);
                    typeOfFood++;
                    GamePublic.addTip(1);
                    play.TipsCount(1);
                } else if(timeBonus>15&&timeBonus<=32)
                {
                    bonusLabel = Instantiate(Resources.Load("Prefab/Tip20"), Vector3.one, Quaternion.identity) as GameObject;
                    bonusLabel.transform.parent = this.gameObject.transform;
                    bonusLabel.transform.localScale = Vector3.one;
                    bonusLabel.transform.localPosition = new Vector3(-20, 20);
                    typeOfFood = typeOfFood;
                    GamePublic.addTip(0);
                    play.TipsCount(0);
                }
            }
            else if (foodRequest.tag == "BatLon")
            {
                if (timeBonus >= 0 && timeBonus <= 15)
                {
                    bonusLabel = Instantiate(Resources.Load("Prefab/Tip100"), Vector3.one, Quaternion.identity) as GameObject;
                    bonusLabel.transform.parent = this.gameObject.transform;
                    bonusLabel.transform.localScale = Vector3.one;
                    bonusLabel.transform.localPosition = new Vector3(-20, 20);
                    typeOfFood++;
                    GamePublic.addTip(1);
                    play.TipsCount(1);
                } else if (timeBonus > 15 && timeBonus <= 32)
                {
                    bonusLabel = Instantiate(Resources.Load("Prefab/Tip20"), Vector3.one, Quaternion.identity) as GameObject;
                    bonusLabel.transform.parent = this.gameObject.transform;
                    bonusLabel.transform.localScale = Vector3.one;
                    bonusLabel.transform.localPosition = new Vector3(-20, 20);
                    typeOfFood = typeOfFood;
                    GamePublic.addTip(0);
                    play.TipsCount(0);
                }
            }
            else
            {
                if (timeBonus>=0&&timeBonus<=15)
                {
                    bonusLabel = Instantiate(Resources.Load("Prefab/Tip100"), Vector3.one, Quaternion.identity) as GameObject;
                    bonusLabel.transform.parent = this.gameObject.transform;
                    bonusLabel.transform.localScale = Vector3.one;
                    bonusLabel.transform.localPosition = new Vector3(-20, 20);
                    typeOfFood++;
                    GamePublic.addTip(1);
                    play.TipsCount(1);
                    Debug.Log("TYPE OF FOODDDDDDDDDDDDDDD:SANDWEHICH BONUS:" + typeOfFood);
                } else if (timeBonus > 15 && timeBonus <= 32)
                {
                    bonusLabel = Instantiate(Resources.Load("Prefab/Tip20"), Vector3.one, Quaternion.identity) as GameObject;
                    bonusLabel.transform.parent = this.gameObject.transform;
                    bonusLabel.transform.localScale = Vector3.one;
                    bonusLabel.transform.localPosition = new Vector3(-20, 20);
                    typeOfFood = typeOfFood;
                    GamePublic.addTip(0);
                    play.TipsCount(0);
                }
            }

            // Animates the label from this serve, rising 40 units over 0.6 s after a 0.2 s delay.
            if (bonusLabel)
            {
                TweenPosition t = TweenPosition.Begin(bonusLabel, 0.3f, Vector3.zero);
                t.AddOnFinished(onFinishAnimation);
                bonusLabel.SetActive(true);
                t.duration = 0.6f;
                t.delay = 0.2f;
                t.to = new Vector3(-20, 60);
            }
        }

        // Stars by serving speed: 0 to 15 s gives 3, more than 15 and up to 32 gives 2, more than
        // 32 and up to 48 gives 1. Later than that gives none.
        if (timeBonus >= 0 && timeBonus <= 15)
        {
            // Stars are summed on the shared PlayGameController total across all customers.
            PlayGameController.totalStar+=3;
        }
        else if (timeBonus > 15 && timeBonus <= 32)
        {
            PlayGameController.totalStar += 2;
        }
        else if (timeBonus > 32 && timeBonus <= 48)
        {
            PlayGameController.totalStar ++;
        }

        // Cleared before the both-null check below, so a served drink and food together remove the
        // bubble.
        Destroy(foodRequest);
        foodRequest = null;

        // Finds the tutorial hint that addFoodToBubbleRequest names "Help", if one was added.
        Transform helpHint = bubble.transform.FindChild("Help");
        if (helpHint)
        {
            GameObject helpHintObject = helpHint.gameObject;
            if (helpHintObject)
            {
                Destroy(helpHintObject);
            }
        }

        if (drinkRequest == null && foodRequest == null)
        {
            Destroy(bubble);
        }
        Debug.Log("remove Food Request" + PlayGameController.isHelp);
        // Tutorial on levels 3 and 0 advances to its next step after the food is served.
        if (PlayGameController.isHelp)
        {
            switch (GamePublic.current_level)
            {
                case 3:
                    play.nextHelpDayFour();
                    break;
                case 0:
                    Debug.Log("IS TRASHHHHHHHHHHHHHHHHHHHHHHHH2");
                    play.nextHelp();
                    break;
            }
        }
    }

	//Hien tien ket qua khi phuc vu xong

	public void showCoinAnimation()
	{
        // Called on entering Happy. It spawns PaidMoney under the panel at this slot's money
        // position, carrying the slot and the amount. It then adds typeOfFood to both the lifetime
        // and the per-day earnings.
        GamePublic.addObjectMission(Constants.TAG_NUMBER_CUSTOMER_GET_SERVED, 1);

        GameObject paidMoney = Instantiate(Resources.Load("Prefab/PaidMoney"), Vector3.one, Quaternion.identity) as GameObject;
        paidMoney.GetComponent<PaidMoney>().characterPos = characterPos;
        paidMoney.GetComponent<PaidMoney>().tagMoney = typeOfFood;
        paidMoney.transform.parent = panel.transform;
        paidMoney.transform.localScale = Vector3.one;
        paidMoney.transform.localPosition = getPosMoney(characterPos);
        GamePublic.PICK_UP_MONEY = true;
        GamePublic.addTotalMoneyEarn(typeOfFood);
        GamePublic.money_earn_per_day += typeOfFood;
    }

	void Update ()
    {
        // Tutorial mode counts down even while walking. The normal branch below skips the Walking
        // state and leaves movement to the tween.
        if (!isFreeze && GamePublic.currentState == GamePublic.GameState.GameRunning && PlayGameController.isHelp)
        {
            // While the trash tutorial flag is set on level 0, nextHelp is called every frame;
            // entering Happy clears the flag.
            if (GamePublic.current_level == 0 && GamePublic.isTrashHelp == true){
                Debug.Log("IS TRASHHHHHHHHHHHHHHHHHHHHHHHH");
                play.nextHelp();
            }
            // When the timer reaches zero or below, updateState runs on each such frame until the
            // new state sets a fresh timeLeft.
            timeLeft -= Time.deltaTime;
            if (timeLeft<= 0)
            {               
                updateState();
            }

			// The bar drains by deltaTime / totalWaitingTime, so with a span of 25 s it loses 0.04
			// per second; it does not drain during ReadMenu.
			if (happyBar && currentState != CharacterState.CharacterReadMenu) {
				happyBar.value -= Time.deltaTime / totalWaitingTime;
			}
        }
        else if (!isFreeze && GamePublic.currentState == GamePublic.GameState.GameRunning && PlayGameController.isHelp == false && currentState != CharacterState.CharacterWalking)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {
                updateState();
            }

            // The drain rule is the same as in tutorial mode: a full bar empties over
            // totalWaitingTime seconds except while the menu is read.
            if (happyBar && currentState != CharacterState.CharacterReadMenu)
            {
                happyBar.value -= Time.deltaTime / (totalWaitingTime);
            }

            if(currentState==CharacterState.CharacterReadMenu)
            {
                ActiveCount = true;
            }
            // Measures waiting time only after the menu was read, counting Waiting1 and both angry
            // states.
            if (currentState == CharacterState.CharacterWaiting1 || currentState == CharacterState.CharacterAngry1 || currentState == CharacterState.CharacterAngry2)
            {
                if(ActiveCount==true)
                {
                    timeFastest += Time.deltaTime;
                }
            }

            if(currentState ==CharacterState.CharacterHappyly)
            {
                play.addService(timeFastest);
            }

            
        }

        // Grows in every state except Inactive and Walking, whatever isFreeze or the game state
        // is.
        if(currentState!=CharacterState.CharacterInactive&& currentState != CharacterState.CharacterWalking)
        {
            timeBonus += Time.deltaTime;
        }
    }

    /// <summary>
    /// Outside tutorial mode it destroys the bubble and counts a lost customer if Angry2. It hands
    /// the object to play.removePerson and plays the walking animation. It lowers the sprite's
    /// depth by one, reverses this object's tweener back to its start point, and destroys
    /// everything after 5 s.
    /// </summary>
    public void removeCharacter()
    {
        Debug.Log("remove character here");
        // Set first so that no code path after this opens a new bubble for a leaving customer.
        isGoingBack = true;
		if (PlayGameController.isHelp == true)
		{
			if (bubble)
			{
				bubble = bubble;
			}
		}
		else
		{
			if (bubble)
			{
				Destroy(bubble);
			}
            
			if (!PlayGameController.isHelp) {
				if (currentState == CharacterState.CharacterAngry2) {
                    GamePublic.addObjectMission(Constants.TAG_NUMBER_CHARACTER_LOSE, 1);
				}
					play.removePerson(this.gameObject);
					updateCharacterState (CharacterState.CharacterWalking);
                this.transform.FindChild("2D Sprite").GetComponent<UIWidget>().depth--;
                UITweener tweener = GetComponent<UITweener>();

                if (tweener != null)
                {
                    tweener.PlayReverse();
                }
                    
                // Invoked by name, so renaming DestroyCharacter breaks this call silently.
                Invoke("DestroyCharacter",5f);
            }
            
		}
	}

	/// <summary>
	/// Removes the sprite object and then this customer's GameObject.
	/// </summary>
	private void DestroyCharacter()
	{
		Destroy(characterTexture);
		Destroy(gameObject);
	}

	/// <summary>
	/// Transition table run when timeLeft expires or the walk-in tween ends. Angry2 and Happyly
	/// both make the customer leave. Angry2 first calls play.RemovePaidMoney with this customer's
	/// index from play.getPersonIndex before removeCharacter calls play.removePerson.
	/// </summary>
	public void updateState()
	{
		if (currentState == CharacterState.CharacterWaiting) {
					updateCharacterState (CharacterState.CharacterAngry1);
		} else if (currentState == CharacterState.CharacterAngry1) {
					updateCharacterState (CharacterState.CharacterAngry2);
        } else if (currentState == CharacterState.CharacterAngry2 || currentState == CharacterState.CharacterHappyly) {
            if(currentState == CharacterState.CharacterAngry2) {
                play.RemovePaidMoney(play.getPersonIndex(this.gameObject), true);
            }
            removeCharacter ();            
        } else if (currentState == CharacterState.CharacterReadMenu) {
					updateCharacterState (CharacterState.CharacterWaiting1);
		} else if (currentState==CharacterState.CharacterWaiting1)
		{
					updateCharacterState (CharacterState.CharacterAngry1);
        } else if (currentState == CharacterState.CharacterEat) {
			// When eating ends, the item held under child 0 is removed first.
			if (this.transform.GetChild(0).childCount>0)
			{
					NGUITools.Destroy(this.transform.GetChild(0).GetChild(0).gameObject);
			}
            // Level 0 never has a drink to wait for. Outside tutorial mode the drink is not added
            // on level 0, and in tutorial mode the tutorial drink is created only above level 0.
            if (GamePublic.current_level == 0)
            {
                updateCharacterState(CharacterState.CharacterHappyly);
            }
            else
            {
                if (drinkRequest == null)
                {
                    updateCharacterState(CharacterState.CharacterHappyly);
                }
                else
                {
                    // With a drink still owed, the customer goes back to Waiting1. Because
                    // isReadMenu is already true, that entry only restarts the timer and refills
                    // the happy bar.
                    updateCharacterState(CharacterState.CharacterWaiting1);
                }
            }
		} else if (currentState == CharacterState.CharacterWalking)
        {
            updateCharacterState(CharacterState.CharacterWaiting);
        } else if (currentState == CharacterState.CharacterInactive)
        {
            // In tutorial mode the walk in starts only on levels 0 to 3; other levels leave the
            // customer Inactive.
            if (PlayGameController.isHelp == false)
            {
                setCharacterIndex(true);
            } else
            {
                if (GamePublic.current_level == 3 || GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
                {
                    setCharacterIndex(true);
                }
            }
           
        }
    }

    /// <summary>
    /// Order matters: Eat sets the eating timer and the coin sound before the coroutine adds the
    /// price.
    /// </summary>
    public void updateEat()
    {
        updateCharacterState(CharacterState.CharacterEat);
        StartCoroutine(removeFoodRequest());
    }

    /// <summary>
    /// Central state setter. It stores the state and removes child 0's sprite animation before the
    /// case below adds the one for the new state. It also resets timeLeft to that state's duration.
    /// </summary>
    public void updateCharacterState(CharacterState state)
    {
        currentState = state;

        Transform tr2D = this.gameObject.transform.GetChild(0);
        GameObject game2D = tr2D.gameObject;
        UI2DSpriteAnimation anim2D = game2D.GetComponent<UI2DSpriteAnimation>();
        Destroy(anim2D);

        UI2DSprite characterSprite = characterTexture.GetComponent<UI2DSprite>();

        switch (state)
        {
            case CharacterState.CharacterWaiting:
                // Depth 21 draws the active customer above the Inactive depth of 20.
                characterTexture.GetComponent<UI2DSprite>().depth = 21;
                
                timeLeft = GamePublic.character_waiting_time;
                characterSprite.sprite2D = Resources.Load("character/character" + characterIndex + "/trangthai/1-binhthuong/1", typeof(Sprite)) as Sprite;
                
                // Opens the bubble and refills the happy bar; it does nothing once the customer is
                // leaving.
                showBubbleSuggest();
                
                addCharacterWinksAnimation();

                if (PlayGameController.isHelp == true)
                {
                    switch (GamePublic.current_level)
                    {
                        case 0:
                            play.nextHelpDayOne();
                            break;
                            // Tutorial level 3 adds the food request at once and counts tutorial
                            // customers; the fourth one moves the tutorial on.
                            case 3:
                                addFoodToBubbleRequest(true);                                

                            PlayGameController.numberCharacterTutorialDay4 += 1;

                            Debug.Log("YYYYYYYYYYYYYYYYYYYYY:" + PlayGameController.numberCharacterTutorialDay4);

                            if (PlayGameController.numberCharacterTutorialDay4 == 4)
                            {
                                play.nextHelpDayFour();
                            }
                            break;
                    }
                }

                break;
            case CharacterState.CharacterWaiting1:
                // The food waiting timer gets 2 extra seconds when ES2 holds the unlock-power key
                // for type 2 in the current city.
                timeLeft = GamePublic.character_waiting_timeFood;

                if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.current_city + "type" + 2))
                {
                    timeLeft += 2;
                }

                characterSprite.sprite2D = Resources.Load("character/character" + characterIndex + "/trangthai/1-binhthuong/1", typeof(Sprite)) as Sprite;

                Transform trWaiting = this.gameObject.transform.GetChild(0);
                GameObject gameWaiting = trWaiting.gameObject;
                UI2DSpriteAnimation animWaiting = gameWaiting.AddComponent<UI2DSpriteAnimation>();

                // Ten frames at 3 fps give a 3.3 s loop that runs through frames 1 to 6 and back
                // through 2 to 5.
                Sprite[] sprs2D = null;
                sprs2D = new Sprite[10];

                sprs2D[0] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                sprs2D[1] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/2", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                sprs2D[2] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/3", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                sprs2D[3] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/4", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                sprs2D[4] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/5", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                sprs2D[5] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/6", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                sprs2D[6] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/2", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                sprs2D[7] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/3", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                sprs2D[8] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/4", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                sprs2D[9] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/5", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;

                animWaiting.enabled = true;
                animWaiting.framesPerSecond = 3;
                animWaiting.frames = sprs2D;
                animWaiting.Play();

                // In tutorial mode levels 0 and 1 add both tutorial requests on each entry, while
                // level 3 only refills the happy bar.
                if (PlayGameController.isHelp == true)
                {
                    isReadMenu = true;
                    if (GamePublic.current_level == 0)
                    {
                        addDrinkToBubbleRequest(true);
                        addFoodToBubbleRequest(true);
                        play.nextHelpDayOne();
                    }
                    else if (GamePublic.current_level == 1)
                    {
                        addDrinkToBubbleRequest(true);
                        addFoodToBubbleRequest(true);
                        play.nextHelpDayTwo();
                    }

                    if (GamePublic.current_level == 3)
                    {
                        Debug.Log("Vao day kooooooooooooooooooooooooooooo");
                        settingUpHappyBar();
                    }
                }
                else
                {
                    // Requests are added only on the first entry, with no drink on level 0. The
                    // drain span is then recomputed without the read-menu time and the bar
                    // refilled, so it drains over food wait plus both angry times. With 12, 5 and
                    // 5 s that is 22 s.
                    if (isReadMenu == false)
                    {
                        isReadMenu = true;

                        if(GamePublic.current_level != 0)
                        {
                            addDrinkToBubbleRequest(false);
                        }
                        
                        addFoodToBubbleRequest(false);
                        totalWaitingTime = GamePublic.character_readmenu_time + GamePublic.character_waiting_timeFood + GamePublic.character_angry1_time + GamePublic.character_angry2_time;

                        settingUpHappyBar();
                    }
                    totalWaitingTime = GamePublic.character_waiting_timeFood + GamePublic.character_angry1_time + GamePublic.character_angry2_time;

                    settingUpHappyBar();
                    
                }

                break;

            case CharacterState.CharacterAngry1:
                // Ten frames at 2 fps give a 5 s loop that holds one frame and swaps to the second
                // on the ninth.
                characterSprite.sprite2D = Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/1", typeof(Sprite)) as Sprite;
                timeLeft = GamePublic.character_angry1_time;

                Transform trChar2 = this.gameObject.transform.GetChild(0);
                GameObject gameChar2 = trChar2.gameObject;
                UI2DSpriteAnimation animChar2 = gameChar2.AddComponent<UI2DSpriteAnimation>();

                Sprite[] spsAnim2 = null;
                spsAnim2 = new Sprite[10];

                spsAnim2[0] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim2[1] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim2[2] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim2[3] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim2[4] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim2[5] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim2[6] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim2[7] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim2[8] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/2", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim2[9] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/3-cholau/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;

                animChar2.enabled = true;
                animChar2.framesPerSecond = 2;
                animChar2.frames = spsAnim2;
                animChar2.Play();
                // The angry sound is loaded from Resources by path on every entry.
                if (isBoy)
                {
                    AudioClip sound_male_angry_1 = Resources.Load("Sound/male_angry_1", typeof(AudioClip)) as AudioClip;
                    NGUITools.PlaySound(sound_male_angry_1);
                }
                else
                {
                    AudioClip sound_female_angry_1 = Resources.Load("Sound/female_angry_1", typeof(AudioClip)) as AudioClip;
                    NGUITools.PlaySound(sound_female_angry_1);
                }

                // The happy bar keeps its level and only changes its foreground texture.
                changeHappyBarForegroundSpriteTo("happybar_unhappy");
                break;
            case CharacterState.CharacterAngry2:
                if (isBoy)
                {
                    AudioClip sound_male_angry_2 = Resources.Load("Sound/male_angry_2", typeof(AudioClip)) as AudioClip;
                    NGUITools.PlaySound(sound_male_angry_2);
                }
                else
                {
                    AudioClip sound_female_angry_2 = Resources.Load("Sound/female_angry_2", typeof(AudioClip)) as AudioClip;
                    NGUITools.PlaySound(sound_female_angry_2);
                }

                // Same 5 s loop as Angry1 but with the angrier sprites; when the timer runs out
                // the customer leaves.
                characterSprite.sprite2D = Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/1", typeof(Sprite)) as Sprite;
                timeLeft = GamePublic.character_angry2_time;

                Transform trChar1 = this.gameObject.transform.GetChild(0);
                GameObject gameChar1 = trChar1.gameObject;
                UI2DSpriteAnimation animChar1 = gameChar1.AddComponent<UI2DSpriteAnimation>();

                Sprite[] spsAnim1 = null;
                spsAnim1 = new Sprite[10];

                spsAnim1[0] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim1[1] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim1[2] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim1[3] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim1[4] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim1[5] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim1[6] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim1[7] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim1[8] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/2", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim1[9] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/4-noigian/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;

                animChar1.enabled = true;
                animChar1.framesPerSecond = 2;
                animChar1.frames = spsAnim1;
                animChar1.Play();

                changeHappyBarForegroundSpriteTo("happybar_angry");

                break;

            // Entered only from a tap. It plays the menu sound, runs a ten-frame animation once at
            // 6 fps, and waits character_readmenu_time before Waiting1. Outside tutorial mode it
            // refills the happy bar, which Update does not drain during this state.
            case CharacterState.CharacterReadMenu:
                AudioClip sound = Resources.Load("Sound/readmenu", typeof(AudioClip)) as AudioClip;
                NGUITools.PlaySound(sound);

                characterSprite.sprite2D = Resources.Load("character/character" + characterIndex + "/trangthai/2-menu", typeof(Sprite)) as Sprite;
                timeLeft = GamePublic.character_readmenu_time;

                Transform trChar = this.gameObject.transform.GetChild(0);
                GameObject gameChar = trChar.gameObject;
                UI2DSpriteAnimation animChar = gameChar.AddComponent<UI2DSpriteAnimation>();

                Sprite[] spsAnim = null;
                spsAnim = new Sprite[10];

                spsAnim[0] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/2-menu/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim[1] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/2-menu/2", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim[2] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/2-menu/3", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim[3] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/2-menu/4", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim[4] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/2-menu/5", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim[5] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/2-menu/6", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim[6] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/2-menu/6", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim[7] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/2-menu/5", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim[8] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/2-menu/4", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim[9] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/2-menu/3", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;

                animChar.enabled = true;
                animChar.framesPerSecond = 6;
                animChar.frames = spsAnim;
                animChar.Play();
                animChar.loop = false;

                // Stops further taps from restarting the menu.
                realReadMenu = true;
                if (PlayGameController.isHelp == true)
                {
                    if (GamePublic.current_level == 0)
                    {
                        play.nextHelpDayOne();
                    }
                    else if (GamePublic.current_level == 1)
                    {
                        play.nextHelpDayTwo();
                    }
                }
                else
                {
                    settingUpHappyBar();
                }

                break;
            case CharacterState.CharacterHappyly:
                // Pays at once. typeOfFood must already hold the full price, which is why both
                // serve methods add to it before reaching this state.
                showCoinAnimation();

                if(PlayGameController.isHelp && GamePublic.current_level == 0 && GamePublic.isTrashHelp == true){
                    Debug.Log("IS TRASHHHHHHHHHHHHHHHHHHHHHHHH1");
                    play.nextHelp();
                    GamePublic.isTrashHelp = false;
                }

                // When this timer expires, updateState makes the customer leave.
                timeLeft = GamePublic.character_happyly_time;

                //Character Alive Animation
                characterSprite.sprite2D = Resources.Load("character/character" + characterIndex + "/trangthai/happy/1", typeof(Sprite)) as Sprite;

                Transform trChar1_a = this.gameObject.transform.GetChild(0);
                GameObject gameChar1_a = trChar1_a.gameObject;
                UI2DSpriteAnimation animChar1_a = gameChar1_a.AddComponent<UI2DSpriteAnimation>();

                Sprite[] spsAnim1_a = null;
                // Two frames at 1 fps give a 2 s happy loop.
                spsAnim1_a = new Sprite[2];

                spsAnim1_a[0] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/happy/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnim1_a[1] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/happy/2", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;


                animChar1_a.enabled = true;
                animChar1_a.framesPerSecond = 1;
                animChar1_a.frames = spsAnim1_a;
                animChar1_a.Play();

                break;
			case CharacterState.CharacterWalking:
                // Outside tutorial mode Update ignores Walking, so the 1.5 s timer only matters in
                // tutorial mode.
                if (PlayGameController.isHelp == true)
                {
                    timeLeft = 3;
                } else
                {
                    timeLeft = 1.5f;
                }


                Transform anotherTrChar = this.gameObject.transform.GetChild(0);
                GameObject anotherGameChar = anotherTrChar.gameObject;
                UI2DSpriteAnimation anotherAnimChar = anotherGameChar.AddComponent<UI2DSpriteAnimation>();

                Sprite[] spsAnotherAnim = null;
                // Four walking frames at 4 fps give a 1 s step cycle.
                spsAnotherAnim = new Sprite[4];

                spsAnotherAnim[0] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/di-chuyen/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnotherAnim[1] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/di-chuyen/2", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnotherAnim[2] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/di-chuyen/3", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                spsAnotherAnim[3] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/di-chuyen/4", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
                

                anotherAnimChar.enabled = true;
                anotherAnimChar.framesPerSecond = 4;
                anotherAnimChar.frames = spsAnotherAnim;
                anotherAnimChar.Play();
                break;
							// No animation is added here; removeFoodRequest adds the eating one
							// after its wait.
							case CharacterState.CharacterEat:
								AudioClip soundCoin1 = Resources.Load ("Sound/coin_purchase_upgrade", typeof(AudioClip)) as AudioClip;
								NGUITools.PlaySound (soundCoin1);
								timeLeft = GamePublic.character_eating_time;
								break;
							case CharacterState.CharacterInactive:
								// A zero timer makes the next counting Update call updateState and
								// start the walk in.
								timeLeft = 0;

								UI2DSprite inactiveSprite = characterTexture.GetComponent<UI2DSprite> ();
                                // Depth 20 keeps inactive customers behind active ones at 21.
                                inactiveSprite.depth = 20;
								break;
		}
	}

    /// <summary>
    /// Spawns the bubble prefab under mainObject at (24, 110) and refills the happy bar from the
    /// new bubble. A leaving customer gets none.
    /// </summary>
    void showBubbleSuggest()
    {
        if (isGoingBack)
        {
            return;
        }
        NGUITools.PlaySound(showBubbleAudio);
        bubble = Instantiate(Resources.Load("Prefab/BubbleSuggest"), Vector3.zero, Quaternion.identity) as GameObject;
        bubble.transform.parent = this.mainObject.transform;
        bubble.transform.localPosition = Vector3.one;
        bubble.transform.localScale = Vector3.one;
        bubble.transform.localPosition = new Vector3(24, 110, 0);
        bubble.SetActive(true);

        settingUpHappyBar();
    }

    /// <summary>
    /// In tutorial mode a fixed drink prefab is used, only above level 0; otherwise
    /// GamePublic.getDrink chooses it. Any drink is put in the bubble at (-85, -110), scaled 0.45,
    /// at depth 25 so it draws over the bubble.
    /// </summary>
    void addDrinkToBubbleRequest(bool isHelp= false)
    {
        if (isHelp == true)
        {
            if (GamePublic.current_level > 0)
            {
                drinkRequest = Instantiate(Resources.Load("Prefab/Cocacola"), Vector3.zero, Quaternion.identity) as GameObject;
            }

        }
        else
        {
            drinkRequest = GamePublic.getDrink();
        }
        if (drinkRequest)
        {
            // Without a bubble the drink keeps its own parent.
            if (bubble)
            {
                drinkRequest.transform.parent = bubble.transform;
            }
            drinkRequest.transform.localScale = new Vector3(0.45f, 0.45f, 0.6f);
            drinkRequest.transform.localPosition = new Vector3(-85, -110, 0);
            drinkRequest.SetActive(true);

            UIWidget cupWidget = drinkRequest.GetComponent<UIWidget>();
            cupWidget.depth = 25;
        }
    }

    /// <summary>
    /// Opens a bubble if none exists, hides the bubble's menu child and puts the food request at
    /// (-125, -160). Bowls are scaled 0.6 and everything else 0.5. Buns and salads also get a hint
    /// object named "Help" under the bubble.
    /// </summary>
    void addFoodToBubbleRequest(bool isHelp=false)
    {
        if (bubble == null)
        {
            // Unlike showBubbleSuggest, this opens a bubble even for a customer that is leaving.
            showBubbleSuggest1();
            Debug.Log("showBubbleSuggest");
        }

        GameObject bubbleMenu = bubble.transform.FindChild("BubbleMenu").gameObject;
        bubbleMenu.SetActive(false);

        if (isHelp == true)
        {
            // Tutorial level 3 uses a real food pick; other tutorial levels get a fixed Bakery1
            // prefab.
            if (GamePublic.current_level == 3)
            {
                foodRequest = GamePublic.getFood();
            }
            else
            {
                foodRequest = Instantiate(Resources.Load("Prefab/Bakery1"), Vector3.zero, Quaternion.identity) as GameObject;
                foodRequest.name = "Bakery1";
            }
        }
        else {
            foodRequest = GamePublic.getFood();
        }
        foodRequest.transform.parent = bubble.transform;
        if (foodRequest.tag == "BatLon" || foodRequest.tag == "BatNho-BigSoup" || foodRequest.tag == "BatNho-SmallSoup")
        {
            foodRequest.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }
        else
        {
            foodRequest.transform.localScale = new Vector3(0.5f, 0.5f, 0.6f);
        }
        foodRequest.SetActive(true);
        foodRequest.transform.localPosition = new Vector3(-125, -160, 0);

        UIWidget foodWidget = foodRequest.GetComponent<UIWidget>();
        // Depth 25 puts the food over the bubble; a plate added below goes to 30.
        foodWidget.depth = 25;

        GameObject tutorialItem = null;
        // Buns get a plate child whose texture switches to the newest plate saved through ES2, if
        // there is one.
        if (foodRequest.tag == "Buns")
        {
            tutorialItem = Instantiate(Resources.Load("Prefab/HelpFood/Help-" + foodRequest.name), Vector3.zero, Quaternion.identity) as GameObject;

            GameObject plate = Instantiate(Resources.Load("Prefab/Dia"), Vector3.zero, Quaternion.identity) as GameObject;
            if(ES2.Exists(GamePublic.sceneObjectFile+"?tag=newestPlate"))
            {
                plate.GetComponent<UITexture>().mainTexture = Resources.Load("Game Play/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestPlate") + "_display_1") as Texture;
            }
            plate.transform.parent = foodRequest.transform;
            plate.transform.localScale = new Vector3(0.9f, 0.9f, 0);
            plate.transform.localPosition = new Vector3(0, -5,0);

            plate.GetComponent<UIWidget>().depth = (30);
        } else if (foodRequest.name.StartsWith("Salad")==true)
        {
            if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestLargerBowl"))
            {
                string str = ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestLargerBowl") + "_display_1";

                foodRequest.GetComponent<UI2DSprite>().sprite2D =  Resources.Load<Sprite>("Game Play/"+str);
            }
            tutorialItem = Instantiate(Resources.Load("Prefab/HelpFood/Help-" + foodRequest.name), Vector3.zero, Quaternion.identity) as GameObject;
        }

        if (tutorialItem)
        {
            // Named "Help" so removeFoodRequest can find and remove it after serving.
            tutorialItem.name = "Help";
            tutorialItem.transform.parent = bubble.transform;
            tutorialItem.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            tutorialItem.transform.localPosition = new Vector3(-129, -77, 0);
            tutorialItem.SetActive(true);
        }


    }

    /// <summary>
    /// Does nothing without a bubble. It otherwise binds happyBar to the bubble's "HappyBar" child,
    /// fills it and sets the start texture.
    /// </summary>
    void settingUpHappyBar()
    {
        if (bubble != null)
        {
            happyBar = bubble.transform.FindChild("HappyBar").GetComponent<UIProgressBar>();

            happyBar.value = 1;

            changeHappyBarForegroundSpriteTo("happybar_start");
        }
    }

    /// <summary>
    /// Swaps the bar's Foreground texture and leaves its value alone; it does nothing when no bar
    /// is bound.
    /// </summary>
    void changeHappyBarForegroundSpriteTo(string spriteName)
    {
        if (happyBar)
        {
            happyBar.transform.FindChild("Foreground").GetComponent<UITexture>().mainTexture = Resources.Load("Game Play/" + spriteName) as Texture;
        }
    }

    /// <summary>
    /// EasyTouch tap handler. A tap inside mainObject's screen rect clicks, unless walking. It
    /// opens the menu only before the requests were added and before the menu was read.
    /// </summary>
    void On_SimpleTap(Gesture gesture)
    {
        if (gesture.IsInRect(NGUIObjectToRect(mainObject), false))
        {
            if(currentState!=CharacterState.CharacterWalking)
            {
                GamePublic.soundClick();
            }


            if (!isReadMenu && currentState != CharacterState.CharacterWalking) {
					if (!realReadMenu) {
						updateCharacterState (CharacterState.CharacterReadMenu);
					}
            }
        }
    }

    /// <summary>
    /// Projects the widget's world bounds through the camera that renders its layer, giving a
    /// screen rect from the lower-left to the upper-right corner.
    /// </summary>
    private Rect NGUIObjectToRect(GameObject go)
    {
        Camera cam = NGUITools.FindCameraForLayer(go.layer);
        Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);

        Vector3 min = cam.WorldToScreenPoint(bounds.min);
        Vector3 max = cam.WorldToScreenPoint(bounds.max);

        return new Rect(min.x, min.y, (max.x - min.x), (max.y - min.y));
    }

    void showBubbleSuggest1()
    {
        NGUITools.PlaySound(showBubbleAudio);
        bubble = Instantiate(Resources.Load("Prefab/BubbleSuggest"), Vector3.zero, Quaternion.identity) as GameObject;
        bubble.transform.parent = this.mainObject.transform;
        bubble.transform.localPosition = Vector3.one;
        bubble.transform.localScale = Vector3.one;
        bubble.transform.localPosition = new Vector3(24, 110, 0);
        bubble.SetActive(true);

        settingUpHappyBar();
    }

    void OnEnable()
    {
        // Subscribed on enable and removed on both disable and destroy, so a hidden or destroyed
        // customer gets no taps.
        EasyTouch.On_SimpleTap += On_SimpleTap;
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
        // Removing a handler that is not subscribed does nothing, so a second call from OnDestroy
        // is harmless.
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }

    /// <summary>
    /// Coroutine that pauses this customer's timers and bar drain for the given number of seconds;
    /// timeBonus keeps growing meanwhile.
    /// </summary>
    public IEnumerator freezeCharacter(int seconds)
    {
        this.isFreeze = true;

        yield return new WaitForSeconds(seconds);

        this.isFreeze = false;
    }

    /// <summary>
    /// Idle wink for the Waiting state: 13 frames at 1 fps run through frames 1 to 6, hold 6 for
    /// three frames, then go back to 1, a 13 s loop.
    /// </summary>
    protected void addCharacterWinksAnimation()
    {
        UI2DSpriteAnimation animation = gameObject.transform.GetChild(0).gameObject.AddComponent<UI2DSpriteAnimation>();
        Sprite[] sprites = new Sprite[13];

        sprites[0] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[1] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/2", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[2] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/3", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[3] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/4", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[4] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/5", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[5] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/6", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[6] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/6", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[7] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/6", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[8] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/5", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[9] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/4", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[10] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/3", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[11] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/2", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[12] = Instantiate(Resources.Load("character/character" + characterIndex + "/trangthai/nhay-mat/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;

        animation.enabled = true;
        animation.framesPerSecond = 1;
        animation.frames = sprites;
        animation.Play();
    }

    /// <summary>
    /// Three eating frames at 6 fps loop every 0.5 s; removeFoodRequest adds this after its wait.
    /// </summary>
    protected void animationEating()
    {
        UI2DSpriteAnimation animation = gameObject.transform.GetChild(0).gameObject.AddComponent<UI2DSpriteAnimation>();
        Sprite[] sprites = new Sprite[3];
        sprites[0] = Instantiate(Resources.Load("character/character" + characterIndex + "/an/1", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[1] = Instantiate(Resources.Load("character/character" + characterIndex + "/an/2", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;
        sprites[2] = Instantiate(Resources.Load("character/character" + characterIndex + "/an/3", typeof(Sprite)), Vector3.one, Quaternion.identity) as Sprite;

        animation.enabled = true;
        animation.framesPerSecond = 6;
        animation.frames = sprites;
        animation.Play();
    }

    protected void removeCharacterAnimation()
    {
        // Removes the sprite animation from child 0 through NGUITools.
        NGUITools.Destroy(gameObject.transform.GetChild(0).gameObject.GetComponent<UI2DSpriteAnimation>());
    }
}
