/*
 * Clicking sends a Right selection input through the event manager.
 */
using UnityEngine;

public class UISelectRight : MonoBehaviour
{
    private void OnClick()
    {
        EventManager.OnSelectionInputKey(InputAction.Right);
    }
}
