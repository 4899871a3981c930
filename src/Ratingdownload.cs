/*
 * Survives scene loads and, on start, downloads one text from GamePublic.urlratting and stores it
 * in the save file under the "Ratting" tag; a failed request is only logged.
 */
using UnityEngine;
using System.Collections;

public class Ratingdownload : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (startRatting ());
	}

	public void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	IEnumerator startRatting() {
		
		WWW www = new WWW(GamePublic.urlratting);
		yield return www;	
		
		if(string.IsNullOrEmpty(www.error))
		{
			ES2.Save(www.text, GamePublic.sceneObjectFile + "?tag="+"Ratting");
			Debug.Log(" == save ratting3 == ");
		}
		else
		{			
			Debug.Log(" == save ratting error == ");
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
