using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The badge rules: tiers, the Complete badge, the banner queue.</summary>
public class BadgeRuleTests : AppTest
{
    static string[] BadgeEvents()
    {
        return Engine.Asked.Where(a => a.StartsWith("analytics event: badges_collected_")).ToArray();
    }

    [Fact]
    public void TwoTiersReachedAtOnceAreBothEarned()
    {
        PlayerPrefs.SetInt("71213Collection", 1);
        PlayerPrefs.SetInt("71212Collection", 1);
        Restart();
        OpenPack(3, "71203");
        Act("tap 71203 AddToCollection");
        Assert.True(Earned("Collector1") && Earned("Collector3"));
        Assert.Equal(new[] { "analytics event: badges_collected_1", "analytics event: badges_collected_2" }, BadgeEvents());
    }

    [Fact]
    public void ABadgeEarnedWhileTheBannerIsOutWaitsItsTurn()
    {
        OpenPack(1, "71213");
        Act("tap 71213 AddToCollection");
        Assert.Contains("banner: Collector", Act("tap 71213 AddToWishlist"));
        Assert.True(Earned("Wisher1"));
        Assert.Contains("banner: Wisher", Act("wait 3"));
        Assert.DoesNotContain("banner:", Act("wait 3"));
    }

    [Fact]
    public void TheCompleteBadgeComesOnceWhenEveryOtherIsDone()
    {
        foreach (Badge badge in BadgeManager.BM.badges.Where(b => b.badgeType != BadgeType.Complete && b.Name != "PushFan" && b.Name != "Wisher1"))
            PlayerPrefs.SetInt(badge.Name, 1);
        Restart();
        Act("tap BadgeManager BadgePushNotificationCheck");
        Assert.False(Earned("Complete"));
        OpenPack(1, "71213");
        Act("tap 71213 AddToWishlist", "tap BadgeManager BadgeViewPackCheck");
        Assert.True(Earned("Complete"));
        Assert.Equal("analytics event: badges_collected_11", BadgeEvents().Last());
        Assert.Contains("banner: Completionist", Act("wait 3"));
    }
}
