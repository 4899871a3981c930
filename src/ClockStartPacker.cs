/*
 * Shows a countdown for a starter-pack offer and opens the offer on request. Start saves, once per
 * save file, the start time and an expiry two days later, both as OLE Automation dates through
 * ES2. Update reloads both every frame and writes the remaining time to the clock label and the
 * slider. It hides the offer once remove-ads is saved.
 */
using UnityEngine;
using System;
public class ClockStartPacker : MonoBehaviour {
private DateTime Time;
	private UILabel startPacker;
	public GameObject clock;
	public GameObject objectStartPack;
	public GameObject Slider;
	private GameObject panel;
	private double timeLeft = 0;
	private UISlider left;
	// Use this for initialization
	void Start () {
		left = Slider.GetComponent<UISlider>();
		panel = GameObject.Find("UI Root/Camera/Panel");
		if (!ES2.Exists (GamePublic.sceneObjectFile + "?tag=expiredTime")) {
			Time = DateTime.Now.AddDays(2);
			ES2.Save(Time.ToOADate (), GamePublic.sceneObjectFile + "?tag=expiredTime");
		} 

		Debug.Log (Time);


		startPacker = clock.GetComponent<UILabel> ();

		if (!ES2.Exists (GamePublic.sceneObjectFile + "?tag=TimeForStartPacker")) {
						ES2.Save (DateTime.Now.ToOADate (), GamePublic.sceneObjectFile + "?tag=TimeForStartPacker");
				}
		Debug.Log (ES2.Load <double>(GamePublic.sceneObjectFile + "?tag=TimeForStartPacker") +"");

	}

	// Update is called once per frame
	void Update () {
		DateTime timeInWater = DateTime.FromOADate (ES2.Load<double> (GamePublic.sceneObjectFile + "?tag=TimeForStartPacker"));
		DateTime timeInWaterAdd2Days = DateTime.FromOADate (ES2.Load<double> (GamePublic.sceneObjectFile + "?tag=expiredTime"));
		DateTime timeNow = DateTime.FromOADate (DateTime.Now.ToOADate ());
		// The label only updates while today's day and month are not later than those of the
		// stored start. Example: if the timer started on the 10th, it counts on the 10th, but on
		// the 11th the day difference is 1 and the label keeps its last text. The remaining time
		// is (expiry - start) - (now - start), which equals expiry - now. The slider gets those
		// seconds divided by 8600.
		if (timeNow.Day - timeInWater.Day < 1
			&& timeNow.Month - timeInWater.Month < 1) {
			TimeSpan t1 = timeNow.Subtract (timeInWater);
			TimeSpan t = (timeInWaterAdd2Days.Subtract (timeInWater));
			timeLeft =(t - t1).TotalSeconds;
			startPacker.text = (ToReadableString ((t - t1)) + ("")); 
			left.value = (float)timeLeft/8600;
		}
		if (GamePublic.isSaveRemoveAds()) {
			objectStartPack.SetActive(false);
		}
	
	}
	/// <summary>
	/// Prints only the non-zero hour, minute and second parts of the span, in that order, and
	/// ignores days. For example, 1 h 5 min 9 s gives "1h:5:9", and exactly 2 minutes gives "2:".
	/// Duration() makes the zero checks work for negative spans, while Hours, Minutes and Seconds
	/// keep their sign.
	/// </summary>
	public string ToReadableString(TimeSpan span)
	{        
		string formatted = string.Format("{0}{1}{2}", 

		                                 span.Duration().Hours > 0 ? 
		                                 string.Format("{0:0}h:", span.Hours) : string.Empty, 
		                                 span.Duration().Minutes > 0 ? 
		                                 string.Format("{0:0}:", span.Minutes) : string.Empty, 
		                                 span.Duration().Seconds > 0 ? 
		                                 string.Format("{0:0}", span.Seconds) : string.Empty);

		if (formatted.EndsWith(", ")) formatted = formatted.Substring(0, formatted.Length - 2);

		// A span under one second formats as empty and becomes "0 seconds".
		if (string.IsNullOrEmpty(formatted)) formatted = "0 seconds";

		return formatted;
	}
		/// <summary>
		/// The first time this runs, it hides worldTutorial5 and saves WATCH_SHOP_TUTORIAL so this
		/// step is skipped afterwards. The starter pack is shown on every call.
		/// </summary>
		public void startPacker1(){
				if (!GamePublic.isSaveSomething (Constants.WATCH_SHOP_TUTORIAL)) {
						WorldSceneController script = GameObject.Find ("WorldSceneController").gameObject.GetComponent<WorldSceneController> ();
						script.worldTutorial5.SetActive (false);
						GamePublic.saveSomething (Constants.WATCH_SHOP_TUTORIAL);
				}

				GamePublic.showStarterPack();
	}
}
