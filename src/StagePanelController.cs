/*
 * Level-select panel for the current city. It lays out ten day boxes under the "lv" object, reads
 * each day's unlock flag and star count from the save file for the chosen profile, and wires
 * unlocked boxes to start play. backCity and nextCity move between cities by changing
 * GamePublic.current_city and stageLevel, then rebuild the boxes with updateStatus. The first
 * locked day gets one glow prefab on the box before it, tracked in lapLanh and isShow, so
 * switching cities replaces it.
 */
using UnityEngine;
using System.Collections.Generic;

public class StagePanelController : MonoBehaviour
{
    public GameObject stageGrid;
    public UILabel totalStarLabel;

    public int stageLevel;

    public GameObject panel;

    public UITexture shopItem;

    public GameObject btnMyRest;

    public UIPanel stageScroll;

    public int countStar;
    public int starInlevel;
    public int allStar;

    public GameObject shop;
    public GameObject instruc;

    public GameObject missionButton;

    public GameObject shopbutton;
    public GameObject scrollbar;

    public GameObject nextLevel;

    /// <summary>
    /// Parent of the ten day boxes: child i is day i, and its first child holds the day label.
    /// </summary>
    GameObject lv;

    public GameObject progessBarStar;

    /// <summary>
    /// Allows one glow per rebuild; it is cleared once a glow is placed and set again before each
    /// city change.
    /// </summary>
    private bool isShow = true;
    private bool isToaSang;
    GameObject lapLanh;

    /// <summary>
    /// Number of unlocked days minus one, so it is -1 before any day is counted.
    /// </summary>
    private int maxUnlockDay;

    // Use this for initialization
    void Start()
    {
        lv = GameObject.Find("UI Root/Camera/Panel/StagePanel(Clone)/right/lv");
        stageLevel = GamePublic.current_city;

        shop = GameObject.Find("ShopItem");

        instruc = GameObject.Find("Instruction");

        // The instruction shows only on the first visit; the saved flag hides it on later visits.
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=" + "Instruction"))
        {

            if (instruc)
            {
                instruc.SetActive(false);
            }
        }
        else
        {
            if (instruc)
            {
                instruc.SetActive(true);
            }
            ES2.Save(true, GamePublic.sceneObjectFile + "?tag=" + "Instruction");
        }

        updateStatus();
    }


