using UnityEngine;

public class BuyPowerController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void closeDialog(){
		Destroy (gameObject);
	}

	/// <summary>
	/// Opens the gem shop first, then removes this popup.
	/// </summary>
	public void openGemsPanel(){
		GamePublic.openGemPanel ();
		Destroy (gameObject);
	}
}
