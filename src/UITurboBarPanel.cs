/*
 * Shrinks a panel's right edge over the turbo duration, timed from the race time at which it is
 * enabled. The anchors are captured on the first enable only, and every enable and disable
 * restores the full width.
 */
using UnityEngine;

public class UITurboBarPanel : MonoBehaviour
{
    private UIPanel panel;
    private float turboTime;
    private int leftAnchor;
    private int rightAnchor;
    private int diffAnchor;
    private bool init = false;

    private void OnEnable()
    {
        if (!init)
            initialize();

        updateTurboTime();
        panel.rightAnchor.absolute = rightAnchor;
    }

    void initialize()
    {
        init = true;
        panel = GetComponent<UIPanel>();
        leftAnchor = panel.leftAnchor.absolute;
        rightAnchor = panel.rightAnchor.absolute;
        // This is captured once, so later enables still know the full-bar width after the right
        // edge has moved.
        diffAnchor = rightAnchor - leftAnchor;
    }

    private void OnDisable()
    {
        panel.rightAnchor.absolute = rightAnchor;
    }

    private void updateTurboTime()
    {
        turboTime = GameplayData.RaceTime;
    }

    private void Update()
    {
        if (GameplayData.Player != null)
        {
            // Started at 10 with a duration of 4, at race time 13 the fraction is 0.25 of the
            // original width.
            float newBarValue = (turboTime + GameplayData.TurboDuration - GameplayData.RaceTime) / GameplayData.TurboDuration;
            panel.rightAnchor.absolute = panel.leftAnchor.absolute + Mathf.RoundToInt(newBarValue * diffAnchor);
        }
    }
}
