/*
 * Flashes a sprite on each checkpoint crossing. The sprite is hidden on enable, and each crossing
 * shows it and replays its scale tween.
 */
using UnityEngine;

public class UITimeShinning : MonoBehaviour
{
    private UISprite sprite;
    private TweenScale tween;
    private float checkpointTime;

    private void Awake()
    {
        sprite = GetComponent<UISprite>();
        tween = GetComponent<TweenScale>();
        EventManager.CheckpointCrossing += checkpointCrossingHandler;
    }

    private void OnDestroy()
    {
        EventManager.CheckpointCrossing -= checkpointCrossingHandler;
    }

    private void OnEnable()
    {
        sprite.enabled = false;
    }

    private void checkpointCrossingHandler(object sender, System.EventArgs e)
    {
        sprite.enabled = true;
        // Resetting first lets a new crossing restart the tween even if the last one is still
        // playing.
        tween.ResetToBeginning();
        tween.PlayForward();
    }
}
