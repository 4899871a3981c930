/*
 * Button handlers: one destroys this object, the other plays the click sound and builds a
 * PowerPanel from its prefab under the main UI panel.
 */
using UnityEngine;

public class ShopButtonManager : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void closeButton()
    {        
        Destroy (gameObject);		
    }

    public void openShopPanel()
    {       
        AudioClip clip = Resources.Load("Sound/click", typeof (AudioClip)) as AudioClip;	
		NGUITools.PlaySound(clip);

        GameObject shopPanel = (GameObject)Instantiate(Resources.Load("Prefab/PowerPanel"), Vector3.zero, Quaternion.identity);
        GameObject panel = GameObject.Find("UI Root/Camera/Panel");
        // Depth 25 draws the new panel above lower-depth panels; it is then shown at 80% scale,
        // centred on its parent.
        shopPanel.GetComponent<UIPanel>().depth = 25;
        shopPanel.transform.parent = panel.transform;

        shopPanel.SetActive(true);
        shopPanel.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        shopPanel.transform.localPosition = new Vector3(0, 0, 0);
    }

}
