using UnityEngine;

/// <summary>
/// Empty component that holds no state and does no work each frame.
/// </summary>
public class SfxSoundManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
