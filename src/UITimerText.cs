/*
 * Shows the whole seconds left in the death countdown unless it is paused, and blanks the label on
 * enable and disable.
 */
using UnityEngine;

public class UITimerText : MonoBehaviour
{
    private UILabel label;

    private void OnEnable()
    {
        label = GetComponent<UILabel>();
        label.text = string.Empty;
    }

    private void OnDisable()
    {
        label.text = string.Empty;
    }

    private void Update()
    {
        if (!UIManager.Instance.PauseSaveMeTimer)
        {
            // Floor is used, so 2.7 seconds left shows 2.
            label.text = Mathf.FloorToInt(UIManager.Instance.DeadDuration - GameplayData.DeadCounter).ToString();
        }
    }
}
