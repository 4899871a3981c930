using UnityEngine;

/// <summary>
/// Attaching this to a button toggles the global audio volume between muted and full when it is clicked.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Sound")]
public class GameAudio : MonoBehaviour
{
    public enum Trigger
    {
        OnClick,
    }

    public Trigger trigger = Trigger.OnClick;

    /// <summary>
    /// The state is kept per component. Other code that sets AudioListener.volume can put it out of
    /// step.
    /// </summary>
    private bool muted = false;

    void OnClick()
    {
        // A disabled component ignores clicks.
        if (enabled && trigger == Trigger.OnClick)
        {
            if (muted == false){
                AudioListener.volume = 0;
                muted = true;
            }
            else{
                AudioListener.volume = 1;
                muted = false;
            }
        }
    }
}
