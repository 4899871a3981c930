/*
 * Title intro: after a one-second delay the label slides from y 540 to 0 over 0.8 seconds. It then
 * swaps texture for texture2, grows from scale 1 to 1.3 over 0.5 seconds while the ready sound
 * plays, and destroys itself.
 */
using UnityEngine;

public class TitleLabelController : MonoBehaviour {

    public GameObject texture;

    public GameObject texture2;
	
	// Use this for initialization
	void Start () {
        Vector3 from = new Vector3(0, 540, 0);
        Vector3 to = new Vector3(0, 0, 0);

        // Begin's target is replaced by the from and to values set below.
        TweenPosition animation = TweenPosition.Begin(gameObject, 0.8f, new Vector3(0, 540, 0));
        animation.delay = 1f;
        animation.from = from;
        animation.to = to;
        animation.AddOnFinished(onPositionAnimationFinish);

    }
    public void onPositionAnimationFinish()
    {
        texture.SetActive(false);
        texture2.SetActive(true);

        Vector3 from = new Vector3(1, 1, 1);
        Vector3 to = new Vector3(1.3f, 1.3f, 1.3f);

        TweenScale animation = TweenScale.Begin(gameObject, 0.5f, new Vector3(1, 1, 1));
        animation.delay = 0f;
        animation.from = from;
        animation.to = to;

        // The chained finish handlers run in order: slide, then scale, then destroy.
        animation.AddOnFinished(onScaleAnimationFinish);

        AudioClip clip = Resources.Load("Sound/ready_start", typeof (AudioClip)) as AudioClip;		
		NGUITools.PlaySound(clip);//play sound ready start

        
    }

    public void onScaleAnimationFinish()
    {
        Destroy(gameObject);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
