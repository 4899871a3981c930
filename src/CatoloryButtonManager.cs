/*
 * Runs a set of category tabs, each a GameObject tagged CatoloryButton that carries this component
 * with a normal and a selected texture. Clicking a tab clears the selection on every tab, marks
 * this one, and sets mrpc.catolory from the clicked button's name. checkState and checkState1 then
 * find the selected tab, have MyRestaurantPanelController fill both of its grids for that
 * category, and swap the tab to its selected image.
 */
using UnityEngine;

public class CatoloryButtonManager : MonoBehaviour {
	public UITexture nomal;
	public UITexture select;
	public bool isSelectButton;
	public MyRestaurantPanelController mrpc;
	// Use this for initialization
	void Start () {
		checkState ();
		checkState1 ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void disableSelect()
	{
		isSelectButton = false;
		GameObject normalObject = nomal.transform.gameObject;
				normalObject.SetActive (true);
				GameObject selectObject = select.transform.gameObject;
				selectObject.SetActive (false);
	}
	/// <summary>
	/// UIButton.current is the NGUI button whose click is being handled. All tabs must be cleared
	/// before isSelectButton is set, because this tab is among those that disableSelect resets.
	/// Clicking a tab that is already selected skips this block and only refreshes.
	/// </summary>
	public void onSelect(){
		UIButton uibtn = UIButton.current;
		if (!uibtn.gameObject.GetComponent<CatoloryButtonManager> ().isSelectButton) {
						foreach (GameObject cButton in GameObject.FindGameObjectsWithTag("CatoloryButton")) {
								CatoloryButtonManager cate = cButton.GetComponent<CatoloryButtonManager> ();
								if (cate) {
										cate.disableSelect ();
								}
						} 
						isSelectButton = true;
						if (uibtn.name == "TableButton") {

								mrpc.catolory = "TABLE";
						} else if (uibtn.name == "SmallTableButton") {
								
								mrpc.catolory = "SMALLTABLE";
						} else if (uibtn.name == "PlateButton") {
								
								mrpc.catolory = "PLATE";
						} else if (uibtn.name == "LargerBowlButton") {
								
								mrpc.catolory = "LARGERBOWL";
						}
				}
		checkState ();
		checkState1 ();
	}

	public void checkState(){
		foreach (GameObject cButton in GameObject.FindGameObjectsWithTag("CatoloryButton")) {
			// Drops the last six characters of the object name, so TableButton becomes Table.
			// Names shorter than six characters make Substring throw. Every tagged object must
			// carry this component, because GetComponent is used without a null check.
			string Name = cButton.name.Substring(0, cButton.name.Length - 6);
						if (cButton.GetComponent<CatoloryButtonManager> ().isSelectButton) {
								mrpc.showGridItems (Name);

								  
								GameObject offButton = cButton.GetComponent<CatoloryButtonManager>().nomal.transform.gameObject;
					offButton.SetActive(false);
					GameObject onButton = cButton.GetComponent<CatoloryButtonManager>().select.transform.gameObject;
					onButton.SetActive(true);
						}
				} 
		}
	public void checkState1(){
		foreach (GameObject cButton in GameObject.FindGameObjectsWithTag("CatoloryButton")) {
				string Name = cButton.name.Substring(0, cButton.name.Length - 6);
						if (cButton.GetComponent<CatoloryButtonManager> ().isSelectButton) {
								mrpc.showUpGridItems (Name);
								GameObject offButton = cButton.GetComponent<CatoloryButtonManager>().nomal.transform.gameObject;
								offButton.SetActive(false);
								GameObject onButton = cButton.GetComponent<CatoloryButtonManager>().select.transform.gameObject;
								onButton.SetActive(true);
						}
		}
	}
}
