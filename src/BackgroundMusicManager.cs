/*
 * Keeps the background music and its on/off button image in step with a saved enableSound flag.
 * UpdateState reads the flag, which defaults to true when nothing is saved. It then pauses or
 * plays an AudioSource on the same GameObject, if there is one, and shows the matching music-on or
 * music-off texture. toggleMusicStage flips the flag, saves it and refreshes the view.
 */
using UnityEngine;

public class BackgroundMusicManager : MonoBehaviour {
	public bool isEnableSound;
	public UITexture texture;
	public UISprite textureSprite;
    public AudioSource audioSouce;
	
	// Use this for initialization
	void Start () {
		UpdateState();
	}

	public void UpdateState(){
		isEnableSound = true;
		audioSouce = gameObject.GetComponent<AudioSource>();
		// A saved value overrides the default of true set just above. The flag is re-read from
		// storage on every call, so callers must save a new value before calling this.
		if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=enableSound")) {
			isEnableSound = ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=enableSound");
		}
        if (audioSouce) {
            if (!isEnableSound)
            {
                audioSouce.Pause();
            }
            else
            {
                audioSouce.Play();
            }
        }
		Debug.Log ("TTTTTTT");
		if (!isEnableSound) {
			if(gameObject.name == "musicButton"){
				texture.mainTexture = Resources.Load ("Bigupdate/btn-music-off") as Texture;
			}
			else
			{
				texture.mainTexture = Resources.Load ("Bigupdate/btn-music-off") as Texture;
			}
		} else {
					if(gameObject.name == "musicButton"){
						texture.mainTexture = Resources.Load ("Bigupdate/btn-music-on") as Texture;
					}
					else
					{
						texture.mainTexture = Resources.Load ("Bigupdate/btn-music-on") as Texture;
					}
		}
	}

	/// <summary>
	/// Plays the click sound first, then takes one of two paths. An object that owns the
	/// AudioSource flips its own texture and playback directly, choosing the texture from the value
	/// before the flip. Any other object only saves the flipped flag and lets UpdateState do the
	/// rest.
	/// </summary>
	public void toggleMusicStage()
	{
		AudioClip audioclip = (AudioClip)Resources.Load ("Sound/click", typeof(AudioClip));
		NGUITools.PlaySound (audioclip);
		Debug.Log ("toggle music stage");
		AudioSource audioSource = gameObject.GetComponent<AudioSource> ();
		if (audioSource) {
			Debug.Log("valueeeee:" + audioSource);
			if (isEnableSound) {	
						if(gameObject.name == "musicButton"){
						texture.mainTexture = Resources.Load ("Bigupdate/btn-music-off") as Texture;
						}else{
						texture.mainTexture = Resources.Load ("Bigupdate/btn-music-off") as Texture;
						}
						audioSource.Pause ();
			} else {
						if(gameObject.name == "musicButton"){
						texture.mainTexture = Resources.Load ("Bigupdate/btn-music-on") as Texture;
						}else{
						texture.mainTexture = Resources.Load ("Bigupdate/btn-music-on") as Texture;
						}
						audioSource.Play ();
			}
			isEnableSound = !isEnableSound;
			ES2.Save (isEnableSound, GamePublic.sceneObjectFile + "?tag=enableSound");
		} else {
			// Saving before the UpdateState calls matters, because UpdateState reloads the flag
			// from storage. In the other order, both objects would show the old state.
			isEnableSound = !isEnableSound;
			ES2.Save (isEnableSound, GamePublic.sceneObjectFile + "?tag=enableSound");
			
			// Looks for the object named BackgroundMusic and, failing that, musicButton, so the
			// music source refreshes along with this button. If neither exists, objSoundStage is
			// null and the GetComponent call throws.
			GameObject objSoundStage = GameObject.Find ("BackgroundMusic");
			if(objSoundStage == null){
				objSoundStage = GameObject.Find ("musicButton");
			}
			BackgroundMusicManager soundBackGround = objSoundStage.GetComponent<BackgroundMusicManager>();
			UpdateState();
			if(soundBackGround){
				soundBackGround.UpdateState();
			}
		}
		
	}

	
	// Update is called once per frame
	void Update () {
		
	}
}
