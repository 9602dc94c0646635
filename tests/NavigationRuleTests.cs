/*
 * Steps through menu states, taps, drags and scan targets, then asserts the resulting state or
 * shown text to pin down how the app moves between screens. Back is checked from pack pages, the
 * starter page's sub-views and the video flow. The remaining tests cover how scan names map to
 * packs, which waves count as out, which figure slots a pack page shows, and which buttons a pack
 * from an unreleased wave offers.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules behind moving around: pack arrows, the back button, scan names, waves, the pack page.</summary>
public class NavigationRuleTests : AppTest
{
    [Fact]
    public void PackArrowsStopAtBothEndsAndAShortSwipeTurnsNothing()
    {
        // 71212 sits at one end, so -1 keeps it there; +1 reaches 71202 at the other end, where a
        // further +1 also stays put.
        OpenPack(1, "71212");
        Assert.Contains("PackNumber: 71212", Act("tap PackNavigation SetCurrentPackByArrows -1"));
        Assert.Contains("PackNumber: 71202", Act("tap PackNavigation SetCurrentPackByArrows 1"));
        Assert.Contains("PackNumber: 71202", Act("tap PackNavigation SetCurrentPackByArrows 1"));
        // A 150 drag is too short to turn and leaves the number unchanged.
        Assert.Contains("PackNumber: 71202", Act("drag PackSwipe 150"));
        Assert.Contains("Content/71202/Number: 71202", Act("drag PackSwipe -300"));
        NoErrors();
    }

    [Fact]
    public void BackFromPackListsFollowsHowTheyWereOpened()
    {
        // Back steps out in two stages, and the stages depend on how the list was opened: from
        // OpenPack it goes to Packs_SubView and then Packs_Default.
        OpenPack(1, "71213");
        Act("tap BackButton ChangeState");
        Assert.Equal(MenuState.Packs_SubView, State);
        Act("tap BackButton ChangeState");
        Assert.Equal(MenuState.Packs_Default, State);
        // A list reached through pack type 1 and state 10 backs out to Packs_Brand first instead.
        Act("tap PackNavigation SetPackType 1", "tap MenuStates ChangeState 10", "tap BackButton ChangeState");
        Assert.Equal(MenuState.Packs_Brand, State);
        Act("tap BackButton ChangeState");
        Assert.Equal(MenuState.Packs_Default, State);
    }

    [Fact]
    public void BackFromTheStartersPicturesAndStoreReturnsToTheStarterPage()
    {
        // State 8 with pack type 0 reaches the starter page; back from the gallery, build and
        // where-to-buy views each returns there.
        Act("tap MenuStates ChangeState 8", "tap PackNavigation SetPackType 0", "tap StarterPack ViewGallery", "tap BackButton ChangeState");
        Assert.Equal(MenuState.Packs_Starter, State);
        Act("tap StarterPack BuildRebuild", "tap BackButton ChangeState");
        Assert.Equal(MenuState.Packs_Starter, State);
        Act("tap StarterPack WhereToBuy", "tap BackButton ChangeState");
        Assert.Equal(MenuState.Packs_Starter, State);
        // One more back leaves the starter page for Packs_Brand.
        Act("tap BackButton ChangeState");
        Assert.Equal(MenuState.Packs_Brand, State);
    }

    [Fact]
    public void BackFromAVideoReturnsToThePackItLeft()
    {
        OpenPack(2, "71207");
        // After a character is chosen, the first back returns to the character choice and the
        // second back returns to the 71207 page.
        Act("tap 71207 WatchVideo", "tap VideoChooseCharacterScreen ChooseCharacterSetOf2 0", "tap BackButton ChangeState");
        Assert.Equal(MenuState.VideoChooseCharacter, State);
        Assert.Contains("Content/71207/Number: 71207", Act("tap BackButton ChangeState"));
        Act("tap MenuStates ChangeState 1");
        NoErrors();
    }

    [Fact]
    public void ScanNamesLoseTheirSideAndUnderscoresAndOnlyTheFirstTargetCounts()
    {
        // Each scene switch is followed by wait 1 before the next step.
        Act("tap ScanButton GoToScene", "wait 1");
        // The -top or -bottom side and the underscore are dropped, so Wonder_Woman matches pack
        // 71207.
        Assert.Contains("ScannedPack/Number: 71207", Act("see Wonder_Woman-top"));
        // A second target in the same scan session does not replace the first, so Homer still
        // shows 71207.
        Assert.Contains("ScannedPack/Number: 71207", Act("see Homer-bottom"));
        // Only a fresh scan session lets Homer count, and it gives 71202.
        Act("tap HomeButton GoToScene", "wait 1", "tap ScanButton GoToScene", "wait 1");
        Assert.Contains("ScannedPack/Number: 71202", Act("see Homer-bottom"));
        NoErrors();
    }

    [Fact]
    public void ScanningAStarterFigureOrAnUnknownTargetOpensTheStarterPage()
    {
        // Batman is a starter figure and opens the starter page.
        Act("tap ScanButton GoToScene", "wait 1", "see Batman-top");
        Assert.Equal(MenuState.Packs_Starter, State);
        // After Reset, an unknown name also lands on the starter page, with no pack number set.
        Act("tap ScanResults Reset", "see Mystery_Figure-top");
        Assert.Equal(MenuState.Packs_Starter, State);
        Assert.Null(ScanResults_Scan.SRS.myPack.Number);
        NoErrors();
    }

    [Fact]
    public void WavesOneToFiveAreOutAndNoOther()
    {
        // The loop covers both edges: waves 0 and 6 must be unavailable and waves 1 to 5
        // available.
        for (int wave = 0; wave <= 6; wave++)
            Assert.Equal(wave >= 1 && wave <= 5, WaveManager.WM.isProductAvailable(wave));
    }

    [Fact]
    public void PackPagesShowTheSlotsForTheirFigureCount()
    {
        // State 8, pack type 3 and state 10 open a list whose 71203 entry shows one figure and two
        // items.
        string shown = Act("tap MenuStates ChangeState 8", "tap PackNavigation SetPackType 3", "tap MenuStates ChangeState 10");
        Assert.Contains("Content/71203/Figures: Chell", shown);
        Assert.Contains("Content/71203/Items: Sentry Turret / Companion Cube", shown);
        // The pack page names its slots by count, so 71203 fills Name3_ slots with the items at
        // indices 0 and 2 and shows no Name2_ slots.
        shown = Act("tap 71203 ChangeState 0");
        Assert.Contains("Content/71203/Name3_0: Sentry Turret", shown);
        Assert.Contains("Content/71203/Name3_2: Companion Cube", shown);
        Assert.DoesNotContain("Name2_", shown);
        Assert.Equal(ColorManager.CM.yellowColor, Get<UnityEngine.UI.Text>("Screens/PacksScreen/Content/71203/Type").color);
        // 71207 uses Name4_ slots instead, with Hover Pod at index 3.
        shown = OpenPack(2, "71207");
        Assert.Contains("Content/71207/Name4_3: Hover Pod", shown);
        Assert.DoesNotContain("Name3_", shown);
        NoErrors();
    }

    [Fact]
    public void APackOfAWaveNotOutOffersOnlyTheWishList()
    {
        // A pack from a wave that is not out shows only the coming-soon wish list button and none
        // of the regular buttons.
        string shown = OpenPack(2, "71217");
        Assert.Contains("Content/71217/ComingSoonButtons/WishListSoonButton: ADD TO WISH LIST", shown);
        Assert.DoesNotContain("Content/71217/Buttons/", shown);
        // The toggle still works there and flips the label to the remove text.
        Assert.Contains("WishListSoonButton: REMOVE FROM WISH LIST", Act("tap 71217 AddToWishlist"));
        NoErrors();
    }
}
