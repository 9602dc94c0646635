/*
 * Drives the app through the test harness to check that adding a pack to the collection and the
 * wish list and then toggling both off returns it to its un-added state. The button labels and
 * colour, the analytics log, both counts and both list screens are all checked afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The collection and wish list toggles, their counts and filters.</summary>
public class ListRuleTests : AppTest
{
    [Fact]
    public void TogglingOffTakesThePackOutOfTheListAndTheCount()
    {
        OpenPack(1, "71213");
        // Each toggle is tapped twice, so both lists should end empty.
        string shown = Act("tap 71213 AddToCollection", "tap 71213 AddToWishlist", "tap 71213 AddToCollection", "tap 71213 AddToWishlist");
        Assert.Contains("Content/71213/Buttons/CollectionButton: ADD TO COLLECTION", shown);
        Assert.Contains("Content/71213/Buttons/WishListButton: ADD TO WISH LIST", shown);
        Assert.Equal(ColorManager.CM.darkBlueColor, Get<UnityEngine.UI.Image>("Screens/PacksScreen/Content/71213/Buttons/CollectionButton").color);
        // Removing the pack must not log a second add event, so exactly one collection add is
        // expected.
        Assert.Single(Engine.Asked, a => a == "analytics event: collection_add_Bad Cop");
        Assert.Equal(0, ProductManager.PM.GetCollectionAmount() + ProductManager.PM.GetWishlistAmount());
        // With nothing added, the progress line on state 2 reads 0 of 7, and neither state 2 nor
        // state 3 lists the pack.
        shown = Act("tap MenuStates ChangeState 2");
        Assert.Contains("ProgressText: 0 / 7 COLLECTED", shown);
        Assert.DoesNotContain("Content/71213", shown);
        Assert.DoesNotContain("Content/71213", Act("tap MenuStates ChangeState 3"));
        NoErrors();
    }
}
