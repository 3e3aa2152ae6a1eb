/*
 * Shrinks a panel's right edge as the time to the next checkpoint runs out. The window is measured
 * a frame after each enable and crossing, and Update scales the captured full width by the
 * remaining fraction. The full width is restored on wake and at race end.
 */
using System.Collections;
using UnityEngine;

public class UITimeBarPanel : MonoBehaviour
{
    private UIPanel panel;
    private float checkpointTime;
    private int leftAnchor;
    private int rightAnchor;
    private int diffAnchor;

    private void Awake()
    {
        // The anchors must be captured before the right edge is moved, because every later width
        // is derived from the original gap.
        initialize();

        panel.rightAnchor.absolute = rightAnchor;

        EventManager.EndRace += endRaceHandler;
        EventManager.CheckpointCrossing += checkpointCrossingHandler;
    }

    private void OnDestroy()
    {
        EventManager.EndRace -= endRaceHandler;
        EventManager.CheckpointCrossing -= checkpointCrossingHandler;
    }

    void initialize()
    {
        panel = GetComponent<UIPanel>();
        leftAnchor = panel.leftAnchor.absolute;
        rightAnchor = panel.rightAnchor.absolute;
        diffAnchor = rightAnchor - leftAnchor;
    }

    private void OnEnable()
    {
        StartCoroutine(updateCheckpointTime());
    }

    private void endRaceHandler(object sender, System.EventArgs e)
    {
        panel.rightAnchor.absolute = rightAnchor;
    }

    private void checkpointCrossingHandler(object sender, System.EventArgs e)
    {
        StartCoroutine(updateCheckpointTime());
    }

    private IEnumerator updateCheckpointTime()
    {
        // One frame passes before the times are read, so the window uses next-frame values.
        yield return 0;

        checkpointTime = GameplayData.CheckpointTime - GameplayData.RaceTime;
    }

    private void Update()
    {
        if (GameplayData.Player != null)
        {
            float newBarValue = (GameplayData.CheckpointTime - GameplayData.RaceTime) / checkpointTime;
            // With anchors 0 and 300, a window of 20 and 5 seconds left, the fraction is 0.25 and
            // the right anchor becomes 75.
            panel.rightAnchor.absolute = panel.leftAnchor.absolute + Mathf.RoundToInt(newBarValue * diffAnchor);
        }
    }
}
