/*
 * One restock item: selecting it toggles its marker and refreshes the parent StockPanel totals,
 * and BuyItem starts a slow or fast timer that Update drives. Update fills the progress bar while
 * the timer runs. At zero it restocks the matching Food entry and, outside help mode, turns off
 * the restock button unless some active food still has one piece or fewer.
 */
using UnityEngine;
using System.Collections.Generic;

public class StockItemManager : MonoBehaviour
{
    /// <summary>
    /// Found by name among this object's children at start.
    /// </summary>
    private UIProgressBar progressBar;

    public int price;

    public bool isSelect;
    public GameObject select_item_Object;

    /// <summary>
    /// Seconds left on the current purchase; timeBuy keeps the starting duration for the fill
    /// fraction.
    /// </summary>
    private float timeLeft;
    private float timeBuy;
    private bool isBuy;

    public bool isDisableItem;

    // Use this for initialization
    void Start()
    {
        isBuy = false;
        isSelect = false;
        progressBar = gameObject.transform.FindChild("Progress Bar").gameObject.GetComponent<UIProgressBar>();

    }

    /// <summary>
    /// Removes every child except the progress bar and blocks later selection; it is called for
    /// items whose food is not in the level.
    /// </summary>
    public void setDisableItem()
    {
        Debug.Log("set Disable ITEM true:" + gameObject.name);
        foreach (Transform child in gameObject.transform)
        {                     
            if (child.gameObject.name != "Progress Bar")
            {
                Destroy(child.gameObject);
            }
        }
        isDisableItem = true;

    }


    public enum kTypeTimeMode
    {
        kTimeSlow,
        kTimeFast
    };

    public void BuyItem(kTypeTimeMode timemode)
    {
        if (timemode == kTypeTimeMode.kTimeSlow)
        {
            timeLeft = GamePublic.time_buy_slow;
        }
        else
        {
            timeLeft = GamePublic.time_buy_fast;
        }
        // Keeps the full duration as the divisor for the progress bar.
        timeBuy = timeLeft;

        isBuy = true;

        // The buyers call this only for selected items, so the toggle clears the selection and
        // refreshes the panel total.
        toggleSelectItem();
    }

    public void toggleSelectItem()
    {

        Debug.Log("TTTTTTTTTTTTTTTTTTTTTTTTTTTT");

        GamePublic.soundClick();        

        // The click sound plays even for a disabled item, but its selection never changes.
        if (isDisableItem)
        {
            return;
        }
        if (!isSelect)
        {
            isSelect = true;
            select_item_Object.SetActive(true);
        }
        else
        {
            isSelect = false;
            select_item_Object.SetActive(false);
        }

        // Only items placed directly under StockPanel refresh the panel totals.
        if (gameObject.transform.parent.gameObject.name == "StockPanel")
        {
            StockPanelController stockpanel = gameObject.transform.parent.gameObject.GetComponent<StockPanelController>();

            stockpanel.updateContent();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isBuy)
        {
            timeLeft -= Time.deltaTime;

            if (timeLeft <= 0)
            {
                isBuy = false;
                progressBar.value = (0);
                timeLeft = 0;

                //Check is order up

                bool checkUpOrder = false;

                GameObject foodPanel = GameObject.Find("UI Root/Camera/Panel/Food");
                // The Food child with this item's tag is the one restocked.
                GameObject foodObject = foodPanel.transform.FindChild(gameObject.tag).gameObject;

                if (foodObject)
                {
                    FoodItemManager foodItemManager = foodObject.GetComponent<FoodItemManager>();

                    foodItemManager.activeAllItem();
                }

                List<string> lsActiveFoodInLevel = GamePublic.activeFoodInlevel();

                foreach (string foodTag in lsActiveFoodInLevel)
                {
                    GameObject tempFoodObject = foodPanel.transform.FindChild(foodTag).gameObject;

                    if (tempFoodObject)
                    {
                        FoodItemManager tempFoodItemManager = tempFoodObject.GetComponent<FoodItemManager>();

                        // A single food with at most one active piece keeps the restock button on.
                        if (tempFoodItemManager.getActiveChildCount() <= 1)
                        {
                            checkUpOrder = true;
                            Debug.Log(tempFoodObject.name + ": is less than 1 peace");
                            break;
                        }

                    }
                }

                Debug.Log("active button restock: " + checkUpOrder);

                // During help the restock button is left as it is.
                if (PlayGameController.isHelp == false)
                {
                    if (checkUpOrder == false)
                    {
                        PlayGameController playGameController = GameObject.Find("PlayGameController").GetComponent<PlayGameController>();

                        playGameController.activeButtonRestock(false);
                    }
                }
            }
            else
            {
                // Fill fraction of the slow or fast duration bought: with 10 s and 4 s left, the
                // bar shows 0.6.
                progressBar.value = (1 - timeLeft / timeBuy);
            }
        }
    }


}
