/*
 * Checks the game's advert flow by running scripted commands, then reading the accumulated Output
 * log or the recorded native calls. Adverts counts logged showings for one placement, so tests can
 * compare counts before and after an action. The tests cover the timed first load, interstitials
 * after win-popup buttons and after leaving a level, the rewarded revive and its not-ready failure
 * path, and which ad clients get built on each platform. Some tests change shared static state,
 * such as ConstantSdk.sdkControl or Application.platform, before acting.
 */
using System.Text.RegularExpressions;
using SDK.Api;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
    int Adverts(string placement)
    {
        // Requiring the line break right after the placement stops a placement name from also
        // counting lines for a longer name that starts with it.
        return Regex.Matches(Output, "Advert shown: " + placement + "\r?\n").Count;
    }

    [Fact]
    public void BridgeAdsLoadTwoSecondsAfterStart()
    {
        // Splitting the wait into 1.9 s and 0.1 s brackets the load at the two-second mark:
        // nothing is loaded at 1.9 s, and both requests are made by 2.0 s.
        Run("wait 1.9");
        Assert.DoesNotContain("Dummy load ad", Output);
        Run("wait 0.1");
        Assert.Contains("Dummy load ad with activity, param = start_app", Output);
        Assert.Contains("Dummy load ad with activity, admob_video_ads_id = rewarded_video", Output);
    }

    [Theory]
    [InlineData("Replay")]
    [InlineData("Next")]
    [InlineData("Quit")]
    public void WinPopupButtonsShowInterstitial(string button)
    {
        StartLevel(1);
        Run("touch Goal", "wait 3", "tap " + button);
        // Each of the three buttons is expected to show exactly one "video" advert.
        Assert.Equal(1, Adverts("video"));
    }

    [Fact]
    public void RewardedVideoRevivesPlayer()
    {
        StartLevel(1);
        // After the rose contact and the WatchAd tap, half a second must be enough for one
        // rewarded advert, a return to Playing and a player no longer in Die.
        Run("touch Rose", "tap WatchAd", "wait 0.5");
        Assert.Equal(1, Adverts("rewardedVideo"));
        Assert.Equal(GameState.Playing, GamePlay.instance.gameState);
        Assert.NotEqual(StatePlayer.Die, PlayerController.instance.statePlayer);
    }

    [Fact]
    public void RewardedVideoNotReadyTellsTheCaller()
    {
        // A fresh engine has started no advert service, so no rewarded video is ready.
        Engine.Reset();
        bool failed = false;
        // The second callback is the failure path, and failed is checked without waiting, so it
        // must be invoked during the call itself.
        AdManager.ShowRewardVideo(() => { }, () => failed = true);
        Assert.True(failed);
    }

    // Quit shows one advert itself; the scene 2 -> 1 load adds one from HighLevel 7 on, that is
    // once level 6 is won.
    [Theory]
    [InlineData(5, 1)]
    [InlineData(6, 2)]
    public void LeavingLevelForMapShowsExtraInterstitialFromHighLevel7(int won, int adverts)
    {
        StartLevel(1);
        for (int level = 1; level <= won; level++)
        {
            Run("touch Goal", "wait 2.5", "tap Next");
        }
        // Counting from this baseline leaves out the adverts shown by the Next taps while the
        // earlier levels were won.
        int before = Adverts("video");
        Run("tap Pause", "tap PauseQuit");
        Assert.Equal(adverts, Adverts("video") - before);
    }

    [Fact]
    public void DummyClientsOffAndroid()
    {
        // Clearing sdkControl makes Boot build the clients again, and the empty call list shows
        // that neither client touched AndroidJavaObject.
        ConstantSdk.sdkControl = null;
        Host.Boot();
        Assert.NotNull(ConstantSdk.sdkControl);
        Assert.Contains("Created DummyAdClient", Output);
        Assert.Contains("Created DummyRewardedClient", Output);
        Assert.Empty(AndroidJavaObject.calls);
    }

    /// <summary>
    /// Takes the first recorded native call with this method name, checks that it was made on the
    /// expected class, and expects its first argument to be the listener proxy for the given Java
    /// interface.
    /// </summary>
    static AndroidJavaProxy Listener(string className, string method, string javaInterface)
    {
        var call = AndroidJavaObject.calls.Find(c => c.method == method);
        Assert.Equal(className, call.className);
        var proxy = (AndroidJavaProxy)call.args[0];
        Assert.Equal(javaInterface, proxy.javaInterface);
        return proxy;
    }

    [Fact]
    public void AndroidClientsCallNativeClassesAndCallbacksRaiseEvents()
    {
        // On Android the controls issue recorded AndroidJavaObject calls, and the expected class
        // names come from SDKManager.config.
        Application.platform = RuntimePlatform.Android;
        SDKConfig config = SDKManager.config;
        var inter = new InterstitialAdControl();
        bool loaded = false;
        inter.AdLoaded += (s, e) => loaded = true;
        inter.setAdListener();
        inter.loadAds("start_app");
        Assert.Contains(AndroidJavaObject.calls, c => c.method == "loadAds" && c.className == config.GetAdsClassName());
        // Invoking onLoaded on the captured proxy plays the part of the native side reporting a
        // load, which must raise AdLoaded and set isLoaded.
        Listener(config.GetAdsClassName(), "setAdListener", config.GetAdsListenerClassName()).Invoke("onLoaded", new object[] { "start_app" });
        Assert.True(loaded && inter.isLoaded);

        var reward = new RewaredAdControl();
        bool finished = false;
        reward.AdRewardedFinish += (s, e) => finished = true;
        reward.setRewardedVideoListener();
        AndroidJavaProxy proxy = Listener(config.RewardedActivityClassName(), "setRewardedVideoListener", config.RewardedListenerClassName());
        // Both callbacks are needed: onRewardedVideoAdLoaded is expected to set isLoaded, and
        // onRewarded to raise AdRewardedFinish.
        proxy.Invoke("onRewardedVideoAdLoaded", new object[0]);
        proxy.Invoke("onRewarded", new object[0]);
        Assert.True(reward.isLoaded && finished);
    }
}