    void updateStatus()
    {

		GamePublic.unLockNewCharacter7 = false;	
		GamePublic.unLockNewCharacter8 = false;	
		GamePublic.unLockNewCharacter9 = false;	
		GamePublic.unLockNewCharacter10 = false;
		GamePublic.unLockNewCharacter11 = false;	
		GamePublic.unLockNewCharacter12 = false;	
		GamePublic.unLockNewCharacter13 = false;	
		GamePublic.unLockNewCharacter14 = false;
		GamePublic.unLockNewCharacter15 = false;	
		GamePublic.unLockNewCharacter16 = false;	


        maxUnlockDay = -1;
        for (int i = 0; i < 10; i++)
        {
            bool isUnlock = false;

            // Save keys number days across cities as i + 10 * stageLevel: day 3 of city 2 reads
            // "lastDayUnlock23" followed by the profile.
            if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=" + "lastDayUnlock" + (i + 10 * (stageLevel)) + "" + GamePublic.selectProfile))
            {
                isUnlock = ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=" + "lastDayUnlock" + (i + 10 * (stageLevel)) + "" + GamePublic.selectProfile);
                Debug.Log("day unlock = " + ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=" + "lastDayUnlock" + (i + 10 * (stageLevel)) + "" + GamePublic.selectProfile));

            }

            Debug.Log("isUnlockLevel " + i + isUnlock);

            if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=" + "totalStar" + (i + 10 * (stageLevel)) + "" + GamePublic.selectProfile))
            {
                Debug.Log("star iiiiiiiiiiiiiiiii pppppppppppppp");
                starInlevel = ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=" + "totalStar" + (i + 10 * (stageLevel)) + "" + GamePublic.selectProfile);

            }
            else
            {
                // A day with no saved stars counts as zero stars.
                starInlevel = 0;
            }

            UIButton buttonDay = lv.transform.GetChild(i).gameObject.GetComponent<UIButton>();

            countStar = countStar + starInlevel;
            UITexture textureDay = lv.transform.GetChild(i).gameObject.GetComponent<UITexture>();
            // A reused box may still be widened from a three-star day of another city.
            textureDay.transform.localScale = Vector3.one;
            UILabel lableDay = lv.transform.GetChild(i).GetChild(0).gameObject.GetComponent<UILabel>();

            // Day 0 is always playable, even without a saved flag.
            if (isUnlock || i == 0)
            {
                // Unlocked boxes lift their label to depth 19; locked boxes drop it to 0.
                lableDay.depth = 19;


                Debug.Log("star iiiiiiiiiiiiiiiii " + starInlevel);
                if (starInlevel == 1)
                {
                    textureDay.mainTexture = Resources.Load("Bigupdate/box-1star") as Texture;
                }
                else if (starInlevel == 2)
                {
                    textureDay.mainTexture = Resources.Load("Bigupdate/box-2star") as Texture;
                }
                else if (starInlevel == 3)
                {
                    textureDay.mainTexture = Resources.Load("Bigupdate/box-3star") as Texture;
                    textureDay.transform.localScale = new Vector3(1.125f, 1, 1);
                }
                else
                {
                    textureDay.mainTexture = Resources.Load("Bigupdate/box-0star") as Texture;
                }

                // Counts unlocked days, not their positions: with days 0 to 3 unlocked,
                // maxUnlockDay ends at 3.
                maxUnlockDay++;

                EventDelegate.Add(buttonDay.onClick, startPlay);
            }
            else
            {
                textureDay.mainTexture = Resources.Load("Bigupdate/box-lock") as Texture;
                // Locked boxes lose the play handler, which may have been added while another city
                // was shown.
                EventDelegate.Remove(buttonDay.onClick, startPlay);
                lableDay.depth = 0;
                isToaSang = true;

                if (isToaSang && isShow)
                {
                    lapLanh = (GameObject)Instantiate(Resources.Load("Prefab/toaSang"), Vector3.zero, Quaternion.identity);
                    // Day 0 always counts as unlocked, so i is at least 1 here and the previous
                    // box exists; the glow lands on the box just before the first locked day.
                    lapLanh.transform.parent = lv.transform.GetChild(i - 1).gameObject.transform;
                    lapLanh.transform.localPosition = Vector3.zero;
                    lapLanh.transform.localScale = Vector3.one;
                    isShow = false;
                }
            }
        }


        GameObject textDay = GameObject.Find("nameDay");

        textDay.GetComponent<UILabel>().text = "LEVEL " + GamePublic.current_city;
        // The bar shows the profile-0 star total over a 30-star maximum: 15 stars fill half the
        // bar, and the label reads "15/30".
        progessBarStar.GetComponent<UISlider>().value = progessStar(GamePublic.getStarsByProfile(0));

        totalStarLabel.text = GamePublic.getStarsByProfile(0) + "/30";
    }

    float progessStar(float currentStar)
    {
        return currentStar / 30;
    }


    public void backCity()
    {
        GamePublic.soundClick();

        // City 1 is the lower bound.
        if (GamePublic.current_city == 1)
        {
            return;
        }
        // The old glow is removed and isShow is reset, so the rebuild places a new glow for the
        // new city.
        Destroy(lapLanh);
        GamePublic.current_city = GamePublic.current_city - 1;
        stageLevel--;
        isShow = true;
        updateStatus();
    }

    public void nextCity()
    {
        Debug.Log("next levellll");
        // Stops at city 7, or when the next city is not active.
        if (GamePublic.current_city == 7 || !GamePublic.isActiveCity((GamePublic.current_city + 1) + ""))
        {
            return;
        }
        isShow = true;
        Destroy(lapLanh);
        stageLevel++;
        GamePublic.current_city = GamePublic.current_city + 1;
        updateStatus();
    }

    public void startPlayDefault()
    {

        GamePublic.soundClick();

        // Plays the last unlocked day counted by updateStatus; day 5 loads the Washing scene
        // instead of GamePlay.
        GamePublic.current_level = (maxUnlockDay);

        if (maxUnlockDay == 5)
        {
            GamePublic.loadingScreen();
            Application.LoadLevel("Washing");
        }
        else
        {
            GamePublic.loadingScreen();
            Application.LoadLevel("GamePlay");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void startPlay()
    {
        GamePublic.soundClick();
        int day = 0;
        // The pressed box's name is parsed as the day; a name that is not a number leaves day at
        // 0.
        int.TryParse(UIButton.current.name, out day);

        GamePublic.current_level = (day);

        if (day == 5)
        {
            GamePublic.loadingScreen();
            Application.LoadLevel("Washing");
        }
        else
        {
            Application.LoadLevel("GamePlay");
            GamePublic.loadingScreen();
        }
    }

    public void toggleDialog()
    {

        AudioClip clip = Resources.Load("Sound/click", typeof (AudioClip)) as AudioClip;	
		NGUITools.PlaySound(clip);

        // A visible panel fades from 1 to 0 over half a second and is destroyed when the tween
        // ends; a hidden panel is activated and faded in.
        if (gameObject.activeInHierarchy)
        {
            TweenAlpha animation = TweenAlpha.Begin(gameObject, 0.5f, 1f);
            animation.from = 1.0f;
            animation.to = 0.0f;
            animation.AddOnFinished(onFinishAnimation);
        }
        else
        {
            gameObject.SetActive(true);
            TweenAlpha animation = TweenAlpha.Begin(gameObject, 0.5f, 1f);
            animation.from = 0.0f;
            animation.to = 1.0f;
            animation.AddOnFinished(onFinishAnimation);
        }
    }

    void onFinishAnimation()
    {
        Destroy(gameObject);
    }



}
