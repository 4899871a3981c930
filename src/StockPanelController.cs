/*
 * Slide-up restock panel. Start disables dock items whose food is not in the level and looks up
 * the dock and fast-buy buttons, and Update enables or limits those buttons each frame depending
 * on help mode. toggleDialog and hiddenDialog tween the panel between y -770 (hidden) and -269.4
 * (shown), updateContent totals the selected item prices into the label, and the buy methods start
 * each selected item's timer and charge coins or a gem. While PlayGameController.isHelp is set,
 * the playGameController.helpb step decides what can be pressed, and several calls advance the
 * help with nextHelpDayThree.
 */
using UnityEngine;
using System.Collections.Generic;

public class StockPanelController : MonoBehaviour
{


    public bool isExpand;
    float startY;
    float endY;

    public UILabel totalPriceLabel;

    public PlayGameController playGameController;

    public GameObject dockItem1;
    public GameObject dockItem2;
    public GameObject dockItem3;
    public GameObject dockItem4;

    public GameObject buy1;
    public GameObject buy2;
    public GameObject buy3;

    // Use this for initialization
    void Start()
    {
        // Hidden and shown heights for the tweens; the panel starts collapsed.
        startY = -770;
        endY = -269.4f;
        isExpand = false;

        List<string> listActive = GamePublic.activeFoodInlevel();

        foreach (Transform child in gameObject.transform)
        {
            // Only children named DockItem... are checked; a tag missing from the level's active
            // foods disables that item.
            if (child.gameObject.name.StartsWith("DockItem"))
            {
                if (!listActive.Contains(child.gameObject.tag))
                {
                    StockItemManager itemManager = child.gameObject.GetComponent<StockItemManager>();
                    itemManager.setDisableItem();
                }
            }
        }

        // These lookups replace any inspector values, so the paths must match the scene.
        dockItem1 = GameObject.Find("UI Root/Camera/Panel/StockPanel/DockItem1");
        dockItem2 = GameObject.Find("UI Root/Camera/Panel/StockPanel/DockItem2");
        dockItem3 = GameObject.Find("UI Root/Camera/Panel/StockPanel/DockItem3");
        dockItem4 = GameObject.Find("UI Root/Camera/Panel/StockPanel/DockItem4");
        buy3 = GameObject.Find("UI Root/Camera/Panel/StockPanel/BigDockItem/Buy3");

    }

    public void Update()
    {
        // Runs every frame: help mode disables all slow and fast buttons, then re-enables
        // dockItem1 at step 2 or Buy3 at step 3.
        if (PlayGameController.isHelp)
        {
            //slow
            dockItem1.GetComponent<UIButton>().isEnabled = false;
            dockItem2.GetComponent<UIButton>().isEnabled = false;
            dockItem3.GetComponent<UIButton>().isEnabled = false;
            dockItem4.GetComponent<UIButton>().isEnabled = false;

            //fast
            buy3.GetComponent<UIButton>().isEnabled = false;

            if (playGameController.helpb == 2)
            {
                dockItem1.GetComponent<UIButton>().isEnabled = true;
            }
            else if (playGameController.helpb == 3)
            {
                buy3.GetComponent<UIButton>().isEnabled = true;
            }
        }
        else
        {
            //slow
            dockItem1.GetComponent<UIButton>().isEnabled = true;
            dockItem2.GetComponent<UIButton>().isEnabled = true;
            dockItem3.GetComponent<UIButton>().isEnabled = true;
            dockItem4.GetComponent<UIButton>().isEnabled = true;

            //fast
            buy3.GetComponent<UIButton>().isEnabled = true;
        }

        // Once the game is over, the panel is pushed down every frame.
        if (GamePublic.currentState == GamePublic.GameState.GameOver)
        {
            hiddenDialog();
        }
    }

	public void hiddenDialog()
    {
        // During help the panel stays open until step 17.
        if (PlayGameController.isHelp && playGameController.helpb < 17)
        {
            return;
        }

        isExpand = false;

        // Tweens from the current position to startY over 0.3 seconds, keeping x.
        TweenPosition animation = TweenPosition.Begin(gameObject, 0.3f, gameObject.transform.localPosition);
        animation.to = new Vector3(gameObject.transform.localPosition.x, startY);

        animation.AddOnFinished(onFinishAnimation);
    }

