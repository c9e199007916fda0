/*
 * Checks rewarded ads, the offline reward, turning ads off and the banner, by running the game
 * with Do commands and reading texts, messages, bags and the engine log. An ad play is counted
 * from log lines such as "[Ads] playing Rewarded_Android", so a test can tell a reward paid after
 * an ad from one given directly.
 */
using System.Linq;
using System.Threading;
using UnityEngine.Advertisements;
using UnityEngine.Host;
using Xunit;

public class AdsTests : GameTest
{
    public AdsTests(WebStandIn web) : base(web)
    {
    }

    [Fact]
    public void AWatchedAdPaysAFreeDrawThenItsTimerCoolsDown()
    {
        // At the very start the ad is still cooling down, so the click pays nothing.
        Do("click AdsReward.RewardCoins");
        Assert.Equal("广告正在冷却中，请稍等", Message);
        Assert.Empty(Get<InventoryManager>().mybag.ZhuangBeiItemList);

        Do("tick 10");
        Assert.Equal("看广告单抽装备", Text("AdTimer1"));
        // Each of the three buttons plays the rewarded ad once and pays one item into a different
        // bag, without spending any energy.
        Do("click AdsReward.RewardCoins", "click AdsReward.RewardCoins2", "click AdsReward.RewardCoins3");
        Assert.Equal(3, Engine.Log.Count(l => l == "[Ads] playing Rewarded_Android"));
        Assert.Single(Get<InventoryManager>().mybag.ZhuangBeiItemList);
        Assert.Single(Get<InventoryManagerFB>().mybag.FaBaoItemList);
        Assert.Single(Get<InventoryManagerSkill>().mybag.SkillItemList);
        Assert.Equal(0, Player.systemEnger);
        Do("tick 0.1");
        // Once used, a timer starts again at five minutes; after a tenth of a second it shows
        // 04:59.
        Assert.Equal("广告还有：04:59加载完毕", Text("AdTimer1"));
        Assert.Equal("广告还有：04:59加载完毕", Text("AdTimer3"));
        Do("click AdsReward.RewardCoins2");
        Assert.Equal("广告正在冷却中，请稍等", Message);
        Assert.Single(Get<InventoryManagerFB>().mybag.FaBaoItemList);
    }

    [Fact]
    public void TheOfflineRewardPaysTheSecondsAwayTimesTheCultivationSpeed()
    {
        Do("quit");
        // Real time has to pass between quit and Start; 2.1 seconds away gives an offline value of
        // 2.
        Thread.Sleep(2100);
        Start();
        Assert.Equal("离线修为：2", Text("OfflineXiuWei"));
        Do("click AdsReward.RewardCoin4");
        Assert.True(Logged("[Ads] playing Rewarded_Android"));
        Assert.Equal(2, Player.XiuWei);
        Assert.Equal("获得离线修为2", Message);
        Assert.Equal("离线修为：0", Text("OfflineXiuWei"));
        // A second claim pays nothing, since the offline value is already back to 0.
        Do("click AdsReward.RewardCoin4");
        Assert.Equal(2, Player.XiuWei);
    }

    [Fact]
    public void WithAdsTurnedOffTheRewardComesAtOnce()
    {
        Web.SetAds("False");
        try
        {
            // Restart comes after the change, so the game starts with ads turned off.
            Restart();
            Do("tick 0.1", "click AdsReward.RewardCoins");
        }
        finally
        {
            // Ads are turned back on in finally, so the setting is restored even when Restart or
            // Do throws.
            Web.SetAds("True");
        }
        Assert.Equal("已去除广告,直接获得奖励", Message);
        Assert.Single(Get<InventoryManager>().mybag.ZhuangBeiItemList);
        Assert.False(Logged("[Ads] playing"));
    }

    [Fact]
    public void TheBannerShowsAndHidesAndAnInterstitialPlays()
    {
        Assert.True(Advertisement.Banner.isShowing);
        // Two seconds pass after hiding before the banner is checked.
        Do("click AdsDemo.HideBanner", "tick 2");
        Assert.False(Advertisement.Banner.isShowing);
        Do("click AdsDemo.ShowBanner");
        Assert.True(Advertisement.Banner.isShowing);
        Do("click AdsDemo.ShowInterstitial");
        Assert.True(Logged("[Ads] playing Interstitial_Android"));
    }
}
