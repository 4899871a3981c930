/*
 * Opens the gem shop panel and closes it again, keeping the shop tutorial in step with the world
 * map. showGems shows the panel's first child, the tutorial hint, only while GamePublic.isShopHelp
 * is set. closeDialog moves the world-map tutorial to its next step, clears that flag and resumes
 * a paused game before destroying this dialog.
 */
using UnityEngine;

public class GemsPanelManager : MonoBehaviour {

	private PlayGameController playgameController;

	public GameObject shopGemsHelp;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
      // Writes the shop-help flag to the log on every frame.
      Debug.Log(" isShopHelp = " + GamePublic.isShopHelp);	
	}

	public void showGems(){
		Debug.Log("gia tri isShopheilp " + GamePublic.isShopHelp);
				if(GamePublic.isShopHelp){  
						// Needs a scene object named "WorldSceneController" while the shop
						// tutorial is running.
						WorldSceneController world = GameObject.Find("WorldSceneController").gameObject.GetComponent<WorldSceneController>();
						world.shopTutorial2.SetActive(false);
					
				}
            GameObject gemPanel = Instantiate(Resources.Load("Prefab/GemPanel"),Vector3.zero,Quaternion.identity) as GameObject;
			GameObject Panel = GameObject.Find("UI Root/Camera/Panel") ;
            gemPanel.transform.parent = Panel.transform;
			gemPanel.SetActive(true);
			gemPanel.transform.localScale = new Vector3(0.9f,0.9f,1);
			// Offset slightly left and down from the centre of the shared panel, at 90% scale.
			gemPanel.transform.localPosition = new Vector2(-5f,-35f);
			

			if(!GamePublic.isShopHelp){
                 gemPanel.transform.GetChild(0).gameObject.SetActive(false);
			}else{
				 gemPanel.transform.GetChild(0).gameObject.SetActive(true);
			}
	}

	public void closeDialog(){
		 
		  
		  Debug.Log("HELPPPPPPPPPPPPPPPPPPPPPP:" + PlayGameController.isHelp);
		// Only on the world map does closing advance the tutorial from the second shop step to the
		// fifth world step.
		if(GamePublic.isShopHelp && GamePublic.isWorldMap ) {
			   WorldSceneController world = GameObject.Find("WorldSceneController").gameObject.GetComponent<WorldSceneController>();
					world.shopTutorial2.SetActive(false);
					world.worldTutorial5.SetActive(true);
	    }
		if(GamePublic.isShopHelp){
			GamePublic.isShopHelp = false;	
		}       
		
		GamePublic.soundClick();  
		// Resumes a paused game so that closing the shop returns play to the running state.
		if(GamePublic.currentState == GamePublic.GameState.GamePause){
		  GamePublic.currentState = GamePublic.GameState.GameRunning;
		}
		Destroy(gameObject);
	}
}
