using UnityEngine;

public class StorySceneController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	

	}

	/// <summary>
	/// Always starts city 1, day 0 in the GamePlay scene.
	/// </summary>
	public void nextScene(){

		int day = 0;

		GamePublic.current_level = (day);
		GamePublic.current_city = 1;

		Debug.Log ("=======[XZV]=======\n Load Level:" + day);

		Application.LoadLevel ("GamePlay");

	}

}
