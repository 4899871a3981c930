/*
 * Treats each child of this object as one item on a tray: items are hidden to remove them and
 * shown again to restore them, with the most recently removed one remembered for a single undo.
 * Availability and counts use activeInHierarchy, so while this object itself is inactive every
 * child reads as absent.
 */
using UnityEngine;

public class FoodItemManager : MonoBehaviour {

	public GameObject lastRemoveItem;
	public bool isActive;
	public string closeSpriteName;
	// Use this for initialization
	void Start () {
	  isActive = true;
	}
	
	/// <summary>
	/// Unlike removeAllItem, this destroys the children outright, so activeAllItem cannot bring
	/// them back.
	/// </summary>
	public void disableActive(){
	   isActive = false;


	    foreach(Transform child in gameObject.transform ){
		    Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Restores only the last item hidden by removeItem; earlier removals stay hidden.
	/// </summary>
	public void reActiveItem(){
	   if(lastRemoveItem){
	   	  lastRemoveItem.SetActive(true);
	   }
	}
	
	public bool isAvailableItem(){
	   foreach(Transform child in gameObject.transform ){
		  if(child.gameObject.activeInHierarchy){
		  	return true;
		  }
		}

		return false;
	}

	/// <summary>
	/// Hides the first active child in hierarchy order and returns true, or returns false when none
	/// is active.
	/// </summary>
	public bool removeItem(){
	    Debug.Log("remove ITEM");
	    foreach(Transform child in gameObject.transform ){
	    	
		  if(child.gameObject.activeInHierarchy){
		  	Debug.Log("RR 1234");
		  	  child.gameObject.SetActive(false);
		  	  lastRemoveItem = child.gameObject;
		  	  
		  	  return true;

		  }
		}
		return false;
	}

	public void activeAllItem(){
	   foreach(Transform child in gameObject.transform ){
		 
	   	child.gameObject.SetActive(true);
		}
	}


	public void removeAllItem(){
	   foreach(Transform child in gameObject.transform ){
		 Debug.Log("TESTTTTTTTTTTTTTTTTTTTT:" + child.name);
	   	child.gameObject.SetActive(false);
		}
	}


	public int getActiveChildCount(){
		int countTray = 0;
		foreach(Transform child in gameObject.transform ){
			if(child.gameObject.activeInHierarchy ){
				countTray = countTray +1;
			}
		}
		return countTray;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
