/*
 * Drives the food-court screen: on start it reads saved tutorial flags to decide which lock
 * overlays, guide panels and next button are visible, shows total money earned, and fills three
 * upgrade-progress labels. Update recomputes progress every frame while
 * GamePublic.command_update_shop is true, and Start clears that flag first. Button handlers play
 * the click sound and load prefabs (mission, upgrade or shop) under the shared "UI
 * Root/Camera/Panel" object. The guided tutorial moves from the first guide to the second through
 * showSecondGuide, which awards coins and blocks the other buttons.
 */
using UnityEngine;

public class FoodCourtController : MonoBehaviour {

	/// <summary>
	/// Cached in Start and handed to GamePublic.playButton, so Start must run before playButton is
	/// clicked.
	/// </summary>
	GameObject panel;
	public GameObject goalObj;
	
	public UILabel lblMoneyEarn;
	public UILabel lblProgressFood;
	public UILabel lblProgressDrink;
	public UILabel lblProgressKichen;
	public GameObject lockerFood;
	public GameObject lockerDrink;
	public GameObject lockerKitchen;
	public GameObject lockerEarn;
	public GameObject prevenClickDrink;
	public GameObject prevenClickKitchen;
	public GameObject prevenClickPlay;
	public GameObject prevenClickCancel;

	public GameObject FoodCourtGuideOne;
	public GameObject FoodCourtGuideTwo;
	public GameObject blurBackGround;	
	public GameObject nextBtn;
	
	// Use this for initialization
	void Start () {
		GamePublic.command_update_shop = false;
		        panel = GameObject.Find("UI Root/Camera/Panel");
				Debug.Log("MAX DAYYYYYYYYYYYYYYYYYYYYY::" + GamePublic.getCurrentDayUnlocked());
				Debug.Log("MAX DAYYYYYYYYYYYYYYYYYYYYY::" + GamePublic.isSaveSomething(Constants.IS_SHOW_FOODCOURT_AFTER_DAY6));
				Debug.Log("MAX DAYYYYYYYYYYYYYYYYYYYYY::" + GamePublic.isSaveSomething(Constants.WATCH_FOODCOURT_TUTORIAL));
				
				// After the day-6 flag is saved but before the tutorial is watched, the lock
				// overlays are hidden and the next button is shown, leaving the first guide as the
				// scene has it. In every other case the first guide is hidden, so lock overlays
				// stay up only when neither flag is saved.
				if(GamePublic.isSaveSomething(Constants.IS_SHOW_FOODCOURT_AFTER_DAY6) && !GamePublic.isSaveSomething(Constants.WATCH_FOODCOURT_TUTORIAL) ){

                    if(lockerFood){
                    	lockerFood.SetActive(false);
                    }

                    if(lockerDrink){
                    	lockerDrink.SetActive(false);	
					}
					
					if(lockerKitchen){
                    	lockerKitchen.SetActive(false);	
					}
					if(lockerEarn){
                   		 lockerEarn.SetActive(false);
					}
					

					if(nextBtn){
						nextBtn.SetActive(true);
					}
					
				}else if(FoodCourtGuideOne){
					FoodCourtGuideOne.SetActive(false);
				}

				// Once the tutorial has been watched, the guide and all lock overlays are hidden
				// on every later visit.
				if(GamePublic.isSaveSomething(Constants.WATCH_FOODCOURT_TUTORIAL)){
					
					if(FoodCourtGuideOne){
						FoodCourtGuideOne.SetActive(false);	
					}

					if(lockerFood){
						lockerFood.SetActive(false);	
					}

					if(lockerDrink){
						lockerDrink.SetActive(false);	
					}

					if(lockerKitchen){
						lockerKitchen.SetActive(false);	
					}
					
					if(lockerEarn){
						lockerEarn.SetActive(false);	
					}
				}

				if(lblMoneyEarn){
		          lblMoneyEarn.text = GamePublic.getTotalMoneyEarn()+ string.Empty;
				}

		updateProgress();
	}

