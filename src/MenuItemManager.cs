/*
 * Returns to the world map once the first-day tutorial is saved as complete, showing the loading
 * screen first. Otherwise it passes the menu panel to GamePublic.playButton.
 */
using UnityEngine;

public class MenuItemManager : MonoBehaviour
{
	
	
	public void gotoMenu(){
		if (GamePublic.isSaveSomething (Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY)) {
			GamePublic.loadingScreen();
			Application.LoadLevel("WorldScene");
		}else{
			GameObject obj = GameObject.Find ("UI Root/Camera/Panel");
			GamePublic.playButton (obj);
		}
	}
	void Start ()
	{
		NGUITools.soundVolume = 1;
		AudioListener.volume = 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
