/*
 * Drains a sprite over the death countdown while the shared pause flag is clear. Enabling and
 * disabling refill the bar and clear that flag.
 */
using UnityEngine;

public class UITimer : MonoBehaviour
{
    private UISprite sprite;

    private void OnEnable()
    {
        sprite = GetComponent<UISprite>();
        sprite.fillAmount = 1f;
        UIManager.Instance.PauseSaveMeTimer = false;
    }

    private void OnDisable()
    {
        sprite.fillAmount = 1f;
        UIManager.Instance.PauseSaveMeTimer = false;
    }

    private void Update()
    {
        if (!UIManager.Instance.PauseSaveMeTimer)
        {
            float value = (UIManager.Instance.DeadDuration - GameplayData.DeadCounter) / UIManager.Instance.DeadDuration;
            // With a duration of 5 and a counter of 6 the value is -0.2, which is clamped to an
            // empty bar.
            if (value >= 0f)
                sprite.fillAmount = value;
            else
                sprite.fillAmount = 0f;
        }
    }
}
