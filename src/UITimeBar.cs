/*
 * Drains a sprite bar as the time to the next checkpoint runs out. Update divides the remaining
 * time by a window length that is measured on enable and after each crossing. The handlers are
 * attached from Awake to OnDestroy, so they stay attached while the object is disabled.
 */
using System.Collections;
using UnityEngine;

public class UITimeBar : MonoBehaviour
{
    private UISprite sprite;
    private float checkpointTime;

    private void Awake()
    {
        sprite = GetComponent<UISprite>();
        sprite.fillAmount = 1;

        EventManager.EndRace += endRaceHandler;
        EventManager.CheckpointCrossing += checkpointCrossingHandler;
    }

    private void OnDestroy()
    {
        EventManager.EndRace -= endRaceHandler;
        EventManager.CheckpointCrossing -= checkpointCrossingHandler;
    }

    private void OnEnable()
    {
        StartCoroutine(updateCheckpointTime());
    }

    private void endRaceHandler(object sender, System.EventArgs e)
    {
        sprite.fillAmount = 1;
    }

    private void checkpointCrossingHandler(object sender, System.EventArgs e)
    {
        StartCoroutine(updateCheckpointTime());
    }

    private IEnumerator updateCheckpointTime()
    {
        // Waiting one frame means the checkpoint and race times are read on the next frame, not at
        // the moment the event fires.
        yield return 0;

        checkpointTime = GameplayData.CheckpointTime - GameplayData.RaceTime;
    }

    private void Update()
    {
        if (GameplayData.Player != null)
            sprite.fillAmount = (GameplayData.CheckpointTime - GameplayData.RaceTime) / checkpointTime;
    }
}
