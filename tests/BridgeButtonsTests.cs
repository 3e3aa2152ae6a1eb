using UnityEngine;
using Xunit;

public class BridgeButtonsTests : World
{
    [Theory]
    [InlineData(AppEventHandlerData.Account.AlleTro, "https://twitter.com/samplestudio")]
    [InlineData(AppEventHandlerData.Account.Wellanor, "https://twitter.com/samplegames")]
    [InlineData(AppEventHandlerData.Account.Dradarel, "https://twitter.com/sampleminigames")]
    [InlineData(AppEventHandlerData.Account.JalviTra, "https://twitter.com/samplesimulator")]
    public void TwitterOpensTheAccountsPageThroughTheBridge(AppEventHandlerData.Account account, string page)
    {
        Scene scene = NewScene();
        scene.app.account = account;

        scene.twitter.SendMessage("OnClick");

        Assert.Equal(new[] { "openUrl " + page }, AlleTro.Bridge.Calls);
    }

    [Theory]
    [InlineData(NetworkReachability.ReachableViaCarrierDataNetwork, true)]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, true)]
    [InlineData(NetworkReachability.NotReachable, false)]
    public void TwitterRewardsOnlyADeviceThatReachesTheInternet(NetworkReachability reachability, bool reward)
    {
        Scene scene = NewScene();
        UIManager.Instance.SocialNetworkReward = !reward;
        Application.internetReachability = reachability;

        scene.twitter.SendMessage("OnClick");

        Assert.Equal(reward, UIManager.Instance.SocialNetworkReward);
    }

    [Fact]
    public void UnlockAllAsksTheStoreForTheProductAndStaysUnpaid()
    {
        Scene scene = NewScene();

        scene.unlockAll.SendMessage("OnClick");

        Assert.True(Database.Buying);
        Assert.Equal(new[] { "buyProduct unlock_all: unpaid" }, AlleTro.Bridge.Calls);
    }

    [Fact]
    public void AdsTestButtonHidesItselfAndItsClickOpensTheTestSuite()
    {
        Scene scene = NewScene();
        Assert.False(scene.testAds.activeSelf);
        scene.testAds.SetActive(true);
        Assert.False(scene.testAds.activeSelf);

        scene.testAds.GetComponent<UITestAds>().enabled = false;
        scene.testAds.SetActive(true);
        scene.testAds.SendMessage("OnClick");

        Assert.Equal(new[] { "showMediationTestSuiteHeyzapAds" }, AlleTro.Bridge.Calls);
    }
}