	/// <summary>
	/// Each food and drink ingredient counts as four upgrade steps. For example, three foods at
	/// levels 1, 2 and 4 give 7 of 12, which rounds to 58%. Kitchen progress is the saved
	/// kitchen-upgrade count out of 40, so 10 shows 25%.
	/// </summary>
	private void updateProgress(){

		int totalIngredient =0;
		int currentIngredient=0;
		string [] food = GamePublic.bakeryFomula2().ToArray();
		foreach(string child in food){
			int upgradeLevel = GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT,child);
			currentIngredient += upgradeLevel;
			totalIngredient +=4;
		}

		
		int totalIngredientDrink =0;
		int currentIngredientDrink=0;
		string [] drink = GamePublic.getDrinkAll().ToArray();
		foreach(string child in drink){
			int upgradeLevel = GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT,child);
			currentIngredientDrink += upgradeLevel;
			totalIngredientDrink +=4;
		}

		if(lblProgressFood){
			lblProgressFood.text = ""+(Mathf.Round((float)currentIngredient/(float)totalIngredient*100))+"%";
		}

		if(lblProgressDrink){
			lblProgressDrink.text = ""+(Mathf.Round((float)currentIngredientDrink/(float)totalIngredientDrink*100))+"%";
		}
                           
        if(lblProgressKichen){
			lblProgressKichen.text = ""+(Mathf.Round(GamePublic.getObjectMission(Constants.NUMBER_KITCHEN_UPGRADE)/40f*100))+"%";
		}
    }
    
    /// <summary>
    /// This flag is not cleared here, so progress is rebuilt on every frame for as long as it stays
    /// true.
    /// </summary>
    void Update(){
    	
		if(GamePublic.command_update_shop){
			updateProgress();
		}
	}

	public void openMission(){
		GamePublic.soundClick();  
        // Mission panel is drawn at depth 18 so it sits above this screen, scaled to 90% and
        // centred on the shared panel.
        GameObject missionPanel = Instantiate(Resources.Load("Prefab/Mission"),Vector3.zero,Quaternion.identity) as GameObject;
		GameObject Panel = GameObject.Find("UI Root/Camera/Panel") ;
		missionPanel.GetComponent<UIPanel>().depth = 18;
        missionPanel.transform.parent = Panel.transform;
		missionPanel.SetActive(true);
		missionPanel.transform.localScale = new Vector3(0.9f,0.9f,1);
		missionPanel.transform.localPosition = new Vector3(0f,0f);
	}

	public void openShopPanel()
	{

		if(FoodCourtGuideTwo){
						FoodCourtGuideTwo.SetActive(false);	
					}

		// The help flag passed to the upgrade panel is true only after the tutorial has been
		// watched.
		if(GamePublic.isSaveSomething(Constants.WATCH_FOODCOURT_TUTORIAL))
		{

			if(FoodCourtGuideTwo){
						FoodCourtGuideTwo.SetActive(false);	
					}
					
			GamePublic.isFoodCourtHelp = true;
		}else{
			GamePublic.isFoodCourtHelp = false;
		}

		// The tag of the clicked button picks the upgrade tab: food 1, drink 2, kitchen 3. Any
		// other tag keeps the tab that was last set.
		switch(UIButton.current.tag)
		{
		case "DrinkUpgrade":
			GamePublic.TAB_UPGRADE_ACTIVE = 2;
			break;
		case "FoodUpgrade":
			GamePublic.TAB_UPGRADE_ACTIVE = 1;
			break;
		
		case "KitchenUpgrade":
			GamePublic.TAB_UPGRADE_ACTIVE = 3;
			break;
		default:
			break;
		}

		GamePublic.soundClick();  
        GameObject powerPanel = Instantiate(Resources.Load("Prefab/PowerPanel"),Vector3.zero,Quaternion.identity) as GameObject;
		GameObject Panel = GameObject.Find("UI Root/Camera/Panel") ;
        powerPanel.transform.parent = Panel.transform;
		powerPanel.SetActive(true);
		powerPanel.transform.localScale = new Vector3(0.8f,0.8f,1);
		powerPanel.transform.localPosition = new Vector3(0f,0f);
	}

	public void Shopnew()
	{
		GamePublic.soundClick();  
        GameObject shopPanel = Instantiate(Resources.Load("Prefab/Shopnew"),Vector3.zero,Quaternion.identity) as GameObject;
		GameObject Panel = GameObject.Find("UI Root/Camera/Panel") ;
        shopPanel.transform.parent = Panel.transform;
		shopPanel.SetActive(true);
		shopPanel.transform.localScale = new Vector3(0.93f,0.93f,1);
		
		shopPanel.transform.localPosition = new Vector3(0f,0f);
	}

	public void closeButton(){
		GamePublic.soundClick();  
		// Destroys the whole food-court screen, not just the button.
		Destroy(gameObject);
	}

	public void playButton(){
		GamePublic.playButton(panel);
	}
	
	/// <summary>
	/// Not null-checked, so all four blocker objects must be assigned in the inspector before the
	/// second guide is shown.
	/// </summary>
	private void preventClickWhileGuiding(){
           prevenClickDrink.SetActive(true);
		   prevenClickKitchen.SetActive(true);
		   prevenClickPlay.SetActive(true);
		   prevenClickCancel.SetActive(true);
	  }
	/// <summary>
	/// Second tutorial step: hides the next button, grants 500 coins, raises the click blockers and
	/// the blurred backdrop, and swaps the first guide for the second.
	/// </summary>
	public void showSecondGuide(){
          
		  if(nextBtn){
          	 nextBtn.SetActive(false);
		  }

		   GamePublic.addCoins(500);
		   preventClickWhileGuiding();

          if(blurBackGround){
          	blurBackGround.SetActive(true);	
		  }

          if(FoodCourtGuideOne){
          	 FoodCourtGuideOne.SetActive(false);
          }
          if(FoodCourtGuideTwo){
          	 FoodCourtGuideTwo.SetActive(true);
          }
          
    }

    public void clickNextHelpButton(){
        showSecondGuide();
    }
}
