/*
 * Drives a currency and progress display: coins and gems labels, an XP level with a progress
 * slider, and a count of missions ready to collect. updateXP adds the saved XP-point counter to
 * the stars of profile 0. It submits that total and the gem count as scores through
 * UM_GameServiceManager, then runs levelUpXP and updateContent to refresh the labels. Other code
 * asks for a refresh by setting GamePublic.command_update_xp or command_update_mission; Update
 * polls these every frame and the refresh methods clear them. updateCoins and updateGems animate a
 * label from its shown number to the saved total over 0.4 s.
 */
using UnityEngine;
using System.Collections;

public class BuyContainerManager : MonoBehaviour {
		public UILabel coinsLabel;
		public UILabel gemsLabel;
		public UILabel xpLevel;
		public UILabel xpPoints;
		public UILabel missionDone;
		int levelUp = 0;
		public long totalStarAllLevel= 0;
		long maxXPInLevel = 0;
		long currentStartXP;
		public GameObject processbar;
		public GameObject tick;
		int Coins;
		int Gems;
		
		
		// Use this for initialization
		void Start () {
				updateXP();
				
				
		}
		/// <summary>
		/// Opens the mission prefab under the main panel at depth 18. The parent is set before the
		/// scale and position so both are relative to the panel, giving a centred popup at 90%
		/// size.
		/// </summary>
		public void clickTick(){
				GamePublic.soundClick ();
				GameObject obj =  Instantiate (Resources.Load ("Prefab/mission"),Vector3.zero, Quaternion.identity) as GameObject;
				GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
				obj.GetComponent<UIPanel>().depth =18;
				obj.transform.parent = panel.transform;
				obj.SetActive (true);
				obj.transform.localScale = new Vector3 (0.9f, 0.9f, 1f);
				obj.transform.localPosition = new Vector3 (0f,0f);
		}
		
		public void updateXP(){
				totalStarAllLevel= GamePublic.getNumberCount(Constants.NUMBER_POINT_XP_UPGRADE) + GamePublic.getStarsByProfile (0);
				long gems= GamePublic.getGems();
				SA_Singleton <UM_GameServiceManager>.Instance.SubmitScore("XpPoints", totalStarAllLevel);
				SA_Singleton <UM_GameServiceManager>.Instance.SubmitScore("TotalGems", gems);
				levelUpXP ();

				
				updateContent();

				// Clearing the flag here ends the request that Update saw, so setting the flag
				// once gives one refresh.
				if (GamePublic.command_update_xp) {
					GamePublic.command_update_xp = false;
				}
		}
		
		/// <summary>
		/// Each level needs 3 more stars than the last (6, 9, 12 up to 33), so levels start at 0,
		/// 6, 15, 27 and so on up to 162. Example: 20 stars gives level 3 with 5/12. From 195 stars
		/// it stays at level 10 with a full bar.
		/// </summary>
		public long  levelUpXP(){
				long Level = 0;
				if(totalStarAllLevel < 6){
						currentStartXP = totalStarAllLevel ;
						maxXPInLevel = 6;
						Level = 1;  
				}else if(totalStarAllLevel < 15){
						currentStartXP =totalStarAllLevel - 6;
						maxXPInLevel = 9;
						Level = 2; 
				}else if(totalStarAllLevel < 27){
						currentStartXP =totalStarAllLevel - 15;
						maxXPInLevel = 12;
						Level = 3;
				}else if(totalStarAllLevel < 42){
						currentStartXP = totalStarAllLevel - 27;
						maxXPInLevel = 15;
						Level = 4;
				}else if(totalStarAllLevel < 60){
						currentStartXP = totalStarAllLevel - 42;
						maxXPInLevel = 18; 
						Level = 5; 
				}else if(totalStarAllLevel < 81){
						currentStartXP = totalStarAllLevel - 60;
						maxXPInLevel = 21; 
						Level = 6; 
				}else if(totalStarAllLevel < 105){
						currentStartXP = totalStarAllLevel - 81;
						maxXPInLevel = 24; 
						Level = 7;
				}else if(totalStarAllLevel < 132){
						currentStartXP = totalStarAllLevel - 105;
						maxXPInLevel = 27;
						Level = 8;
				}else if(totalStarAllLevel < 162){
						currentStartXP =totalStarAllLevel - 132; 
						maxXPInLevel = 30; 
						Level = 9;
				}else if(totalStarAllLevel < 195){
						currentStartXP=totalStarAllLevel - 162; 
						maxXPInLevel = 33; 
						Level = 10;
				}else{
						currentStartXP = maxXPInLevel = 33;
						Level = 10;
				}
				
				return Level;
		}
	/// <summary>
	/// Each frame lerps from the current Coins value, not from the starting value, so the number
	/// moves fast at first and then slows. Once lerpTime reaches duration the factor is at least 1,
	/// and Coins lands on endValue. Example: going from 100 to 200 with 0.1 s frames shows about
	/// 125, 162, 190 and then 200.
	/// </summary>
	private IEnumerator AnimateFinalCoins(float endValue, float duration)
		{
				float lerpTime = 0.0f;
				while (lerpTime < duration)
				{
						lerpTime += Time.deltaTime; 
						Coins = (int)Mathf.Abs(Mathf.Lerp(Coins, endValue, lerpTime / duration));
						coinsLabel.text = Coins.ToString ();
						yield return null;
				}
		}
		
