/*
 * Fills a sprite to show the focused player's speed within the range of speeds across all
 * configured players. The bounds are computed on the first focus event and then cached for the
 * component's lifetime, so later changes to player speeds don't move them.
 */
using UnityEngine;

public class UISpeedParameter : MonoBehaviour
{
    UISprite sprite = null;
    private float minValue;
    private float maxValue;
    bool initialized = false;

    private void OnEnable()
    {
        EventManager.FocusPlayer += focusPlayerHandler;
    }

    private void OnDisable()
    {
        EventManager.FocusPlayer -= focusPlayerHandler;
    }

    private void focusPlayerHandler(object sender, FocusPlayerEventArgs e)
    {
        if (!initialized)
        {
            init();   
        }

        sprite.fillAmount = (CoreConfig.Instance.players[e.FocusedPlayer].speedPlayer - minValue) / (maxValue - minValue);
    }

    private void init()
    {
        initialized = true;
        sprite = GetComponent<UISprite>();
        // The minimum is lowered by 10 so the slowest player still gets a partly filled bar. With
        // speeds 50 and 70 the range is 40 to 70, so 50 fills 0.33 and 70 fills 1.
        minValue = getMin() - 10f;
        maxValue = getMax();
    }

    private float getMin()
    {
        float minValue = 1000000f;

        for (int i = 0; i < CoreConfig.Instance.players.Count; i++)
        {
            if (minValue > CoreConfig.Instance.players[i].speedPlayer)
            {
                minValue = CoreConfig.Instance.players[i].speedPlayer;
            }
        }

        return minValue;
    }
    private float getMax()
    {
        float maxValue = -1000000f;

        for (int i = 0; i < CoreConfig.Instance.players.Count; i++)
        {
            if (maxValue < CoreConfig.Instance.players[i].speedPlayer)
            {
                maxValue = CoreConfig.Instance.players[i].speedPlayer;
            }
        }

        return maxValue;
    }
}
