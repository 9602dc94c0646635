/*
 * Drives the booted app end to end through Act with taps, drags, waits and scan events. Each test
 * then checks the text the app shows, live objects looked up by path, saved PlayerPrefs, files in
 * the per-test data folder, and the engine's log of sounds, movies, scene loads, analytics events
 * and opened URLs. Restart reboots on the same folder, so whatever survives it was saved rather
 * than held in memory. Most tests end with NoErrors, so an engine error logged anywhere during the
 * run fails them too.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of JOBS.md, through the app as the start builds it.</summary>
public class JobTests : AppTest
{
    /// <summary>
    /// Collecting and wishlisting one pack and then rebooting must land on Home with both flags and
    /// both badges read back from saved prefs.
    /// </summary>
    [Fact]
    public void J01_OpeningReadsBackWhatWasKept()
    {
        OpenPack(1, "71213");
        Act("tap 71213 AddToCollection", "tap 71213 AddToWishlist");
        Restart();
        Assert.Equal(MenuState.Home, State);
        Product pack = ProductManager.PM.products.Single(p => p.Number == "71213");
        Assert.True(pack.bCollected && pack.bWishlist);
        Assert.True(Earned("Collector1") && Earned("Wisher1"));
        Assert.StartsWith("bg_home", Get<Image>("Background").sprite.name);
        // The button for the current screen is dimmed to alpha 0.25, while every other menu button
        // stays at 1.
        Assert.Equal(0.25f, Get<Image>("Overlay/MenuBar/HomeButton").color.a);
        Assert.Equal(1f, Get<Image>("Overlay/MenuBar/BadgesButton").color.a);
        NoErrors();
    }

    /// <summary>
    /// CameraFX.ChangeStates 2 leads to MyCollection. The home screen hides, the collection screen
    /// shows, and both background images take collection sprites.
    /// </summary>
    [Fact]
    public void J02_ChangingMenuSwapsScreensAndListenersFollow()
    {
        Act("tap CameraFX ChangeStates 2");
        Assert.Equal(MenuState.MyCollection, State);
        Assert.False(Go("Screens/HomeScreen").activeSelf);
        Assert.True(Go("Screens/MyCollectionScreen").activeSelf);
        Assert.Equal("bg_collection", Get<Image>("Background").sprite.name);
        Assert.Equal("flip_collection", Get<Image>("BackgroundFlip").sprite.name);
        Assert.Equal(0.25f, Get<Image>("Overlay/MenuBar/MyCollectionButton").color.a);
        Assert.Equal(1f, Get<Image>("Overlay/MenuBar/HomeButton").color.a);
        // The alert box is shown on Home only, so leaving Home hides it.
        Assert.False(Go("Overlay/AlertBox").activeSelf);
        NoErrors();
    }

    /// <summary>
    /// Back from Share returns to MyCollection, and back from the video loading screen returns to
    /// Videos, which state 15 opened.
    /// </summary>
    [Fact]
    public void J03_BackFromShareAndFromLoadingVideo()
    {
        Act("tap MenuStates ChangeState 2", "tap Share ShareCollection", "tap BackButton ChangeState");
        Assert.Equal(MenuState.MyCollection, State);
        Act("tap MenuStates ChangeState 15", "tap Trailer PlayVideo", "tap BackButton ChangeState");
        Assert.Equal(MenuState.Videos, State);
        // the list that opens next is built anew
        Act("tap MenuStates ChangeState 8", "tap PackNavigation SetPackType 3");
        // Type 3 must give the level pack heading rather than whatever list was shown before.
        Assert.Contains("Heading: LEVEL PACKS", Act("tap MenuStates ChangeState 10"));
        NoErrors();
    }

    /// <summary>
    /// Pack type 2 lists only team packs: the fun pack 71213 must not appear anywhere in the text.
    /// </summary>
    [Fact]
    public void J04_BrowsePacksByType()
    {
        string shown = Act("tap MenuStates ChangeState 8", "tap PackNavigation SetPackType 2", "tap MenuStates ChangeState 10");
        Assert.Contains("Heading: TEAM PACKS", shown);
        Assert.Contains("Content/71207/Product: DC Comics Team Pack", shown);
        Assert.Contains("Content/71217/Product: Lord of the Rings Team Pack", shown);
        Assert.DoesNotContain("71213", shown);
        PageView dots = Get<PageView>("Screens/Packs_SubViewScreen/Dots");
        // Only one entry of the dot icons is set, at index 1, and it carries the page_dot sprite.
        Assert.Equal(1, dots.icons.Count(i => i != null));
        Assert.Equal("page_dot", dots.icons[1].sprite.name);
        NoErrors();
    }

    /// <summary>
    /// State 9 opens the brand grid on its first page, with BackToTheFuture shown and LegoMovie not
    /// yet shown.
    /// </summary>
    [Fact]
    public void J05_BrowsePacksByBrandAndTurnPages()
    {
        string shown = Act("tap MenuStates ChangeState 9");
        Assert.Contains("Content/BackToTheFuture/Name: BackToTheFuture", shown);
        Assert.DoesNotContain("Content/LegoMovie", shown);
        // Each page turn is followed by a 1.5 s wait before the screen is read. The turn plays
        // page_next and moves page_dot to icon 2.
        shown = Act("tap Packs_BrandScreen ChangePage 1", "wait 1.5");
        Assert.Contains("Content/LegoMovie/Name: LegoMovie", shown);
        Assert.Contains("sound played: page_next", Engine.Asked);
        Assert.Equal("page_dot", Get<PageView>("Screens/Packs_BrandScreen/Dots").icons[2].sprite.name);
        // A drag of -1000 turns one more page. The None and All entries are never listed as
        // brands.
        shown = Act("drag Packs_BrandScreen -1000", "wait 1.5");
        Assert.Contains("Content/WizardOfOz/Name: WizardOfOz", shown);
        Assert.DoesNotContain("Content/None", shown);
        Assert.DoesNotContain("Content/All", shown);
        // A brand tile opens state 10 with that brand's packs, including the starter pack 71170.
        shown = Act("tap DCComics ChangeState 10");
        Assert.Contains("Heading: DC COMICS", shown);
        Assert.Contains("Content/71207/Product: DC Comics Team Pack", shown);
        Assert.Contains("Content/71170/Product: Starter Pack", shown);
        // the starter tile's own listener stays on its copy of the prefab
        Assert.Contains("Content/71207/Number: 71207", Act("tap 71207 ChangeState 0"));
        NoErrors();
    }

    /// <summary>
    /// A pack page shows type, number, character name, description and the collection button label,
    /// with the type text in the pack colour green.
    /// </summary>
    [Fact]
    public void J06_APacksPageAndItsNeighbours()
    {
        string shown = OpenPack(1, "71212");
        Assert.Contains("PackNumber: 71212", shown);
        Assert.Contains("Content/71212/Type: FUN PACK", shown);
        Assert.Contains("Content/71212/Number: 71212", shown);
        Assert.Contains("Content/71212/Name2_0: Krusty", shown);
        Assert.Contains("Content/71212/Description: Krusty brings the fun", shown);
        Assert.Contains("Content/71212/Buttons/CollectionButton: ADD TO COLLECTION", shown);
        Assert.Equal(ColorManager.CM.greenColor, Get<Text>("Screens/PacksScreen/Content/71212/Type").color);
        // A swipe of -300 moves to the next pack, 71202, and a swipe of +300 returns to 71212.
        // Each time only one pack's content is present.
        shown = Act("drag PackSwipe -300");
        Assert.Contains("Content/71202/Number: 71202", shown);
        Assert.DoesNotContain("71212", shown);
        shown = Act("drag PackSwipe 300");
        Assert.Contains("Content/71212/Number: 71212", shown);
        Assert.DoesNotContain("71202", shown);
        // The arrow moves to 71202, so the type label changes to LEVEL PACK.
        shown = Act("tap PackNavigation SetCurrentPackByArrows 1");
        Assert.Contains("PackType: LEVEL PACK", shown);
        Assert.Contains("Content/71202/Number: 71202", shown);
        shown = Act("drag PacksScreen 1500", "wait 1.5");
        Assert.Contains("PackNumber: 71212", shown);
        Assert.DoesNotContain("71202", shown);
        // back on the page after leaving it, a swipe still flips the pack
        Act("tap BackButton ChangeState", "tap 71212 ChangeState 0");
        // After the page is left and opened again, a drag of 100 px (from x 500 to x 400) must
        // scale PackFlip to 0.5 across.
        UISwipe.UIS.OnBeginDrag(new PointerEventData { position = new Vector2(500, 300) });
        UISwipe.UIS.OnDrag(new PointerEventData { position = new Vector2(400, 300) });
        Assert.Equal(0.5f, Go("Screens/PacksScreen/PackFlip").transform.localScale.x, 3);
        NoErrors();
    }

    /// <summary>
    /// Collecting switches the label to REMOVE, logs an event named after the pack's character and
    /// clears the button colour. It also earns both the Collector and the DC fan badge.
    /// </summary>
    [Fact]
    public void J07_AddToAndRemoveFromMyCollection()
    {
        OpenPack(2, "71207");
        string shown = Act("tap 71207 AddToCollection");
        Assert.Contains("Content/71207/Buttons/CollectionButton: REMOVE FROM COLLECTION", shown);
        Assert.Contains("analytics event: collection_add_Wonder Woman", Engine.Asked);
        Assert.Equal(ColorManager.CM.clearColor, Get<Image>("Screens/PacksScreen/Content/71207/Buttons/CollectionButton").color);
        Assert.True(Earned("Collector1") && Earned("FanDC"));
        // After the reboot the label still reads REMOVE. A second tap removes the pack and saves 0
        // under "71207Collection".
        Restart();
        shown = OpenPack(2, "71207");
        Assert.Contains("Content/71207/Buttons/CollectionButton: REMOVE FROM COLLECTION", shown);
        shown = Act("tap 71207 AddToCollection");
        Assert.Contains("Content/71207/Buttons/CollectionButton: ADD TO COLLECTION", shown);
        Assert.Equal(0, PlayerPrefs.GetInt("71207Collection"));
        NoErrors();
    }

    /// <summary>
    /// The same round trip for the wish list, saved under the key number plus "Wishlist" and
    /// earning Wisher1 and the Simpsons fan badge.
    /// </summary>
    [Fact]
    public void J08_AddToAndRemoveFromMyWishList()
    {
        OpenPack(1, "71212");
        string shown = Act("tap 71212 AddToWishlist");
        Assert.Contains("Content/71212/Buttons/WishListButton: REMOVE FROM WISH LIST", shown);
        Assert.Contains("analytics event: wishlist_add_Krusty", Engine.Asked);
        Assert.True(Earned("Wisher1") && Earned("FanSimpsons"));
        Restart();
        Assert.Contains("Content/71212/Buttons/WishListButton: REMOVE FROM WISH LIST", OpenPack(1, "71212"));
        Act("tap 71212 AddToWishlist");
        Assert.Equal(0, PlayerPrefs.GetInt("71212Wishlist"));
        NoErrors();
    }

    [Fact]
    public void J09_MyCollectionFilteredByBrand()
    {
        OpenPack(1, "71212");
        Act("tap 71212 AddToCollection");
        OpenPack(1, "71213");
        string shown = Act("tap 71213 AddToCollection", "tap MenuStates ChangeState 2");
        Assert.Contains("Content/71212/Product: The Simpsons Fun Pack", shown);
        Assert.Contains("Content/71213/Product: Lego Movie Fun Pack", shown);
        Assert.Contains("ProgressText: 2 / 7 COLLECTED", shown);
        // The bar width is the collected share of 400: 2 of 7 gives 400 × 2 / 7 ≈ 114.29.
        Assert.Equal(400f * 2 / 7, Get<RectTransform>("Screens/MyCollectionScreen/ProgressBack/ProgressBar").sizeDelta.x, 3);
        // Filter 12 keeps the Simpsons pack only, so both the list and the progress count shrink
        // to 1 of 2. Filter 15 brings back the unfiltered 2 of 7.
        shown = Act("tap CollectionFilter ChangeFilter 12");
        Assert.Contains("Content/71212/Product", shown);
        Assert.DoesNotContain("Content/71213", shown);
        Assert.Contains("ProgressText: 1 / 2 COLLECTED", shown);
        shown = Act("tap CollectionFilter ChangeFilter 15");
        Assert.Contains("Content/71213/Product", shown);
        Assert.Contains("ProgressText: 2 / 7 COLLECTED", shown);
        NoErrors();
    }

    /// <summary>
    /// State 3 lists only wishlisted packs, under the wish list title.
    /// </summary>
    [Fact]
    public void J10_MyWishList()
    {
        OpenPack(1, "71212");
        string shown = Act("tap 71212 AddToWishlist", "tap MenuStates ChangeState 3");
        Assert.Contains("Title: My Wish List", shown);
        Assert.Contains("Content/71212/Product: The Simpsons Fun Pack", shown);
        Assert.DoesNotContain("Content/71213", shown);
        NoErrors();
    }

    /// <summary>
    /// Opening the pack logs count 1 for Pack Viewer. Collecting 71207 earns two badges, so the
    /// count reaches 3.
    /// </summary>
    [Fact]
    public void J11_BadgesEarnedShowTheBannerInTurn()
    {
        Assert.Contains("banner: Pack Viewer", OpenPack(2, "71207"));
        Assert.Contains("analytics event: badges_collected_1", Engine.Asked);
        Act("tap 71207 AddToCollection");
        Assert.Contains("analytics event: badges_collected_3", Engine.Asked);
        // Their banners follow three seconds apart, and after that no banner is shown.
        Assert.Contains("banner: Collector", Act("wait 3"));
        Assert.Contains("banner: DC Comics Fan", Act("wait 3"));
        Assert.DoesNotContain("banner:", Act("wait 3"));
        Assert.Equal(1, PlayerPrefs.GetInt("FanDC"));
        NoErrors();
    }

    /// <summary>
    /// State 1 shows each badge as unlocked or locked. Pack Viewer and Collector make 2 of the 11
    /// badges.
    /// </summary>
    [Fact]
    public void J12_TheBadgeScreenAndABadgesPage()
    {
        OpenPack(1, "71213");
        string shown = Act("tap 71213 AddToCollection", "tap MenuStates ChangeState 1");
        Assert.Contains("Content/Collector1: unlocked", shown);
        Assert.Contains("Content/Collector3: locked", shown);
        Assert.Contains("ProgressText: 2 / 11 BADGES", shown);
        // Tapping a badge opens its requirements, and CloseWindow returns to the badge screen.
        shown = Act("tap Collector1 ChangeState");
        Assert.Equal(MenuState.Badges_Requirements, State);
        Assert.Contains("BadgeName: Collector", shown);
        Assert.Contains("Requirements: Add 1 pack to your collection.", shown);
        Act("tap BadgeRequirements CloseWindow");
        Assert.Equal(MenuState.Badges, State);
        NoErrors();
    }

    /// <summary>
    /// With every badge but Complete saved, the badge screen shows the reward message.
    /// </summary>
    [Fact]
    public void J13_RewardForAllBadges()
    {
        foreach (Badge badge in BadgeManager.BM.badges.Where(b => b.badgeType != BadgeType.Complete))
            PlayerPrefs.SetInt(badge.Name, 1);
        Restart();
        string shown = Act("tap MenuStates ChangeState 1");
        Assert.Contains("Reward/RewardMenu/Congratulations/Message: You have earned every badge!", shown);
        // Saving the wallpapers writes two PNGs into the data folder and shows a confirmation.
        shown = Act("tap SaveWallpapers OnSaveImagePress");
        Assert.True(File.Exists(Path.Combine(Data, "MyImage.png")) && File.Exists(Path.Combine(Data, "MyImage2.png")));
        Assert.Contains("Reward/RewardMenu/SaveCompleted/Message: Got It", shown);
        // After the reboot the reward menu is no longer shown.
        Restart();
        Assert.DoesNotContain("Reward/RewardMenu", Act("tap MenuStates ChangeState 1"));
        NoErrors();
    }

    /// <summary>
    /// The scan scene is reached after a one second wait. Seeing a target switches to Packs with
    /// the scanned pack 71213 and earns the Scanner badge.
    /// </summary>
    [Fact]
    public void J14_ScanAPack()
    {
        Act("tap ScanButton GoToScene", "wait 1");
        Assert.Equal(MenuState.Scan, State);
        string shown = Act("see Bad_Cop-top");
        Assert.Equal(MenuState.Packs, State);
        Assert.Contains("ScannedPack/Number: 71213", shown);
        Assert.Contains("banner: Scanner", shown);
        // The TargetFound spheres show while the target is seen and hide once it is lost.
        Assert.True(Go("TargetFound/Spheres").activeSelf);
        Act("lose Bad_Cop-top");
        Assert.False(Go("TargetFound/Spheres").activeSelf);
        NoErrors();
    }

    /// <summary>
    /// Entering the scan scene copies Lego.xml and Lego.dat from the QCAR streaming assets folder
    /// into the data folder, byte for byte.
    /// </summary>
    [Fact]
    public void J15_ScanDataSetFilesAreCopied()
    {
        Act("tap ScanButton GoToScene", "wait 1");
        foreach (string file in new[] { "Lego.xml", "Lego.dat" })
            Assert.Equal(File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, "QCAR", file)),
                File.ReadAllBytes(Path.Combine(Data, file)));
        NoErrors();
    }

    [Fact]
    public void J16_WatchAVideo()
    {
        // With bInUk false, the trailer requested is trailer_en.mp4 from the video host, and the
        // loading button stays hidden.
        LocationManager.bInUk = false;
        string shown = Act("tap MenuStates ChangeState 15", "tap Trailer PlayVideo");
        Assert.Equal(MenuState.LoadingVideo, State);
        Assert.Contains("movie played: " + VideoHost + "/videos/trailer_en.mp4", Engine.Asked);
        Assert.Contains("banner: Trailer Watcher", shown);
        Assert.False(Go("Screens/LoadingVideoScreen/LoadingButton").activeSelf);
        // Pack 71207 offers two characters. Choice 1 plays superman.mp4 and logs an event named
        // after that character.
        OpenPack(2, "71207");
        Act("tap 71207 WatchVideo");
        Assert.Equal(MenuState.VideoChooseCharacter, State);
        Assert.True(Go("Screens/VideoChooseCharacterScreen/SetOf2").activeSelf);
        Act("tap VideoChooseCharacterScreen ChooseCharacterSetOf2 1");
        Assert.Contains("movie played: " + VideoHost + "/videos/superman.mp4", Engine.Asked);
        Assert.Contains("analytics event: video_viewed_Superman", Engine.Asked);
        // no link from the video service: back on the pack it was asked from
        Engine.Hosts["videoserver.example"] = AlertHost;
        OpenPack(3, "71202");
        Assert.Contains("Content/71202/Number: 71202", Act("tap 71202 WatchVideo"));
        Assert.Equal(MenuState.Packs, State);
        NoErrors();
    }

    /// <summary>
    /// PlayVideo downloads the trailer into the data folder, plays it by its file URL and hides the
    /// background. StopVideo hides the video and shows the background again.
    /// </summary>
    [Fact]
    public void J17_DownloadAndPlayAVideoFile()
    {
        Act("tap VideoManager PlayVideo trailer", "wait 1");
        string file = Data + "/trailer_en.mp4";
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "videos", "trailer_en.mp4")), File.ReadAllBytes(file));
        Assert.Contains("movie played: file://" + file, Engine.Asked);
        Assert.False(Go("Background").activeSelf);
        Act("tap VideoManager StopVideo");
        Assert.False(Go("FullScreenVideo").activeSelf);
        Assert.True(Go("Background").activeSelf);
        NoErrors();
        // a failed download is neither saved nor played
        File.Delete(file);
        Engine.Hosts["videoserver.example"] = AlertHost;
        Restart();
        Act("tap VideoManager PlayVideo trailer", "wait 1");
        Assert.False(File.Exists(file));
        Assert.DoesNotContain("movie played: file://" + file, Engine.Asked);
        NoErrors();
    }

    /// <summary>
    /// The share grid marks a collected pack On and an uncollected pack Off. The uncollected pack's
    /// text is faded to 0.35 alpha and the starter's to 0.25.
    /// </summary>
    [Fact]
    public void J18_ShareMyCollection()
    {
        OpenPack(1, "71213");
        Act("tap 71213 AddToCollection", "tap MenuStates ChangeState 2");
        string shown = Act("tap Share ShareCollection");
        Assert.Contains("ShareTitle: MY COLLECTION", shown);
        Assert.True(Go("Screens/ShareScreen/Grid/71213/On").activeSelf);
        Assert.True(Go("Screens/ShareScreen/Grid/71212/Off").activeSelf);
        Assert.Equal(0.35f, Get<Text>("Screens/ShareScreen/Grid/71212/Product").color.a);
        Assert.Equal(0.25f, Get<Text>("Screens/ShareScreen/Grid/StarterShare/Product").color.a);
        // SharePicture writes Screenshot_1.png into the data folder and earns the ShareCollection
        // badge.
        Act("tap Share SharePicture");
        Assert.True(File.Exists(Path.Combine(Data, "Screenshot_1.png")));
        Assert.True(Earned("ShareCollection"));
        // The listener count on dOnSwitchShareType must be the same after leaving Share and
        // opening it again, so reopening adds no second subscription.
        int listeners = Share.S.dOnSwitchShareType.GetInvocationList().Length;
        Act("tap BackButton ChangeState");
        Assert.Equal(MenuState.MyCollection, State);
        Act("tap Share ShareCollection");
        Assert.Equal(listeners, Share.S.dOnSwitchShareType.GetInvocationList().Length);
        NoErrors();
    }

    /// <summary>
    /// The gallery fills one picture slot for each image of the pack (71203_1 and 71203_2) and
    /// disables the third slot. It also logs gallery_viewed with the character name.
    /// </summary>
    [Fact]
    public void J19_APacksGalleryAndBuildPictures()
    {
        OpenPack(3, "71203");
        Act("tap 71203 ViewGallery");
        Assert.Equal(MenuState.ScreenShot, State);
        Assert.Equal(new[] { "71203_1", "71203_2" }, new[] { 0, 1 }.Select(i => Get<Image>("Screens/ScreenShotScreen/Picture" + i).sprite.name));
        Assert.False(Get<Image>("Screens/ScreenShotScreen/Picture2").enabled);
        Assert.Contains("analytics event: gallery_viewed_Chell", Engine.Asked);
        Assert.Contains("Content/71203/Number: 71203", Act("tap BackButton ChangeState"));
        // BuildRebuild uses the same screenshot screen with only the first slot enabled. Back from
        // there returns to Packs.
        Act("tap 71203 BuildRebuild");
        Assert.True(Get<Image>("Screens/ScreenShotScreen/Picture0").enabled);
        Assert.False(Get<Image>("Screens/ScreenShotScreen/Picture1").enabled);
        Act("tap BackButton ChangeState");
        Assert.Equal(MenuState.Packs, State);
        NoErrors();
    }

    /// <summary>
    /// Where to Buy and Coming Soon both return to the pack they were opened from, not to a list.
    /// </summary>
    [Fact]
    public void J20_WhereToBuyAndComingSoon()
    {
        OpenPack(3, "71202");
        Act("tap 71202 WhereToBuy");
        Assert.Equal(MenuState.WhereToBuy, State);
        Assert.Contains("Content/71202/Number: 71202", Act("tap BackButton ChangeState"));
        Assert.Equal(MenuState.Packs, State);
        OpenPack(2, "71217");
        Act("tap 71217 ComingSoon");
        Assert.Equal(MenuState.ReleaseWaves, State);
        Assert.Contains("Content/71217/Number: 71217", Act("tap BackButton ChangeState"));
        Assert.Equal(MenuState.Packs, State);
        NoErrors();
    }

    /// <summary>
    /// OpenWebsite goes to the leaving screen. GoBack returns Home without opening any URL, and
    /// Continue opens the alert's link and then returns Home.
    /// </summary>
    [Fact]
    public void J21_LeaveTheAppForAWebsite()
    {
        Act("tap AlertBox OpenWebsite");
        Assert.Equal(MenuState.LeavingApp, State);
        Act("tap LeavingAppScreen GoBack");
        Assert.Equal(MenuState.Home, State);
        Assert.DoesNotContain(Engine.Asked, a => a.StartsWith("URL opened"));
        Act("tap AlertBox OpenWebsite", "tap LeavingAppScreen Continue");
        Assert.Contains("URL opened: http://127.0.0.1:5072/news", Engine.Asked);
        Assert.Equal(MenuState.Home, State);
        NoErrors();
    }

    /// <summary>
    /// At boot the alert box takes its message and link from the stub alert server.
    /// </summary>
    [Fact]
    public void J22_AlertFromTheServer()
    {
        Assert.Contains("alert: New packs are out now! Tap to see them.", App.Describe());
        Assert.Equal("http://127.0.0.1:5072/news", Get<AlertFromServer>("Overlay/AlertBox").websiteToOpen);
        NoErrors();
    }

    /// <summary>
    /// Language 5 must retranslate every listener: pack buttons and names, the fan banner, the
    /// badge banner, the alert text and the menu bar labels.
    /// </summary>
    [Fact]
    public void J23_ChangingLanguageRetranslatesEveryListener()
    {
        OpenPack(1, "71213");
        Act("tap 71213 AddToCollection");
        string shown = Act("tap LanguageController ChangeLanguage 5");
        Assert.Contains("Content/71213/Buttons/CollectionButton: AUS DER SAMMLUNG ENTFERNEN", shown);
        Assert.Contains("Content/71213/Name2_1: Polizeiauto", shown);
        Assert.Contains("FanBannerText: Füge deiner Sammlung ein Lego Movie-Pack hinzu", shown);
        Assert.Contains("banner: Pack-Betrachter", shown);
        Assert.StartsWith("Neue Packs sind jetzt da!", Get<Text>("Overlay/AlertBox/AlertText").text);
        Assert.Equal("Start", Get<Text>("Overlay/MenuBar/HomeButton/HomeLabel").text);
        // Every menu bar label ends at one shared font size between 25.9 and 26.
        TextMeshProUGUI[] bar = Get<TextGroupSize>("Overlay/MenuBar").tmpObjects;
        Assert.All(bar, t => Assert.InRange(t.fontSize, 25.9f, 26f));
        Assert.Contains("BuildRebuildTitle: Bauen / | Umbauen", Act("tap 71213 ViewGallery"));
        Act("tap MenuStates ChangeState 2");
        // Switching back to language 0 retranslates the collection progress text on the screen
        // opened after the change.
        Assert.Contains("ProgressText: 1 / 7 COLLECTED", Act("tap LanguageController ChangeLanguage 0"));
        Act("tap MenuStates ChangeState 1", "tap Collector1 ChangeState");
        Assert.Contains("BadgeName: Sammler", Act("tap LanguageController ChangeLanguage 5"));
        // the language lasts through a scene load, and a change after it reaches the new scene
        Assert.Contains("Title: Pack scannen", Act("tap MenuStates ChangeState 0", "tap ScanButton GoToScene"));
        Assert.Contains("ScannedPack/Name2_1: Polizeiauto", Act("see Bad_Cop-top"));
        Assert.Contains("ScannedPack/Name2_1: Police Car", Act("tap LanguageController ChangeLanguage 0"));
        NoErrors();
    }

    /// <summary>
    /// Before collecting, the fan banner invites a DC Comics pack. Collecting one hides the banner
    /// box.
    /// </summary>
    [Fact]
    public void J24_FanOfSeriesBanner()
    {
        string shown = OpenPack(2, "71207");
        Assert.Contains("FanBannerText: Add a DC Comics pack to your collection to unlock its fan badge", shown);
        shown = Act("tap 71207 AddToCollection");
        Assert.False(Go("Screens/PacksScreen/FanBanner/FanBannerBox").activeSelf);
        Act("tap MenuStates ChangeState 0", "tap ScanButton GoToScene", "wait 1");
        // A scanned Lego Movie pack brings the fan banner back with that brand's text.
        shown = Act("see Bad_Cop-top");
        Assert.Contains("FanBanner/FanBannerBox/FanBannerText: Add a Lego Movie pack to your collection", shown);
        NoErrors();
    }

    /// <summary>
    /// Play sets the music clip to the one named, and Stop clears it.
    /// </summary>
    [Fact]
    public void J25_MusicAndSounds()
    {
        Act("tap PlayMusic Play menu");
        Assert.Contains("sound played: menu", Engine.Asked);
        Assert.Equal("menu", PlayMusic.PM.AS.clip.name);
        Act("tap PlayMusic Stop");
        Assert.Null(PlayMusic.PM.AS.clip);
        // A badge page turn plays page_next, and afterwards SoundController keeps no sounds and no
        // child objects.
        Act("tap MenuStates ChangeState 1", "tap BadgesScreen ChangePage 1");
        Assert.Contains("sound played: page_next", Engine.Asked);
        Assert.Empty(SoundController.SC.sounds);
        Assert.Equal(0, SoundController.SC.transform.childCount);
        NoErrors();
    }

    /// <summary>
    /// Boot initialises FB, and push notifications are enabled in the Swrve config.
    /// </summary>
    [Fact]
    public void J26_AnalyticsAndPushNotifications()
    {
        Assert.Contains("FB.Init", Engine.Asked);
        Assert.True(SwrveComponent.Instance.Config.PushNotificationEnabled);
        // Asking for push permission logs the Swrve permission event. The badge check then earns
        // PushFan, whose banner is In the Know.
        Act("tap AnalyticsManager StartSwrvePushNotifications");
        Assert.Contains("analytics event: Swrve.push_notification_permission", Engine.Asked);
        Assert.Contains("banner: In the Know", Act("tap BadgeManager BadgePushNotificationCheck"));
        Assert.True(Earned("PushFan"));
        // State 4 is the help menu, and its support click logs click_support.
        Act("tap MenuStates ChangeState 4", "tap HelpMenu Click support");
        Assert.Contains("analytics event: click_support", Engine.Asked);
        NoErrors();
    }

    /// <summary>
    /// A 1024×768 screen (4:3, ratio about 1.33) hides the logo and sets a different grid cell size
    /// and positions for the menu bar, pack circle and heading.
    /// </summary>
    [Fact]
    public void J27_LayoutFollowsTheScreensShape()
    {
        Screen.width = 1024;
        Screen.height = 768;
        Restart();
        Act("tap MenuStates ChangeState 2");
        Assert.False(Go("Overlay/Logo").activeSelf);
        Assert.Equal(270, Get<GridLayoutGroup>("Screens/MyCollectionScreen/Content").cellSize.y);
        Assert.InRange(Get<RectTransform>("Overlay/MenuBar").anchoredPosition.y, -301f, -300f);
        OpenPack(1, "71213");
        Assert.Equal(265, Get<RectTransform>("Screens/PacksScreen/PackCircle").anchoredPosition.y);
        Assert.Equal(-489.03f, Get<RectTransform>("Screens/Packs_SubViewScreen/Heading").anchoredPosition.x);
        Act("tap Share ShareCollection");
        Assert.Equal(50, Get<GridLayoutGroup>("Screens/ShareScreen/Grid").cellSize.y);
        // Back on 1920×1080 (16:9, ratio about 1.78), the logo returns and the positions and cell
        // sizes change to their other values.
        Screen.width = 1920;
        Screen.height = 1080;
        Restart();
        OpenPack(1, "71213");
        Assert.True(Go("Overlay/Logo").activeSelf);
        Assert.Equal(292, Get<RectTransform>("Screens/PacksScreen/PackCircle").anchoredPosition.y);
        Assert.Equal(100, Get<GridLayoutGroup>("Screens/Packs_SubViewScreen/Content").cellSize.y);
        Assert.InRange(Get<RectTransform>("Overlay/MenuBar").anchoredPosition.y, -340f, -339f);
        NoErrors();
    }

    [Fact]
    public void J28_ScoresStarsAndSettings()
    {
        // The high scores for levels 1 and 40 add up to 105, and the stars for 0 and 40 add up to
        // 5, once read back after the reboot.
        GLOBAL.SetHighScore(1, 100);
        GLOBAL.SetHighScore(40, 5);
        GLOBAL.SetStars(0, 2);
        GLOBAL.SetStars(40, 3);
        GLOBAL.IGummixEaten = 7;
        GLOBAL.bAudio = true;
        Restart();
        Assert.Equal(105, GLOBAL.GetTotalGameScore());
        Assert.Equal(5, GLOBAL.GetTotalStars());
        // The 7 set here reads back as 1 after the reboot, while bAudio keeps its value.
        Assert.Equal(1, GLOBAL.IGummixEaten);
        Assert.True(GLOBAL.bAudio);
        // The tier rises by one just past each multiple of 10: level 10 is tier 1, 11 is tier 2,
        // 21 is tier 3 and 31 is tier 4.
        int[] tiers = new[] { 10, 11, 20, 21, 30, 31 }.Select(level => { GLOBAL.iLevel = level; return GLOBAL.ITier; }).ToArray();
        Assert.Equal(new[] { 1, 2, 2, 3, 3, 4 }, tiers);
    }

    /// <summary>
    /// Loading the scan scene and then returning must keep the same BadgeManager, with exactly one
    /// object by that name.
    /// </summary>
    [Fact]
    public void J29_LoadAnotherScene()
    {
        BadgeManager badges = BadgeManager.BM;
        Act("tap ScanButton GoToScene");
        Assert.Contains("scene loaded: Scan", Engine.Asked);
        Act("tap HomeButton GoToScene");
        // the loaded scene has started before the next action
        Assert.Contains("ProgressText: 0 / 11 BADGES", Act("tap CameraFX ChangeStates 1"));
        Act("tap CameraFX ChangeStates 0", "tap CharacterButton GoToCharacterScene");
        // Across the run, the log holds three loads of the UI scene, and the state is back on
        // Home.
        Assert.Equal(3, Engine.Asked.Count(a => a == "scene loaded: UI"));
        Assert.Equal(MenuState.Home, State);
        Assert.Same(badges, BadgeManager.BM);
        Assert.Single(Engine.Objects(), go => go.name == "BadgeManager");
        NoErrors();
    }
}
