/*
 * Shop entry for one power, keyed by cityID and typeID, whose owned flag lives in the ES2 save
 * file under "unlockPower" + cityID + "type" + typeID. checkEnable reads that flag into isEnable
 * and shows the enabled or disabled texture, buyItem writes a flag and then rereads it, and
 * toggleSelect keeps at most one not-yet-owned item selected among objects tagged PowerPanelItem.
 */
using UnityEngine;


public class ShopItemManager : MonoBehaviour
{   

    public GameObject tg_normal;
    public GameObject tg_select;

    public bool isSelectItem;
    public bool isEnable;
   
    public string cityID;
    public string typeID;

    public Texture disableTexture;
    public Texture enableTexture;

    public string price;
    public string priceString;

    // Use this for initialization
    void Start()
    {
        //check enable
        checkEnable();                
    }

    public void checkEnable()
    {

        // The lookup runs on this object, so it finds this component itself; only items of an
        // active city are refreshed, and other items keep their texture and flag.
        if (gameObject.GetComponent<ShopItemManager>())
        {

            if (GamePublic.isActiveCity(gameObject.GetComponent<ShopItemManager>().cityID))
            {
                // A missing key means the power is not owned.
                isEnable = false;

                if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + cityID + "type" + typeID))
                {
                    isEnable = ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=unlockPower" + cityID + "type" + typeID);

                }

                UITexture texture = gameObject.transform.Find("Texture").gameObject.GetComponent<UITexture>();

                if (isEnable)
                {
                    texture.mainTexture = enableTexture;
                }
                else
                {
                    texture.mainTexture = disableTexture;
                }
            }

        }
    }

    /// <summary>
    /// Reports the saved owned flag for this item, or false when nothing is saved.
    /// </summary>
    public bool canBuy()
    {

        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + cityID + "type" + typeID))
        {
            return ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=unlockPower" + cityID + "type" + typeID);
        }

        return false;
    }

    /// <summary>
    /// Marks the item owned in memory only and shows the enabled texture; nothing is saved.
    /// </summary>
    public void setActiveFirst()
    {
        isEnable = true;

        UITexture texture = gameObject.transform.Find("Texture").gameObject.GetComponent<UITexture>();

        if (isEnable)
        {
            texture.mainTexture = enableTexture;
        }
        else
        {
            texture.mainTexture = disableTexture;
        }
    }

    public void buyItem()
    {
        // The key uses GamePublic.cityUpgradeItem and typeUpgradeItem rather than this item's own
        // ids, so the following checkEnable shows the purchase only when they match this item.
        ES2.Save(true, GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.cityUpgradeItem + "type" + GamePublic.typeUpgradeItem);

        checkEnable();

    }



    // Update is called once per frame
    void Update()
    {

    }


    public void disableSelect()
    {
        isSelectItem = false;

        tg_select.SetActive(false);
    }

    public void toggleSelect()
    {

        if (gameObject.GetComponent<ShopItemManager>())
        {


            // Items of an inactive city ignore taps.
            if (!GamePublic.isActiveCity(gameObject.GetComponent<ShopItemManager>().cityID))
            {
                return;
            }

        }

        if (isSelectItem)
        {
            isSelectItem = false;
            tg_select.SetActive(false);

        }
        else
        {
            // Owned items cannot be selected; selecting one first clears every PowerPanelItem, so
            // only one stays selected.
            if (!isEnable)
            {   //enable
                GameObject[] listItems = GameObject.FindGameObjectsWithTag("PowerPanelItem");


                foreach (GameObject item in listItems)
                {
                    ShopItemManager itemComponent = item.GetComponent<ShopItemManager>();

                    if (itemComponent)
                    {
                        itemComponent.disableSelect();
                    }
                }

                isSelectItem = true;
                tg_select.SetActive(true);

            }
                                
        }
    }


}
