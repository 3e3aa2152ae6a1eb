/*
 * Hides itself whenever it is enabled. A click opens the ad mediation test suite.
 */
using UnityEngine;

public class UITestAds : MonoBehaviour
{
    private void OnEnable()
    {
        this.gameObject.SetActive(false);
    }

    private void OnClick()
    {
        AlleTro.Bridge.showMediationTestSuiteHeyzapAds();
    }
}