    public void toggleDialog()
    {

        // Outside help the panel can always toggle; during help only at step 1. In both cases the
        // game must be running.
        if ((PlayGameController.isHelp && playGameController.helpb == 1) || !PlayGameController.isHelp)
        {

            if (GamePublic.currentState == GamePublic.GameState.GameRunning)
            {                
                if (isExpand)
                {
                    hiddenDialog();

                }
                else
                {
                    Debug.Log("show stockkkkk");
                    isExpand = true;

                    TweenPosition animation = TweenPosition.Begin(gameObject, 0.3f, gameObject.transform.localPosition);
                    animation.AddOnFinished(onFinishAnimation);
                    animation.to = new Vector3(gameObject.transform.localPosition.x, endY);

                    // Opening the panel at help step 1 moves the tutorial on.
                    if (playGameController.helpb == 1)
                    {
                        playGameController.nextHelpDayThree();
                    }
                }
            }
        }
    }

    //Call when click buy button
    public void buySlow()
    {
        Debug.Log("buy slow");

        int totalPrice = 0;

        // Every child carrying a StockItemManager is bought if it is selected; in help mode
        // nothing is bought and the tutorial just advances.
        if (PlayGameController.isHelp == false)
        {
            foreach (Transform child in gameObject.transform)
            {
                StockItemManager stockItemManager = child.gameObject.GetComponent<StockItemManager>();

                if (stockItemManager)
                {
                    if (stockItemManager.isSelect)
                    {
                        stockItemManager.BuyItem(StockItemManager.kTypeTimeMode.kTimeSlow);
                        totalPrice = totalPrice + stockItemManager.price;
                    }

                }
            }


            hiddenDialog();
        }
        else
        {
            playGameController.nextHelpDayThree();
            hiddenDialog();
        }
    }

    public void buyFastWithCoin()
    {
        Debug.Log("buy fast");

        double totalPrice = 0;

        bool isBuy = false;

        if (PlayGameController.isHelp == false)
        {
            // At least one gem is needed. One gem is charged per purchase however many items were
            // selected, and the sum of the selected prices is taken as coins: two selected items
            // at 3 and 5 cost one gem and 8 coins.
            if (GamePublic.getGems() >= 1)
            {
                foreach (Transform child in gameObject.transform)
                {
                    if (checkisFoodItem(child.gameObject))
                    {
                        StockItemManager stockItemManager = child.gameObject.GetComponent<StockItemManager>();

                        if (stockItemManager.isSelect)
                        {
                            stockItemManager.BuyItem(StockItemManager.kTypeTimeMode.kTimeFast);
                            totalPrice += stockItemManager.price;
                            isBuy = true;

                        }
                    }
                }
                if (isBuy)
                {
                    GamePublic.addGems(-1);
                    isBuy = false;
                }
                playGameController.addCoin((int)-totalPrice);
            }
            else
            {
                playGameController.addCoin((int)-totalPrice);
                // Without a gem, a notice popup is placed at the centre of the main panel.
                GameObject popupNoti = (GameObject)Instantiate(Resources.Load("Prefab/PopupOverGems"), Vector3.zero, Quaternion.identity);
                GameObject panel = GameObject.Find("UI Root/Camera/Panel");
                popupNoti.transform.parent = panel.transform;
                popupNoti.SetActive(true);
                popupNoti.transform.localScale = Vector3.one;
                popupNoti.transform.localPosition = Vector3.zero;
            }
            hiddenDialog();
        }
        else
        {
            playGameController.nextHelpDayThree();
            hiddenDialog();
        }
    }

    /// <summary>
    /// A child counts as a food item when its tag appears in GamePublic.foodItem(); such children
    /// are expected to carry a StockItemManager.
    /// </summary>
    bool checkisFoodItem(GameObject foodItem)
    {
        return GamePublic.foodItem().Contains(foodItem.tag);
    }

    void onFinishAnimation()
    {
    }

    public void updateContent()
    {
        Debug.Log("update content");

        int totalPrice = 0;

        foreach (Transform child in gameObject.transform)
        {

           
            
            if (checkisFoodItem(child.gameObject))
            {
                StockItemManager stockItemManager = child.gameObject.GetComponent<StockItemManager>();

                if (stockItemManager.isSelect)
                {
                    totalPrice = totalPrice + stockItemManager.price;
                }
            }
        }

        // Selected prices of 3 and 5 give the label "$8".
        totalPriceLabel.text = string.Format("${0}", totalPrice);

        Debug.Log("Help BBBBBBBBBBBBB:" + playGameController.helpb);
        // Selecting an item at help step 2 advances the tutorial.
        if (PlayGameController.isHelp && playGameController.helpb == 2)
        {
            
            playGameController.nextHelpDayThree();

        
        }
    }

}
