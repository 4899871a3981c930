/*
 * A collectable coin that credits tagMoney to the PlayGameController once picked up, either by a
 * tap inside its on-screen bounds or automatically while GamePublic.PICK_UP_MONEY_AFTER_2_SECOND
 * is set. Pick-up removes the coin from its slot and tweens it to a fixed point. On completion the
 * tween adds the coins and destroys the object. Setting enabled to false also unsubscribes the tap
 * handler through OnDisable, so a coin is collected only once.
 */
using UnityEngine;
using DG.Tweening;

public class PaidMoney : MonoBehaviour {

	/// <summary>
	/// Shared by all coins: the latest Start sets it true and any destroyMoney clears it.
	/// </summary>
	public static bool isPaided=false;

	public int tagMoney;
	public int characterPos = 0;
	GameObject playGame;
	PlayGameController playControler;
	Animator anim;

	void Start () {
		anim = gameObject.transform.GetChild (0).GetComponent<Animator> ();
		playGame = GameObject.Find("PlayGameController");

		if(playGame)
			playControler=playGame.GetComponent<PlayGameController>();

		isPaided=true;
	} 

	void Update () {
		// The auto pick-up starts one flight; the coin then stops updating, so it is credited once.
		if(GamePublic.PICK_UP_MONEY_AFTER_2_SECOND){
			PlayGameController playControler = GameObject.Find ("PlayGameController").gameObject.GetComponent<PlayGameController>();
			playControler.RemovePaidMoney(characterPos,true);

			anim.SetTrigger("toaSang");
			gameObject.transform.DOLocalMove(new Vector2(-240,340),0.5f).OnPlay(coinsBayLen).OnComplete(destroyMoney);
			enabled = false;
		}
	}

	void OnEnable() {
		// During the help mode taps are accepted only on level 3.
		if(!PlayGameController.isHelp){
			EasyTouch.On_SimpleTap += On_SimpleTap;
		}else if(GamePublic.current_level==3){
			EasyTouch.On_SimpleTap += On_SimpleTap;
		}
	}

	void OnDisable() {	
		UnsubscribeEvent();
	}
	
	void OnDestroy() {	
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}


	Rect NGUIObjectToRect(GameObject go){
		Camera cam = NGUITools.FindCameraForLayer(go.layer);
		Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);
		
		// The bounds corners are projected to screen pixels so the rectangle matches the gesture's
		// screen position.
		Vector3 min = cam.WorldToScreenPoint(b.min);
		Vector3 max = cam.WorldToScreenPoint(b.max);
		
		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}

	void On_SimpleTap(Gesture gesture){

		if (gesture.IsInRect(NGUIObjectToRect(gameObject),false))
		{
			NGUITools.PlaySound(playControler.picUpCoin);
			
			playControler.RemovePaidMoney(characterPos,true);
			anim.SetTrigger("toaSang");
			gameObject.transform.DOLocalMove(new Vector2(-245,344),0.5f).OnPlay(coinsBayLen).OnComplete(destroyMoney);
			enabled = false;
		}
	}

	public void coinsBayLen(){
		anim.SetTrigger("bayLen");
	}
	
	public void destroyMoney(){
		playControler.addCoinsInGame(tagMoney);
		isPaided=false;
		Destroy(gameObject,0.1f);
	}
	

	public void startGameAfterHelpDayOne(){
		// destroyMoney delays destruction by 0.1 seconds, so the tutorial steps below still run.
		destroyMoney();
		
		if(PlayGameController.isHelp){
			PlayGameController.isHelp=false;
			
			NGUITools.PlaySound(playControler.picUpCoin);
			
			playControler.RemovePaidMoney(characterPos,true);
			
			Destroy(playControler.helpObject);
			
			playControler.startGame();
			
			GamePublic.saveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_1);
		}

	}
}
