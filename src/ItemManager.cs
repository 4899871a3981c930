/*
 * A single stock dock that holds at most three drinks or supplies, counting the items ready plus
 * the orders queued. BuyItem queues an order and, if no countdown is running, starts one of
 * GamePublic.itemBuy_time seconds. Update runs that countdown only while no item is ready; it
 * fills the progress bar and, when time runs out, adds one item through updateNumitem, takes one
 * order off the queue and restarts the countdown if more are waiting. When no countdown is
 * running, Update shows the bar full or empty and, for the two drink docks, swaps the cup texture.
 * The behaviour branches on gameObject.name, and Start caches textures and effect objects by child
 * index, so the order of children in the hierarchy matters.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
	/// <summary>
	/// Items ready to use. Update produces a new one only while this is zero, so a waiting item
	/// pauses the queue.
	/// </summary>
	public int numItem;
	public bool isBuy;
	/// <summary>
	/// Orders still waiting. Together with numItem it is capped at 3 by BuyItem.
	/// </summary>
	public int numOrderItem;
	public UIProgressBar progressBar;
	
	/// <summary>
	/// Seconds left on the order now in progress.
	/// </summary>
	float	timeLeft;
	
	/// <summary>
	/// Set by setDisableItem. BuyItem then ignores every call.
	/// </summary>
	public bool isDisableItem;
	void Start ()
	{
		numItem = 0;
		numOrderItem = 0;
		isBuy = false;
		// Shared flag that Update also clears whenever a drink dock is empty.
		GamePublic.remove_drink_process_bar = false;
        switch (gameObject.name)
        {
            case "DockItem1":
                //toi thang coffe
                textureCoffeEmpty = this.gameObject.transform.GetChild(2).gameObject.GetComponent<UITexture>().mainTexture;
                textureCoffeFull = Resources.Load("StockMenu/coffefull") as Texture;
                
                // The first child of child 0 is the pouring effect. It stays hidden until a
                // countdown is running.
                coffeDrop = this.gameObject.transform.GetChild(0).GetChild(0).gameObject;
                coffeDrop.SetActive(false);
                break;
            case "DockItem3":
                //toi thang coca
                textureCocaEmpty = this.gameObject.transform.GetChild(2).gameObject.GetComponent<UITexture>().mainTexture;
                textureCocaFull = Resources.Load("StockMenu/coca-full") as Texture;
                
                cocaDrop = this.gameObject.transform.GetChild(0).GetChild(0).gameObject;
                cocaDrop.SetActive(false);
                break;
        }
		// Called with 0, so no ready sound plays. progressBar is still unset here, so the count
		// label text is left as it is.
		updateNumitem (numItem);
		// Update reads this bar every frame, in both of its branches.
		progressBar = gameObject.transform.FindChild ("Progress Bar").gameObject.GetComponent<UIProgressBar> ();
	}
	/// <summary>
	/// Strips every child except the progress bar and marks the dock disabled so no further orders
	/// are accepted.
	/// </summary>
	public void setDisableItem(){
		foreach(Transform child in gameObject.transform){
			if(child.gameObject.name!="Progress Bar"){
				Destroy(child.gameObject);
			}
		}
		isDisableItem = true;
	}
	/// <summary>
	/// Plays the ready sound for any positive count, then stores the count. The label text is
	/// cleared only once progressBar has been assigned.
	/// </summary>
	public void updateNumitem(int num){
		if (num > 0) {
			AudioClip readyClip = Resources.Load ("Sound/drink_ready", typeof(AudioClip)) as AudioClip;
			NGUITools.PlaySound (readyClip);
		}
		numItem = num;
		UILabel countLabel = gameObject.transform.FindChild ("countLabel").gameObject.GetComponent<UILabel> ();
		if (progressBar) {
			countLabel.text = string.Empty;
		}
	}
	public void BuyItem(){
		if (isDisableItem)
			return;
		// Rejects an order that would exceed three in total. For example, numItem 1 plus
		// numOrderItem 2 gives 3, so the order is dropped.
		if (numItem + numOrderItem >= 3)
			return;
		numOrderItem++;
		// A countdown already running is left alone, and the new order simply waits in
		// numOrderItem.
		if (isBuy == false) {
			timeLeft = GamePublic.itemBuy_time;
			isBuy = true;
		}
	}
    private Texture textureCoffeEmpty;
    private Texture textureCoffeFull;
    private GameObject coffeDrop;

    private Texture textureCocaEmpty;
    private Texture textureCocaFull;
    private GameObject cocaDrop;
	// Update is called once per frame
	void Update ()
	{
		if (isBuy && numItem == 0) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) {
					if (numItem == 0)
						updateNumitem (numItem + 1);
					isBuy = false;
					timeLeft = 0;
					// Consumes the finished order. If more remain, a fresh full-length countdown
					// starts on a later frame, once numItem is back to zero.
					numOrderItem--;
					if (numOrderItem > 0) {
							timeLeft = GamePublic.itemBuy_time;
							isBuy = true;
					}
			} else {
                
                switch (gameObject.name)
                {
                    case "DockItem1":
                        if (coffeDrop)
                        {
                            coffeDrop.SetActive(true);
                        }
                        break;
                    case "DockItem3":
                        if (cocaDrop)
                        {
                            cocaDrop.SetActive(true);
                        }
                        break;
                }
                
					// Fill is the elapsed fraction. For example, itemBuy_time 4 with timeLeft 1
					// gives (4 - 1) / 4 = 0.75.
					progressBar.value = (GamePublic.itemBuy_time - timeLeft) / GamePublic.itemBuy_time;
			}
		} else {
            // Idle or holding an item: the bar shows full when stocked and empty otherwise.
            switch (gameObject.name)
            {
                case "DockItem1":
                    //toi thang coffe
                    if (GamePublic.current_level != 0)
                    {
                        GameObject child = this.gameObject.transform.GetChild(2).gameObject;
                        if (numItem > 0)
                        {
                            coffeDrop.SetActive(false);
                            child.GetComponent<UITexture>().mainTexture = textureCoffeFull;
                            progressBar.value = 1f;
                        }
                        else
                        {
                            child.GetComponent<UITexture>().mainTexture = textureCoffeEmpty;
                            GamePublic.remove_drink_process_bar = false;
                            progressBar.value = 0f;
                        }
                    }
                    break;
                case "DockItem3":
                    //toi thang coca
                    if (GamePublic.current_level != 0)
                    {
                        GameObject child2 = this.gameObject.transform.GetChild(2).gameObject;
                        if (numItem > 0)
                        {
                            cocaDrop.SetActive(false);
                            child2.GetComponent<UITexture>().mainTexture = textureCocaFull;
                            progressBar.value = 1f;
                        }
                        else
                        {
                            child2.GetComponent<UITexture>().mainTexture = textureCocaEmpty;
                            GamePublic.remove_drink_process_bar = false;
                            progressBar.value = 0f;
                        }
                    }
                    break;
                // The remaining docks have no cup texture and only toggle the bar between 0 and 1.
                case "DockItem2":
                    //toi thang salt
                    if (numItem > 0)
                    {
                        progressBar.value = 1f;
                    }
                    else
                    {
                        progressBar.value = 0f;
                    }
                    break;
                case "DockItem4":
                    //toi thang cup
                    if (numItem > 0)
                    {
                        progressBar.value = 1f;
                    }
                    else
                    {
                        progressBar.value = 0f;
                    }
                    break;
                case "DockItem5":
                    //toi thang bob
                    if (numItem > 0)
                    {
                        progressBar.value = 1f;
                    }
                    else
                    {
                        progressBar.value = 0f;
                    }
                    break;
            }
		}
	}
}
