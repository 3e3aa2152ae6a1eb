/*
 * Opens the social profile page for the app's configured account, then sets the social reward flag
 * from network reachability.
 */
using UnityEngine;

public class UITwitter : MonoBehaviour
{
    private void OnClick()
    {
        // If the account matches none of the four cases no page opens, but the reward flag below
        // is still set.
        if (AppEventHandlerData.Instance.account == AppEventHandlerData.Account.AlleTro)
        {
            AlleTro.Bridge.openUrl("https://twitter.com/samplestudio");
        }
        else if (AppEventHandlerData.Instance.account == AppEventHandlerData.Account.Wellanor)
        {
            AlleTro.Bridge.openUrl("https://twitter.com/samplegames");
        }
        else if (AppEventHandlerData.Instance.account == AppEventHandlerData.Account.Dradarel)
        {
            AlleTro.Bridge.openUrl("https://twitter.com/sampleminigames");
        }
        else if (AppEventHandlerData.Instance.account == AppEventHandlerData.Account.JalviTra)
        {
            AlleTro.Bridge.openUrl("https://twitter.com/samplesimulator");
        }

        // Only carrier data or a local network counts as connected, and any other reachability
        // clears the flag.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
            Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            UIManager.Instance.SocialNetworkReward = true;
        }
        else
        {
            UIManager.Instance.SocialNetworkReward = false;
        }
    }
}
