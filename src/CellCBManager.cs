/*
 * Fills one day cell of a day-by-day gem grid: the day label, the gem count, and either a tick, a
 * tomorrow marker or a locked gem icon loaded from Resources.
 */
using UnityEngine;

public class CellCBManager : MonoBehaviour {
	public UILabel daylabel;
	public UILabel daygems;
	public UITexture typeTexture;

	public GameObject lockTexture;
	public GameObject tomorrowTexture;
	// Use this for initialization
	void Start () {
	
	}

	public void setActiveWithDay(bool isActivePP , int day,bool isTomorrow){
		UITexture background = gameObject.GetComponent<UITexture> ();
		daylabel.text = "DAY " + day;
		if (day == 1) {
			// Only day 1 is singular; day 3 gives "3 GEMS".
			daygems.text = day+" GEM";
		}else{
			daygems.text = day+" GEMS";

		}
		if (isActivePP) {
			background.mainTexture = Resources.Load ("ComeBack/Background_on") as Texture;
			typeTexture.mainTexture = Resources.Load ("ComeBack/icon-tick", typeof(Texture)) as Texture;
			lockTexture.SetActive (false);
			tomorrowTexture.SetActive (false);
		} else {
			if (isTomorrow) {
				background.mainTexture = Resources.Load ("ComeBack/Background_off") as Texture;
				// Icon names use the day minus one, so day 1 loads gem0.
				typeTexture.mainTexture = Resources.Load ("ComeBack/gem" + (day-1).ToString (), typeof(Texture)) as Texture;
				lockTexture.SetActive (true);
				tomorrowTexture.SetActive (true);
			}else{
				background.mainTexture = Resources.Load ("ComeBack/Background_off") as Texture;
				// A locked cell for day 2 that is not tomorrow loads gems1-off.
				typeTexture.mainTexture = Resources.Load ("ComeBack/gems" + (day-1).ToString ()+"-off", typeof(Texture)) as Texture;
				lockTexture.SetActive (true);
				tomorrowTexture.SetActive (false);
			}
			// Only icons on inactive cells are resized; the tick keeps the widget's current size.
			typeTexture.MakePixelPerfect ();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
