/*
 * Opens and closes prefab popup panels under the "UI Root/Camera/Panel" node. showMission pauses
 * gameplay through PlayGameController when not on the world map, then spawns the Mission5 prefab.
 * showCoin hides the first shop tutorial step while shop help is on, then spawns CoinPanel.
 * closeDialog, run from the spawned panel, shows the second tutorial step on the world map,
 * resumes a paused game and destroys the panel. The flow is driven by static GamePublic flags.
 */
using UnityEngine;

public class CoinPanelManager : MonoBehaviour
{
	private PlayGameController playgameController;
	public GameObject shopCoinHelp;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void restoreIAP()
    {
        // Only the false branch does anything, and it just logs.
        if (GamePublic.isSaveRemoveAds())
        {
        }
        else
        {
            Debug.Log("popup.....................");
        }
    }

	public void showMission(){

		if (!GamePublic.isWorldMap) {
			// Precondition: a GameObject named PlayGameController must exist outside the world
			// map, or the chained call throws.
			playgameController =
				GameObject.Find ("PlayGameController").gameObject.GetComponent<PlayGameController> ();

			playgameController.GamePause ();
			Destroy (playgameController.helpObject);
		}

		GameObject mission_panel = Instantiate(Resources.Load ("Prefab/Mission5"), Vector3.zero, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
		// Parenting comes before the local scale and position, so those values are relative to the
		// panel.
		mission_panel.transform.parent = panel.transform;
		mission_panel.SetActive(true);
		// A Vector2 converts to a Vector3 with z = 0; showCoin uses the same 0.9 scale and (-5,
		// -35) offset.
		mission_panel.transform.localScale = new Vector3(.9f,.9f,1);
		mission_panel.transform.localPosition = new Vector2(-5f,-35f);
	}

    public void showCoin()
    {
        if (GamePublic.isShopHelp) {
			WorldSceneController ws = GameObject.Find ("WorldSceneController").gameObject.GetComponent<WorldSceneController> ();
			ws.shopTutorial1.SetActive (false);
		}

		GameObject coin_panel = Instantiate (Resources.Load ("Prefab/CoinPanel"), Vector3.zero, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
		coin_panel.transform.parent = panel.transform;
		coin_panel.SetActive (true);
		// The panel's first child is shown only while shop help is active.
		if (!GamePublic.isShopHelp)
			coin_panel.transform.GetChild (0).gameObject.SetActive (false);
		else {
			coin_panel.transform.GetChild (0).gameObject.SetActive (true);
		}

		coin_panel.transform.localScale = new Vector3(.9f, .9f, 1);
		coin_panel.transform.localPosition = new Vector2(-5f,-35f);

    }

    public void closeDialog()
    {
        Debug.Log("HELPPPPPPPPPPPPPPPPPPPPPP:" + PlayGameController.isHelp);

		// The shop tutorial only continues on the world map.
		if (GamePublic.isShopHelp && GamePublic.isWorldMap){
			WorldSceneController ws =
				GameObject.Find ("WorldSceneController").gameObject.GetComponent<WorldSceneController> ();
			ws.shopTutorial2.SetActive (true);
		}
      
        GamePublic.soundClick();
        // Only a paused state is switched back to running; other states are left as they are.
        if (GamePublic.currentState == GamePublic.GameState.GamePause)
        {
            GamePublic.currentState = GamePublic.GameState.GameRunning;
        }

        Destroy(gameObject);
    }
}
