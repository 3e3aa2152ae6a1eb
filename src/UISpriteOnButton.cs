/*
 * Copies the parent's sprite color onto this sprite every frame, so it follows the parent button's
 * color changes.
 */
using UnityEngine;

public class UISpriteOnButton : MonoBehaviour
{
    private UISprite mySprite;
    private UISprite parentSprite;

    private void Start()
    {
        mySprite = GetComponent<UISprite>();

        parentSprite = this.transform.parent.GetComponent<UISprite>();
    }

    private void Update()
    {
        mySprite.color = parentSprite.color;
    }
}
