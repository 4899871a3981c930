/*
 * Opens the restaurant customisation panel. It plays the click sound, creates MyRestaurantPanel
 * from Resources and parents it under UI Root/Camera/Panel. It then resets the panel's local scale
 * and position so it appears centred at native size.
 */
using UnityEngine;

public class MyRestaurantButtonManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void openMyRestaurant(){
		AudioClip buttonClip = Resources.Load ("Sound/click", typeof(AudioClip)) as AudioClip;
		NGUITools.PlaySound (buttonClip);
		GameObject myRestaurant = (GameObject)Instantiate (Resources.Load ("Prefab/MyRestaurantPanel"), Vector3.zero, Quaternion.identity);
		GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
		myRestaurant.transform.parent = panel.transform;
		myRestaurant.SetActive (true);
		myRestaurant.transform.localScale = Vector3.one;
		myRestaurant.transform.localPosition = Vector3.zero;
	}
}
