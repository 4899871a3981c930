using UnityEngine;

/// <summary>
/// Slide-up drink panel. It opens and closes the way StockPanelController does for the stock
/// panel; DockItem holds its drink stations, each with an ItemManager. Opening it at step 9 of
/// the day-two tutorial advances that tutorial, as the stock panel does for day three.
/// </summary>
public class PanelItemController : MonoBehaviour
{
    public bool isExpand;
    public GameObject[] DockItem;
    public PlayGameController playGameController;
    float startY;
    float endY;

    void Start()
    {
        // Local Y positions for the collapsed and expanded panel.
        startY = -770;
        endY = -269.4f;
        isExpand = false;
    }

    public void hiddenDialog()
    {
        isExpand = false;

        TweenPosition animation = TweenPosition.Begin(gameObject, 0.3f, gameObject.transform.localPosition);
        animation.to = new Vector3(gameObject.transform.localPosition.x, startY);
    }

    public void toggleDialog()
    {
        // Opens or closes only while the game is running.
        if (GamePublic.currentState == GamePublic.GameState.GameRunning)
        {
            if (isExpand)
            {
                hiddenDialog();
            }
            else
            {
                isExpand = true;

                TweenPosition animation = TweenPosition.Begin(gameObject, 0.3f, gameObject.transform.localPosition);
                animation.to = new Vector3(gameObject.transform.localPosition.x, endY);

                if (PlayGameController.isHelp && GamePublic.current_level == 1 && playGameController.helpb == 9)
                {
                    playGameController.nextHelpDayTwo();
                }
            }
        }
    }
}
