/*
 * Clicking sends a Left selection input through the event manager.
 */
using UnityEngine;

public class UISelectLeft : MonoBehaviour
{
    private void OnClick()
    {
        EventManager.OnSelectionInputKey(InputAction.Left);
    }
}
