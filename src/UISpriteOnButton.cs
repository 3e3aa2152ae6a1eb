using UnityEngine;

public class UISpriteOnButton : MonoBehaviour
{
    private UISprite myLabel;
    private UISprite myFriend;

    private void Start()
    {
        myLabel = GetComponent<UISprite>();

        myFriend = this.transform.parent.GetComponent<UISprite>();
    }

    private void Update()
    {
        myLabel.color = myFriend.color;
    }
}
