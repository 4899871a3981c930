/*
 * Drives the main menu. Start sets up interstitial ads, counts menu openings, caps the frame rate
 * and hides the restore button, plus the remove-ads button for pro builds. On the first menu visit
 * of a run it records the first-launch time and reads the cached "Ratting" plist to set
 * share-bonus amounts. It then restores the last selected profile, granting a one-time 5 gems and
 * add_50coins for profiles 1 and 2. Finally it refreshes the BuyContainer, preloads ads and
 * schedules reminders. The remaining public methods are button handlers. All persistent state is
 * kept in ES2 under GamePublic.sceneObjectFile followed by a "?tag=" key.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Globalization;
using PlistCS;

public class MenuController : MonoBehaviour {
	
	
	
	private bool _isInitialized = false;
	
	private const string SKU="sku";
	
	// Use this for initialization
    private bool isPark3 = false;
    private void Start()
    {
		// The ad plugin is initialised before the interstitial is started and loaded.
		GoogleMobileAd.Init();
		GoogleMobileAd.StartInterstitialAd();
		GoogleMobileAd.LoadInterstitialAd();
		Debug.Log("DPI: " + Screen.dpi);
        GamePublic.addNumberCount(Constants.NUMBER_OPEN_GAME_MENU, 1);
		GamePublic.isFromMenu = true;


		Application.targetFrameRate = 60;
		// GameObject.Find only returns active objects, so a button already hidden yields null and
		// is skipped.
		GameObject restoreButton = GameObject.Find ("restore");
		if (restoreButton) {
			restoreButton.SetActive(false);
		}
		if (GamePublic.isProVersion){
			GameObject remove = GameObject.Find("removeAds");
			remove.SetActive(false);
			GameObject restore = GameObject.Find("restore");
			if (restore) {
				restore.SetActive(false);
			}
		}else{
		}
		if (GamePublic.isOpenGame == false) {
			GamePublic.isShowDailybonus=false;
			// The first-launch marker and srTime are written together, so the Load of srTime below
			// always finds a value.
			if (!ES2.Exists(GamePublic.sceneObjectFile+"?tag=firstGame"))
			{
				ES2.Save<bool>(true,GamePublic.sceneObjectFile+"?tag=firstGame");
				ES2.Save<string>(DateTime.Now.ToString(CultureInfo.InvariantCulture),GamePublic.sceneObjectFile+"?tag=srTime");
			}

			// The time is stored with DateTime.ToString and read back with DateTime.Parse, both in
			// the invariant culture, so a change of the device's language keeps it readable.
			DateTime srTime= DateTime.Parse(ES2.Load<string>(GamePublic.sceneObjectFile+"?tag=srTime"), CultureInfo.InvariantCulture);
			DateTime todayTime= System.DateTime.Now;


			bool canouthere_noplacepple=true;
			if (ES2.Exists(GamePublic.sceneObjectFile+"?tag=Ratting"))
			{
				string rattingContent = ES2.Load<string>(GamePublic.sceneObjectFile+"?tag=Ratting");
				
				// The cached config is parsed as a plist dictionary. The CoinsSrBonus, GemsSrBonus
				// and CanshowSrDialog keys must all be present for the indexing to succeed.
				Dictionary<string, object> rattingData = (Dictionary<string, object>)Plist.readPlistSource(rattingContent);
				GamePublic.coinSr =int.Parse( rattingData["CoinsSrBonus"].ToString());
				GamePublic.gemSr = int.Parse(rattingData["GemsSrBonus"].ToString());
				// Only the exact string "YES" enables the share bonus that shareFB pays out.
				if(rattingData["CanshowSrDialog"].ToString()=="YES"){
					GamePublic.shareBonus=true;
				}else{
					
				}
			}
			// GamePublic.dateTimeSr must be in dd/MM/yyyy form. Once the current time passes that
			// day, canouthere_noplacepple becomes false.
			DateTime dt1=DateTime.ParseExact(GamePublic.dateTimeSr,"dd/MM/yyyy",CultureInfo.InvariantCulture);
			if(DateTime.Now > dt1){
				canouthere_noplacepple=false;
				Debug.Log("datetime not lon hon");
			}else{
				Debug.Log("date time nho hon");
			}
			if((todayTime.Day - srTime.Day < 5)&&(!ES2.Exists(GamePublic.sceneObjectFile+"?tag=isRating1"))&&(canouthere_noplacepple)){
				
			}else{
				
			}
			GamePublic.isShowDailybonus=true;
			Debug.Log("isOpenGame");

		}
		
		// The int is appended to the string, giving the key "...?tag=lastDayUnlock1".
		if(ES2.Exists(GamePublic.sceneObjectFile+"?tag=lastDayUnlock"+1))
		{
			ES2.Save<bool>(true, GamePublic.sceneObjectFile+"?tag=Profile");
		}

		// Zero means no saved choice, which maps to the default profile with an empty suffix.
		int selectProfileFile = 0;
		
		if (ES2.Exists(GamePublic.sceneObjectFile+"?tag=lastSelectProfile"))
		{
			selectProfileFile = ES2.Load<int>(GamePublic.sceneObjectFile+"?tag=lastSelectProfile");
			Debug.Log ("lastSelectProfile" + selectProfileFile);
		}
		
		if (selectProfileFile > 0)
		{
			GamePublic.selectProfile = selectProfileFile.ToString();
			Debug.Log ("selectProfile" + selectProfileFile);
			// Profile 1 checks the key ending "Profile2" and profile 2 the key ending "Profile3".
			// Each bonus is paid once because its key is saved right after paying.
			if (selectProfileFile == 1)
			{
				
				if (!ES2.Exists(GamePublic.sceneObjectFile+"?tag=add5gems50coinsProfile2"))
				{
					GamePublic.addGems(5);
					GamePublic.addCoins(GamePublic.add_50coins);
					ES2.Save<bool>(true,GamePublic.sceneObjectFile+"?tag=add5gems50coinsProfile2");
				}
			}
			else if (selectProfileFile == 2)
			{
				
				if (!ES2.Exists(GamePublic.sceneObjectFile+"?tag=add5gems50coinsProfile3"))
				{
					GamePublic.addGems(5);
					GamePublic.addCoins(GamePublic.add_50coins);
					ES2.Save<bool>(true,GamePublic.sceneObjectFile+"?tag=add5gems50coinsProfile3");
				}
			}
		}
		else
		{
			GamePublic.selectProfile = "";
		}
		// With an empty selectProfile the key becomes "...?tag=Profile". newGames checks that same
		// key to decide between starting fresh and offering a reset.
		if (GamePublic.selectProfile == "" && GamePublic.getCoins() > 0)
		{
			ES2.Save<bool>(true, GamePublic.sceneObjectFile+"?tag=Profile" + GamePublic.selectProfile);
		}
		
		// Refreshes the shop container, if one exists in this scene, after the currency grants
		// above.
		GameObject bc = GameObject.Find ("BuyContainer");
		if (bc) {
			bc.GetComponent<BuyContainerManager>().updateContent();
		}
		GamePublic.preloadAd ();
		// Reminders are scheduled once a run, with the times of the cached config.
		if (!GamePublic.isLoadNotification) {
			GamePublic.localNotifyMessage ();
		}
    }

	void Awake () {

	}
	
	private void OnPostFailed(){
	}

	private void OnPostSuccses(){
	}
	
	/// <summary>
	/// Always shares first. The coin and gem bonus from the cached config is paid at most once,
	/// guarded by the "sharebonus" key.
	/// </summary>
	public void shareFB(){
		GamePublic.shareFB ();
		if (GamePublic.shareBonus && !ES2.Exists (GamePublic.sceneObjectFile + "?tag=sharebonus")) {
			GamePublic.addCoins(GamePublic.coinSr);
			GamePublic.addGems(GamePublic.gemSr);
			ES2.Save<bool>(true,GamePublic.sceneObjectFile+ "?tag=sharebonus");
		}
	}
	
	/// <summary>
	/// The first call for a profile marks it as started and loads ChooseCharacter. Later calls open
	/// the ResetMenu prefab over the menu panel instead.
	/// </summary>
	public void newGames()
	{
	  
		
		if (!ES2.Exists(GamePublic.sceneObjectFile+"?tag=Profile"+GamePublic.selectProfile))
		{
			ES2.Save<bool>(true,GamePublic.sceneObjectFile+"?tag=Profile" + GamePublic.selectProfile);
			Application.LoadLevel("ChooseCharacter");
		}
		else
		{
			
			GameObject resetScenePanel = Instantiate(Resources.Load("Prefab/ResetMenu"), Vector3.zero, Quaternion.identity) as GameObject;
			GameObject parentPanel = GameObject.Find ("UI Root/Camera/Panel");
			resetScenePanel.transform.parent = parentPanel.transform;
			resetScenePanel.SetActive(true);
			// Reparenting keeps the world transform, so local scale and position are reset to sit
			// centred at native size under the panel.
			resetScenePanel.transform.localScale = Vector3.one;
			resetScenePanel.transform.localPosition = Vector3.zero;
		}	
		
	}
	
	
	/// <summary>
	/// Deletes a saved ES2 key only when it exists.
	/// </summary>
	public void removeKey(string key){
		if (ES2.Exists(key))
		{
			ES2.Delete(key);
		}
	}
	
	public void OpenProfile(){		
		Application.LoadLevel("ProfileScene");		
	}
	
	
	/// <summary>
	/// Reads the saved day counter and the last bonus date, stored as an OLE Automation double.
	/// With no save, the date is the OA epoch, which never matches today. It returns early when the
	/// stored date falls on today's calendar day.
	/// </summary>
	public void dailyBonusCheck()
	{

		int currentDayPlay = 0;
		DateTime lastPlayDay = DateTime.FromOADate(0);
		
		if (ES2.Exists(GamePublic.sceneObjectFile+"?tag=DailyBonus"))
		{
			currentDayPlay = ES2.Load<int>(GamePublic.sceneObjectFile+"?tag=DailyBonus");
			
			lastPlayDay = DateTime.FromOADate(ES2.Load<double>(GamePublic.sceneObjectFile+"?tag=DateBonus"));
		}
		Debug.Log ("Day Play:" + currentDayPlay);
		DateTime dateToday = DateTime.Now;
		
		if( (lastPlayDay.Day == dateToday.Day) &&
		   (lastPlayDay.Month == dateToday.Month) &&
		   (lastPlayDay.Year == dateToday.Year))
		{
			return;
		}
	}
	
	
	
	/// <summary>
	/// Reads the popup name and text from the cached config when CanshowCustomPopup is "YES".
	/// </summary>
	private void showCustomPopup(){
		Debug.Log ("Bat dau show custom popup naoooooooooo");
		if (ES2.Exists(GamePublic.sceneObjectFile+"?tag=Ratting"))
		{
			string rattingContent = ES2.Load<string>(GamePublic.sceneObjectFile+"?tag=Ratting");
			
			Dictionary<string, object> rattingData = (Dictionary<string, object>)Plist.readPlistSource(rattingContent);
			if(rattingData["CanshowCustomPopup"].ToString()=="YES"){
				string name = rattingData["custom_popup_name"].ToString();
				string content = rattingData["custom_popup_text"].ToString();
				

			}
		}
	}
	/// <summary>
	/// Downloads the config from GamePublic.urlratting and caches the raw text under the "Ratting"
	/// tag, which Start, showCustomPopup and alertButtonClickedEvent parse. It then waits a second
	/// and loads WorldScene.
	/// </summary>
	IEnumerator startRatting(){
		WWW www= new WWW(GamePublic.urlratting);
		yield return www;
		ES2.Save<string>(www.text,GamePublic.sceneObjectFile+"?tag=Ratting");
		Debug.Log("save ratting");
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("WorldScene");
	}
	public void bonus(int day){
		
		
	}
	
	public void newGame(){
		Application.LoadLevel ("unibillDemo");
	}
	
	public void continueGame(){
		Application.LoadLevel ("WorldScene");
	}
	public void ratingGame(){
		Application.OpenURL (GamePublic.gameurl);
	}
	
	public void gotoShop() {
	}
	// Update is called once per frame
	void Update () {
	}

	public void removeAds ()
	{
		Debug.Log("remove ADS:" + GamePublic.removeAdsID);
	}

	public void restoreIAP () {
	}
	
	void alertButtonClickedEvent(string positiveButton) {
		Debug.Log("alertButtonClickedEvent: " + positiveButton);
		// Only the "OK" button opens custom_popup_url from the cached config, which must already
		// be saved.
		if(positiveButton == "OK"){
			string rattingContent = ES2.Load<string>(GamePublic.sceneObjectFile+"?tag=Ratting");
			Dictionary<string,object> rattingData = (Dictionary<string,object>)Plist.readPlistSource(rattingContent);
			Application.OpenURL(rattingData["custom_popup_url"].ToString() );
		}
	}
	void alertCancelledEvent() {
		Debug.Log ("alertCancelledEvent");
	}
	private void promptFinishedWithTextEvent(string param){
		Debug.Log ("promptFinishedWithTextEvent: " + param);
	}
	private void promptCancelledEvent(){
		Debug.Log("promptCancelledEvent");
	}
	
	
	
}
