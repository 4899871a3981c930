/*
 * Shared dialog behaviour. On Start it hides the mission help info outside the help tutorial, or
 * hides the first day-two help step during it, then pauses a running game. closeDialog advances
 * the day-two help once per run, resumes and destroys the dialog. buyCoins starts an in-app
 * purchase named after the clicked button.
 */
using UnityEngine;

public class DiaLogController : MonoBehaviour
{
	private const string SKU = "sku";

	public GameObject shopCoinHelp;
	public GameObject shopGemsHelp;
	public GameObject missionHelpInfo;
	/// <summary>
	/// Static, so it persists across dialog instances; once true, later closes skip the help step.
	/// </summary>
	public static bool doneMissionHelp;


    // Use this for initialization
    void Start()
    {
        if (!PlayGameController.isHelp) {
			if (missionHelpInfo) {
				missionHelpInfo.SetActive (false);
			}
		} else {
			PlayGameController playgameController = GameObject.Find ("PlayGameController").gameObject.GetComponent<PlayGameController> ();
			playgameController.stepsHelpArrayDayTwo [0].SetActive (false);
		}

        if (GamePublic.currentState == GamePublic.GameState.GameRunning)
        {
            GamePublic.currentState = GamePublic.GameState.GamePause;
        }
    }

    public void closeDialog()
    {
        // doneMissionHelp is set only when missionHelpInfo is assigned, so dialogs without it
        // advance the help on every close.
        if (PlayGameController.isHelp && !doneMissionHelp)
        {
			
			// The running state is set before nextHelpDayTwo is called.
			if (GamePublic.currentState == GamePublic.GameState.GamePause)
			{
				GamePublic.currentState = GamePublic.GameState.GameRunning;
			}
			
			PlayGameController playgameController = GameObject.Find ("PlayGameController").gameObject.GetComponent<PlayGameController>();
			playgameController.nextHelpDayTwo ();

			if (missionHelpInfo) {
				missionHelpInfo.SetActive (false);
				doneMissionHelp = true;
			}
		}

        GamePublic.soundClick();
        if (GamePublic.currentState == GamePublic.GameState.GamePause)
        {
            GamePublic.currentState = GamePublic.GameState.GameRunning;
        }
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Leaves the game state alone, so a pause set in Start stays in effect.
    /// </summary>
    public void closeDialogNewUnlockFood() {

		GamePublic.soundClick();

		Destroy(this.gameObject);

    }

	public void BuyStarted(){
		GamePublic.soundClick ();
	}

	public void buyCoins(){
		GamePublic.soundClick ();

		// The button's GameObject name serves as the product id.
		string url = UIButton.current.name;
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase (url);

		Debug.Log (url);
	}

    // Update is called once per frame
    void Update()
    {

    }

}