		private IEnumerator AnimateFinalGems(float endValue, float duration)
		{
				float lerpTime = 0.0f;
				while (lerpTime < duration)
				{
						lerpTime += Time.deltaTime; 
						Gems = (int)Mathf.Abs(Mathf.Lerp(Gems, endValue, lerpTime / duration));
						gemsLabel.text = Gems.ToString ();
						yield return null;
				}
		}
		
		/// <summary>
		/// The mission count includes only missions that are collectable but not yet complete. The
		/// slider and xpPoints use the currentStartXP and maxXPInLevel left by the last levelUpXP
		/// call. levelUpXP is then run again to set GamePublic.LEVEL_XP. Both depend only on
		/// totalStarAllLevel, which updateXP refreshes.
		/// </summary>
		public void updateContent(){
				long coins = GamePublic.getCoins ();
				long gems = GamePublic.getGems ();
				long ItemKeeping = GamePublic.getObjectMission(Constants.TAG_NUMBER_TOTAL_MISSION_COLLECT);
				int count = 0;
				
				foreach (MissionObject mission in Constants.getListMission()) {
			
						if(mission.isComplete == false && mission.isCollect ==true)
						{
								count ++;
						}
				}
				
				coinsLabel.text = coins +"";
				gemsLabel.text = gems +"";
				if (missionDone) {
						missionDone.text = count +"";
				}
				if (xpPoints) {
						xpPoints.text =  currentStartXP + "/" + maxXPInLevel;
				}
				// maxXPInLevel is 0 until levelUpXP first runs, and the float division then gives
				// NaN or infinity.
				processbar.GetComponent<UISlider> ().value =  (float)( currentStartXP) / (float)maxXPInLevel;
				GamePublic.LEVEL_XP = levelUpXP();
				xpLevel.text = GamePublic.LEVEL_XP +"";

				if (GamePublic.command_update_mission) {
						GamePublic.command_update_mission = false;
				}
		}
		
		int result;
		public void updateGems(){
				long gems = GamePublic.getGems ();
				
				// If gemsLabel does not hold an integer, Gems keeps its previous value and the
				// animation starts from there.
				if(int.TryParse (gemsLabel.text, out result)){
						Gems = int.Parse (gemsLabel.text);
				}
				
				StartCoroutine(AnimateFinalGems(gems, 0.4f));
		}
		
		public void updateCoins(){
				long coins = GamePublic.getCoins ();
				
				// coinsLabel must hold a plain integer here; otherwise int.Parse throws a
				// FormatException before the animation starts.
				Coins = int.Parse (coinsLabel.text);
				
				StartCoroutine(AnimateFinalCoins(coins, 0.4f));
		}
		
		/// <summary>
		/// Sets the label at once with no animation. A later updateCoins or updateGems then
		/// animates from the number shown here.
		/// </summary>
		public void updateCoins1(long coins){
				
				coinsLabel.text = coins + "";
		}
		public void updateGem1(long gems){
				
				gemsLabel.text = gems + "";
		}
		// Update is called once per frame
		void Update () {
				if (GamePublic.command_update_mission) {
						updateContent ();
				}
				if (GamePublic.command_update_xp) {
						updateXP ();
				}
		}
}
