/*
 * Checks the badge rules by seeding saved badges and collections, rebooting, and then acting as
 * the user. Each test compares the earned flags, the order of the badges_collected analytics
 * events and the banners shown after timed waits. The events carry a running count of earned
 * badges, so seeding decides where that count starts. In the example of the third test, seven
 * badges are seeded, so the four earned live are numbered 8 to 11.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The badge rules: tiers, the Complete badge, the banner queue.</summary>
public class BadgeRuleTests : AppTest
{
    /// <summary>
    /// Keeps only the badge count events from the engine's log of requests, in the order they were
    /// logged.
    /// </summary>
    static string[] BadgeEvents()
    {
        return Engine.Asked.Where(a => a.StartsWith("analytics event: badges_collected_")).ToArray();
    }

    /// <summary>
    /// PackViewer counts as badge 1, so collecting a third pack earns two tiers in one step, and
    /// these log counts 2 and 3 in that order.
    /// </summary>
    [Fact]
    public void TwoTiersReachedAtOnceAreBothEarned()
    {
        PlayerPrefs.SetInt("71213Collection", 1);
        PlayerPrefs.SetInt("71212Collection", 1);
        PlayerPrefs.SetInt("PackViewer", 1);
        Restart();
        OpenPack(3, "71203");
        Act("tap 71203 AddToCollection");
        Assert.True(Earned("Collector1") && Earned("Collector3"));
        Assert.Equal(new[] { "analytics event: badges_collected_2", "analytics event: badges_collected_3" }, BadgeEvents());
    }

    /// <summary>
    /// Banners queue three seconds apart: Collector waits behind Pack Viewer, and after six seconds
    /// no banner is left.
    /// </summary>
    [Fact]
    public void ABadgeEarnedWhileTheBannerIsOutWaitsItsTurn()
    {
        Assert.Contains("banner: Pack Viewer", OpenPack(1, "71213"));
        Assert.Contains("banner: Pack Viewer", Act("tap 71213 AddToCollection"));
        Assert.True(Earned("Collector1"));
        Assert.Contains("banner: Collector", Act("wait 3"));
        Assert.DoesNotContain("banner:", Act("wait 3"));
    }

    /// <summary>
    /// With seven of the eleven badges seeded, In the Know alone cannot earn Complete, because Pack
    /// Viewer and Wisher are still open.
    /// </summary>
    [Fact]
    public void TheCompleteBadgeComesOnceWhenEveryOtherIsDoneAndEachBadgeSendsItsOwnCount()
    {
        string[] byUse = { "PushFan", "PackViewer", "Wisher1" };
        foreach (Badge badge in BadgeManager.BM.badges.Where(b => b.badgeType != BadgeType.Complete && !byUse.Contains(b.Name)))
            PlayerPrefs.SetInt(badge.Name, 1);
        Restart();
        Act("tap BadgeManager BadgePushNotificationCheck");
        Assert.False(Earned("Complete"));
        OpenPack(1, "71213");
        Act("tap 71213 AddToWishlist");
        Assert.True(Earned("Complete"));
        Assert.Equal(new[] { 8, 9, 10, 11 }.Select(n => "analytics event: badges_collected_" + n), BadgeEvents());
        // 3 s each after In the Know: Pack Viewer, Wisher, then this one
        Assert.Contains("banner: Completionist", Act("wait 7.5"));
    }

    [Fact]
    public void WithNoCompleteBadgeTheLastBadgeIsEarnedAlone()
    {
        // Drops Complete from the live array and marks the badges in memory only, so earning the
        // last badge must not depend on a Complete entry existing.
        BadgeManager.BM.badges = BadgeManager.BM.badges.Where(b => b.badgeType != BadgeType.Complete).ToArray();
        foreach (Badge badge in BadgeManager.BM.badges.Where(b => b.Name != "PackViewer"))
            badge.bCompleted = true;
        Assert.Contains("banner: Pack Viewer", OpenPack(1, "71213"));
        Assert.True(Earned("PackViewer"));
        NoErrors();
    }
}
