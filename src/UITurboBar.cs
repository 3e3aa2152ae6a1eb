/*
 * Drains a sprite over the turbo duration, counted from the race time at which the bar was
 * enabled.
 */
using UnityEngine;

public class UITurboBar : MonoBehaviour
{
    private UISprite sprite;
    private float turboTime;

    private void OnEnable()
    {
        sprite = GetComponent<UISprite>();
        updateTurboTime();
        sprite.fillAmount = 1f;
    }

    private void OnDisable()
    {
        sprite.fillAmount = 1f;
    }

    private void updateTurboTime()
    {
        turboTime = GameplayData.RaceTime;
    }

    private void Update()
    {
        if (GameplayData.Player != null)
        {
            // Started at 10 with a duration of 4, at race time 11 the fill is (10 + 4 - 11) / 4 =
            // 0.75.
            sprite.fillAmount = (turboTime + GameplayData.TurboDuration - GameplayData.RaceTime) / GameplayData.TurboDuration;
        }
    }
}
