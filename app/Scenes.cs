/*
 * Rebuilds one scene's object graph in code, chosen by name: Build sends "Scan" to BuildScan and
 * any other name to BuildUI. Both builders first call Managers, which creates the shared manager
 * objects and hands MenuStates an array indexed by MenuState that the builder then fills with its
 * screens. BuildUI makes reusable tiles and pages through Engine.Asset factories, wires paged
 * lists with Paged, then lays out every menu screen and the overlay. The static catalogue field is
 * set inside Managers and read later by BuildUI, so Managers must run first.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Builds in code what the engine's two scenes held: "UI" (the menus, index 0) and "Scan" (the camera,
/// index 1), with the inspector's values. Objects are made in the order their Awake and OnEnable must run.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A name's position is its scene index, UI at 0 and Scan at 1; Build itself matches by name,
    /// not by index.
    /// </summary>
    public static readonly string[] Names = { "UI", "Scan" };

    public static void Build(string name)
    {
        // Only the exact string "Scan" picks the camera scene; any other value, including null or
        // the same word in other casing, builds the menus.
        if (name == "Scan")
            BuildScan();
        else
            BuildUI();
    }

    #region Helpers
    /// <summary>
    /// Makes a named object, parents it when a parent is given and sets its active state last; with
    /// no parent it stays at the root.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets its own new object, so every Add call adds one named child under parent.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent)
    {
        return Add<Text>(name, parent);
    }

    /// <summary>
    /// Pairs a new Text with a TranslateText pointing at it and at the given key; the TranslateText
    /// is returned so callers can reach its object, as the menu bar does to add a TextMeshProUGUI
    /// beside it.
    /// </summary>
    static TranslateText Say(string name, GameObject parent, Translation key)
    {
        Text text = Label(name, parent);
        TranslateText translate = text.gameObject.AddComponent<TranslateText>();
        translate.myText = text;
        translate.translation = key;
        return translate;
    }

    /// <summary>
    /// Names are the prefix plus the index, e.g. Images("Figure2_", go, 2) gives Figure2_0 and
    /// Figure2_1; a count of 0 returns an empty array and makes nothing.
    /// </summary>
    static Image[] Images(string name, GameObject parent, int count)
    {
        Image[] images = new Image[count];
        for (int i = 0; i < count; i++)
            images[i] = Add<Image>(name + i, parent);
        return images;
    }

    static Text[] Labels(string name, GameObject parent, int count)
    {
        Text[] texts = new Text[count];
        for (int i = 0; i < count; i++)
            texts[i] = Label(name + i, parent);
        return texts;
    }

    /// <summary>Blank art: the scenes' pictures are not shipped.</summary>
    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static AnimationCurve Linear()
    {
        // Two keys, value 0 at time 0 and value 1 at time 1; the badge banner, the pack image and
        // each figure move get their own curve from this.
        return new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
    }

    static Animation Clip(GameObject go, string name, float length, string eventName = null)
    {
        // Reuses an existing Animation so several clips can share one component, as the three
        // camera clips do; the first call on an object adds it.
        Animation animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
        AnimationClip clip = new AnimationClip { length = length };
        // The event sits at the clip's very end, so "CameraDistort in" calls ExecuteLoad at 0.2
        // seconds; clips without an event name get none.
        if (eventName != null)
            clip.AddEvent(new AnimationEvent { time = length, functionName = eventName });
        animation.AddClip(clip, name);
        return animation;
    }

    /// <summary>A serialized Product field left empty in the inspector.</summary>
    static Product Blank()
    {
        // Used wherever a Product field starts out empty: the tiles, the pack pages, the pack
        // header, the navigation's current pack, the back button's return pack and the scan
        // results.
        return new Product
        {
            CharacterName = "", Name = "", Number = "", Description = "", buildInstructions = "",
            characters = new string[0], videoURL = new string[0]
        };
    }
    #endregion

    #region Managers
    // the scene's packs, as the product manager holds them
    static Product[] catalogue;

    /// <summary>
    /// MenuStates keeps the very array passed in, so the screens written into it afterwards by
    /// BuildUI or BuildScan are the ones it sees.
    /// </summary>
    static MenuStates Managers(GameObject[] screens)
    {
        MenuStates menu = Add<MenuStates>("MenuStates");
        menu.goStates = screens;
        // A LanguageController is added only while LanguageController.LC is null, so building a
        // second scene does not add another one when LC is already set.
        if (LanguageController.LC == null)
            Add<LanguageController>("LanguageController");
        Add<LocationManager>("LocationManager");
        Add<EnumeratorHelp>("EnumeratorHelp");
        ProductManager products = Add<ProductManager>("ProductManager");
        // The same array goes to the product manager and to the catalogue field, so the starter
        // page and the share grid use the very Product objects the manager holds.
        products.products = catalogue = Catalogue.Products();
        // The starter's single-figure entries are kept apart from the main list.
        products.starterPackCharacters = Catalogue.StarterFigures();
        // Fixed RGB colours with alpha 1, except clearColor, which is fully transparent.
        ColorManager colors = Add<ColorManager>("ColorManager");
        colors.yellowColor = new Color(1, 0.8f, 0);
        colors.orangeColor = new Color(1, 0.5f, 0);
        colors.greenColor = new Color(0.3f, 0.8f, 0.2f);
        colors.blueColor = new Color(0.2f, 0.5f, 1);
        colors.darkBlueColor = new Color(0.05f, 0.15f, 0.45f);
        colors.clearColor = Color.clear;
        colors.badgeLockedColor = new Color(0.3f, 0.3f, 0.3f);
        Add<WaveManager>("WaveManager");
        Add<AnalyticsManager>("AnalyticsManager");
        // Last manager made; the badge manager and its banner are set up together in one step.
        BadgeManagerWithBanner();
        return menu;
    }

    /// <summary>The badge manager, with its banner under it; the copy that survived a scene load stays.</summary>
    static void BadgeManagerWithBanner()
    {
        BadgeManager badges = Add<BadgeManager>("BadgeManager");
        badges.badges = Catalogue.Badges();
        // A current badge with empty name and id, not one of the catalogue's badges.
        badges.currentBadge = new Badge { Name = "", id = "" };
        BadgeNotification banner = Add<BadgeNotification>("Banner", badges.gameObject);
        banner.badgeName = Label("BannerName", banner.gameObject);
        banner.badgeImage = Add<Image>("BannerImage", banner.gameObject);
        // The explicit cast throws InvalidCastException if the banner's transform is not a
        // RectTransform.
        banner.myRect = (RectTransform)banner.transform;
        banner.startPosition = new Vector2(0, 200);
        banner.endPosition = new Vector2(0, 0);
        // Placing it at startPosition now means it begins 200 units above its rest point at
        // endPosition (0, 0).
        banner.myRect.anchoredPosition = banner.startPosition;
        banner.animCurve = Linear();
        badges.notificationBanner = banner;
    }
    #endregion

    #region Prefabs
    static GameObject PackTilePrefab()
    {
        // The tile is built inside a lambda handed to Engine.Asset, which returns the object; the
        // one tile serves the collection, wish-list and type sub-view lists.
        return Engine.Asset(() =>
        {
            GameObject go = Go("PackTile");
            PackProduct tile = go.AddComponent<PackProduct>();
            // Every click on any tile calls BadgeViewPackCheck on BadgeManager.BM, whichever list
            // the tile sits in.
            go.AddComponent<Button>().onClick.AddListener(() => BadgeManager.BM.BadgeViewPackCheck());
            tile.characterImage = Add<Image>("Pack", go);
            tile.logoImage = Add<Image>("Logo", go);
            tile.fadedCircle = Add<Image>("Circle", go);
            tile.productText = Label("Product", go);
            tile.charactersText = Label("Figures", go);
            tile.additionalItemsText = Label("Items", go);
            tile.myPack = Blank();
            return go;
        });
    }

    /// <summary>The pack's page: figures, texts and the buttons of an available or a coming-soon pack.</summary>
    static PackAllFigures PackPage(GameObject go)
    {
        // Shared by the pack page prefab and the scan scene's scanned pack, so both have the same
        // layout.
        PackAllFigures page = go.AddComponent<PackAllFigures>();
        page.myPack = Blank();
        page.characterImage = Add<Image>("Pack", go);
        page.logoImage = Add<Image>("Logo", go);
        page.productText = Label("Product", go);
        page.packTypeText = Label("Type", go);
        page.packNumberText = Label("Number", go);
        page.packDescriptionText = Label("Description", go);
        // Slot sets for two, three and four figures, each with a label set of the same size, named
        // by count and index, e.g. Figure3_0 to Figure3_2.
        page.characterSet2 = Images("Figure2_", go, 2);
        page.characterSet3 = Images("Figure3_", go, 3);
        page.characterSet4 = Images("Figure4_", go, 4);
        page.characterText2 = Labels("Name2_", go, 2);
        page.characterText3 = Labels("Name3_", go, 3);
        page.characterText4 = Labels("Name4_", go, 4);
        CollectionButtons(page, go);
        return page;
    }

    static void CollectionButtons(PackAllFigures page, GameObject go)
    {
        // Two button groups: the available-pack group starts active and the coming-soon group
        // starts inactive, so a new page shows the available buttons.
        page.goAvailableButtons = Go("Buttons", go);
        Image collection = Add<Image>("CollectionButton", page.goAvailableButtons);
        page.addToCollectionImage = collection;
        // The collection and wish-list buttons each carry an Image, a legacy Text and a
        // TextMeshProUGUI on one object.
        page.addToCollectionText = collection.gameObject.AddComponent<Text>();
        page.addToCollectionTMP = collection.gameObject.AddComponent<TextMeshProUGUI>();
        Image wishlist = Add<Image>("WishListButton", page.goAvailableButtons);
        page.addToWishlistImage = wishlist;
        page.addToWishlistText = wishlist.gameObject.AddComponent<Text>();
        page.addToWishListTMP = wishlist.gameObject.AddComponent<TextMeshProUGUI>();
        // Four translated labels under the available group; the coming-soon group gets its own
        // wish-list button and label.
        Say("WatchVideo", page.goAvailableButtons, Translation.watchVideo_63);
        Say("ViewGallery", page.goAvailableButtons, Translation.viewGallery_60);
        Say("BuildRebuild", page.goAvailableButtons, Translation.buildRebuild_61);
        Say("WhereToBuy", page.goAvailableButtons, Translation.whereToBuy_58);
        page.goComingSoonButton = Go("ComingSoonButtons", go, false);
        Image soon = Add<Image>("WishListSoonButton", page.goComingSoonButton);
        page.addToWishlistImage_comingSoon = soon;
        page.addToWishlistText_comingSoon = soon.gameObject.AddComponent<Text>();
        Say("ComingSoon", page.goComingSoonButton, Translation.ComingSoon_103);
    }

    static GameObject PackPagePrefab()
    {
        return Engine.Asset(() =>
        {
            GameObject go = Go("PackPage");
            // Only the component tree from PackPage; nothing is read from the catalogue here, so
            // myPack stays blank.
            PackPage(go);
            return go;
        });
    }

    static GameObject SeriesTilePrefab()
    {
        return Engine.Asset(() =>
        {
            GameObject go = Go("SeriesTile");
            SeriesObject tile = go.AddComponent<SeriesObject>();
            tile.seriesImage = Add<Image>("Logo", go);
            // The series name label starts inactive, so a new tile shows only its logo.
            tile.tName = Add<Text>("Name", go, false);
            return go;
        });
    }

    static GameObject BadgeTilePrefab()
    {
        return Engine.Asset(() =>
        {
            GameObject go = Go("BadgeTile");
            BadgeObject tile = go.AddComponent<BadgeObject>();
            // The badge picture is on the tile object itself; the lock is a separate child image.
            tile.myImage = go.AddComponent<Image>();
            tile.lockImage = Add<Image>("Lock", go);
            return go;
        });
    }

    static GameObject DotPrefab()
    {
        return Engine.Asset(() =>
        {
            GameObject go = Go("Dot");
            go.AddComponent<Image>();
            return go;
        });
    }

    static GameObject SoundPrefab()
    {
        return Engine.Asset(() =>
        {
            GameObject go = Go("PlaySound");
            PlaySound sound = go.AddComponent<PlaySound>();
            sound.AS = go.AddComponent<AudioSource>();
            return go;
        });
    }
    #endregion

    #region Paged lists
    /// <summary>A screen's paged list: its page scroll (enabled before the list that spawns), arrows, dots and content.</summary>
    static T Paged<T>(GameObject screen, GameObject prefab, int perPage, out PageScroll scroll, out PageView dots) where T : Spawner
    {
        // The PageScroll and its ScrollRect go on the screen object itself; every screen in this
        // file gets at most one Paged call.
        scroll = screen.AddComponent<PageScroll>();
        scroll.scroll = screen.AddComponent<ScrollRect>();
        // The spawner also sits on the screen; its items go into a Content child laid out by a
        // GridLayoutGroup.
        T spawner = screen.AddComponent<T>();
        spawner.goPrefab = prefab;
        // Items per page, e.g. 6 for badges and brands, 4 for product lists and the type sub-view,
        // 1 for pack pages.
        spawner.itemsPerPage = perPage;
        GameObject content = Go("Content", screen);
        content.AddComponent<GridLayoutGroup>();
        spawner.content = content.transform;
        // Links the scroll to the spawner and gives it the Left and Right arrow objects made here.
        scroll.SP = spawner;
        scroll.goLeftButton = Add<Image>("Left", screen).gameObject;
        scroll.goRightButton = Add<Image>("Right", screen).gameObject;
        // The dots object is a child of the screen holding its own Image, a 30-unit dot width, two
        // sprites and a 12-slot icon array left empty.
        dots = Add<PageView>("Dots", screen);
        dots.scroll = scroll;
        dots.objectWidth = 30;
        dots.goSpawnObject = DotPrefab();
        dots.pageDot = Art("page_dot");
        dots.pageCircle = Art("page_circle");
        dots.icons = new Image[12];
        dots.img = dots.gameObject.AddComponent<Image>();
        return spawner;
    }

    static ProgressBar Progress(GameObject screen)
    {
        // The back rectangle is 400 by 20 and is also the bar's rtBar; the bar component sits on a
        // child of it, while the text label is on the screen.
        RectTransform back = (RectTransform)Go("ProgressBack", screen).transform;
        back.sizeDelta = new Vector2(400, 20);
        ProgressBar bar = Add<ProgressBar>("ProgressBar", back.gameObject);
        bar.rtBar = back;
        bar.tProgress = Label("ProgressText", screen);
        bar.badgesTranslation = Translation.badges_3;
        bar.collectionTranslation = Translation.collected_23;
        return bar;
    }

    static DisplayPacks PackList(GameObject screen, GameObject prefab, int perPage)
    {
        PageScroll scroll;
        PageView dots;
        // DisplayPacks gets the spawner, scroll and dots that Paged made.
        Spawner spawner = Paged<Spawner>(screen, prefab, perPage, out scroll, out dots);
        DisplayPacks display = Add<DisplayPacks>("List", screen);
        display.S = spawner;
        display.PS = scroll;
        display.PV = dots;
        // The heading is a TextMeshProUGUI; six translation keys cover the pack types, packs in
        // general and brands.
        display.tPackTypeNameTMP = Add<TextMeshProUGUI>("Heading", screen);
        display.levelPackTrans = Translation.levelPacks_46;
        display.funPackTrans = Translation.funPacks_48;
        display.teamPackTrans = Translation.teamPacks_47;
        display.starterPackTrans = Translation.starterPack_45;
        display.packsTrans = Translation.packs_9;
        display.brandsTrans = Translation.Brands_93;
        return display;
    }

    static DisplayProduct ProductList(GameObject screen, bool collection, GameObject tile)
    {
        PageScroll scroll;
        PageView dots;
        // Four items per page, with UIPageGroupOffset on the content object, as the type sub-view
        // list also gets.
        SpawnProduct spawner = Paged<SpawnProduct>(screen, tile, 4, out scroll, out dots);
        spawner.content.gameObject.AddComponent<UIPageGroupOffset>();
        DisplayProduct display = Add<DisplayProduct>("List", screen);
        display.SP = spawner;
        display.PS = scroll;
        display.PV = dots;
        // The two flags are always opposite: true makes a collection list with a progress bar,
        // false a wish-list list with no bar.
        display.bCollection = collection;
        display.bWishlist = !collection;
        display.PB = collection ? Progress(screen) : null;
        display.showAllMenu = Add<ShowAllMenu>(collection ? "CollectionFilter" : "WishListFilter", screen);
        // The display reuses the scroll's own arrow objects rather than new ones.
        display.goLeftButton = scroll.goLeftButton;
        display.goRightButton = scroll.goRightButton;
        return display;
    }
    #endregion

    #region UI scene
    static void BuildUI()
    {
        // One slot per MenuState value up to and including None; slots for screens this scene does
        // not build stay null.
        GameObject[] screens = new GameObject[(int)MenuState.None + 1];
        Managers(screens);
        GameObject tile = PackTilePrefab();

        PackNavigation navigation = Add<PackNavigation>("PackNavigation");
        navigation.currentPack = Blank();
        BackButtonNavigation back = Add<BackButtonNavigation>("BackButton");
        back.returnToCharacterPack = Blank();
        CharacterManager characters = Add<CharacterManager>("CharacterManager");
        characters.characters = Catalogue.Characters();
        SoundController sounds = Add<SoundController>("SoundController");
        sounds.goPlaySound = SoundPrefab();
        PlayMusic music = Add<PlayMusic>("PlayMusic");
        music.AS = music.gameObject.AddComponent<AudioSource>();
        SaveWallpapers wallpapers = Add<SaveWallpapers>("SaveWallpapers");
        // A 64 by 128 phone wallpaper and a 128 by 72 desktop wallpaper, with a CaptureAndSave
        // beside them, as Share has.
        wallpapers.wallpaperPhone = new Texture2D(64, 128) { name = "wallpaper_phone" };
        wallpapers.wallpaperDesktop = new Texture2D(128, 72) { name = "wallpaper_desktop" };
        wallpapers.snapShot = wallpapers.gameObject.AddComponent<CaptureAndSave>();
        Share share = Add<Share>("Share");
        share.snapShot = share.gameObject.AddComponent<CaptureAndSave>();

        CameraFX camera = Add<CameraFX>("CameraFX");
        camera.fisheye = camera.gameObject.AddComponent<Fisheye>();
        camera.bloom = camera.gameObject.AddComponent<FastBloom>();
        camera.vignette = camera.gameObject.AddComponent<Vignetting>();
        camera.fFishEyeAdjust = 5000;
        camera.fChromaAdjust = 500;
        camera.fBloomAdjust = 1000;
        // Three clips on the camera object: in and out last 0.2 seconds, full lasts 0.4, and only
        // the in clip, kept as vortexAnim, fires ExecuteLoad at its end.
        camera.vortexAnim = Clip(camera.gameObject, "CameraDistort in", 0.2f, "ExecuteLoad");
        Clip(camera.gameObject, "CameraDistort out", 0.2f);
        Clip(camera.gameObject, "CameraDistort full", 0.4f);

        Image background = Add<Image>("Background");
        BackgroundChange change = background.gameObject.AddComponent<BackgroundChange>();
        change.myImage = background;
        // Two swap backgrounds plus three home backgrounds; the flip object below gets its own
        // pair.
        change.sBackgrounds = new[] { Art("bg_blue"), Art("bg_collection") };
        change.sMainBackgrounds = new[] { Art("bg_home_1"), Art("bg_home_2"), Art("bg_home_3") };
        change.cInitialColor = Color.white;
        change.bFadeCharacters = true;
        change.fFadeMultiplier = 2;
        Image flip = Add<Image>("BackgroundFlip");
        BackgroundFlip flipper = flip.gameObject.AddComponent<BackgroundFlip>();
        flipper.myImage = flip;
        flipper.sBackgrounds = new[] { Art("flip_blue"), Art("flip_collection") };

        VideoManager videos = Add<VideoManager>("VideoManager");
        videos.videos = Catalogue.Videos();
        videos.link = "http://videoserver.example/videos/";
        videos.goUIBackground = background.gameObject;
        // The full-screen video group starts inactive, with the download and player under it.
        videos.goFullScreenVideo = Go("FullScreenVideo", null, false);
        DownloadVideo download = Add<DownloadVideo>("Download", videos.goFullScreenVideo);
        download.url = "http://videoserver.example/videos";
        download.videoName = "/trailer_en.mp4";
        download.tDownloadProgress = Label("Progress", download.gameObject);
        Add<PlayVidoe>("Player", videos.goFullScreenVideo).url = "http://videoserver.example/videos/trailer_uk.mp4";

        GameObject root = Go("Screens");
        // Inside BuildUI this local function hides UnityEngine.Screen. Each call makes a child of
        // Screens named after the state, e.g. MenuState.Home gives HomeScreen, and stores it in
        // screens at that state's index.
        GameObject Screen(MenuState state)
        {
            GameObject go = Go(state + "Screen", root);
            screens[(int)state] = go;
            return go;
        }

        // Home
        GameObject home = Screen(MenuState.Home);
        Say("Title", home, Translation.biggerImagination_11);
        Say("Tagline", home, Translation.BreakTheRules_12);
        // The scan button loads "Scan", which Build turns into BuildScan.
        Add<ChangeScene>("ScanButton", home).sceneName = "Scan";
        Say("ScanLabel", home, Translation.scan_10);
        CharacterObject character = Add<CharacterObject>("CharacterButton", home);
        character.myCharacter = characters.characters[0];
        character.tName = Label("CharacterName", character.gameObject);

        // Badges, with the reward for all of them
        GameObject badgeScreen = Screen(MenuState.Badges);
        Say("Title", badgeScreen, Translation.myBadges_13);
        PageScroll badgeScroll;
        PageView badgeDots;
        // Six badge tiles per page, with a progress bar on the same screen.
        SpawnBadge badgeSpawner = Paged<SpawnBadge>(badgeScreen, BadgeTilePrefab(), 6, out badgeScroll, out badgeDots);
        DisplayBadges badgeList = Add<DisplayBadges>("List", badgeScreen);
        badgeList.SB = badgeSpawner;
        badgeList.PS = badgeScroll;
        badgeList.PV = badgeDots;
        badgeList.PB = Progress(badgeScreen);
        RewardMenu reward = Add<RewardMenu>("Reward", badgeScreen);
        // The reward menu starts inactive, and so do its congratulations, save-completed and
        // button parts inside it.
        reward.goRewardMenu = Go("RewardMenu", reward.gameObject, false);
        reward.goCongratulations = Go("Congratulations", reward.goRewardMenu, false);
        Say("Message", reward.goCongratulations, Translation.receiveWallpaper_79);
        reward.goSaveCompleted = Go("SaveCompleted", reward.goRewardMenu, false);
        Say("Message", reward.goSaveCompleted, Translation.gotIt_22);
        reward.goRewardButton = Go("RewardButton", reward.goRewardMenu, false);
        reward.titleText = Label("RewardTitle", reward.goRewardMenu);
        reward.messageText = Label("RewardMessage", reward.goRewardMenu);

        // My collection and my wish list
        GameObject collection = Screen(MenuState.MyCollection);
        Say("Title", collection, Translation.myCollection_20);
        ProductList(collection, true, tile);
        GameObject wishlist = Screen(MenuState.WishList);
        Say("Title", wishlist, Translation.myWishList_27);
        ProductList(wishlist, false, tile);

        GameObject help = Screen(MenuState.HelpLegal);
        Say("Support", help, Translation.support_33);
        Say("Legal", help, Translation.legalNotices_34);
        Add<CTR_HelpMenu>("HelpMenu", help);

        // Packs: by type, by brand, a type's or a brand's packs, a pack's pages
        GameObject packTypes = Screen(MenuState.Packs_Default);
        Say("Title", packTypes, Translation.packTypes_42);
        Say("ViewByType", packTypes, Translation.viewByType_54);
        Say("ViewByBrand", packTypes, Translation.viewByBrand_44);
        // Brands: series tiles, six per page; its DisplayPacks is not kept here.
        PackList(Screen(MenuState.Packs_Brand), SeriesTilePrefab(), 6);
        // The type sub-view uses the pack tile, four per page; its heading gets SeriesTitleAdjust
        // and its content the page offset the product lists also use.
        DisplayPacks subView = PackList(Screen(MenuState.Packs_SubView), tile, 4);
        subView.tPackTypeNameTMP.gameObject.AddComponent<SeriesTitleAdjust>().myRect = (RectTransform)subView.tPackTypeNameTMP.transform;
        subView.S.content.gameObject.AddComponent<UIPageGroupOffset>();

        GameObject packs = Screen(MenuState.Packs);
        // PackNavigation's name, number and logo live on the pack screen, and PackHeader is set as
        // its PO.
        navigation.tName = Label("PackType", packs);
        navigation.tNumber = Label("PackNumber", packs);
        navigation.logoImage = Add<Image>("PackLogo", packs);
        PackHeader header = Add<PackHeader>("PackHeader", packs);
        header.myPack = Blank();
        navigation.PO = header;
        Add<PackCircleBGAdjust>("PackCircle", packs);
        UISwipe swipe = Add<UISwipe>("PackSwipe", packs);
        swipe.pageTurnDist = 200;
        // The pack image and both figure images share the same move settings: off position (-300,
        // 0), return speed 2 and a Linear() curve; the figures also set bUseGroup.
        UIImageMove packImage = Add<UIImageMove>("PackImage", packs);
        packImage.offPos = new Vector2(-300, 0);
        packImage.returnSpeed = 2;
        packImage.animCurve = Linear();
        UIGroupImageMove figures = Add<UIGroupImageMove>("FigureGroup", packs);
        figures.myUIImages = new UIImageMove[2];
        for (int i = 0; i < 2; i++)
        {
            figures.myUIImages[i] = Add<UIImageMove>("Figure" + i, figures.gameObject);
            figures.myUIImages[i].bUseGroup = true;
            figures.myUIImages[i].offPos = new Vector2(-300, 0);
            figures.myUIImages[i].returnSpeed = 2;
            figures.myUIImages[i].animCurve = Linear();
        }
        Add<UIImageFlip>("PackFlip", packs).returnSpeed = 2;
        // The pack pages list shows one page at a time; its dots link is cleared, while the dots
        // object Paged made stays.
        DisplayPacks pages = PackList(packs, PackPagePrefab(), 1);
        pages.PV = null;
        // The header follows this list's scroll, so turning a page sets the current pack and
        // setting a pack turns the page, through PackHeader.
        header.scroll = pages.PS;
        AddToCollectionBanner fanBanner = Add<AddToCollectionBanner>("FanBanner", packs);
        // This fan banner leaves bScanScene unset, unlike the scan scene's copy.
        fanBanner.goBanner = Go("FanBannerBox", fanBanner.gameObject);
        fanBanner.bannerText = Add<TextMeshProUGUI>("FanBannerText", fanBanner.goBanner);
        fanBanner.addToUnlockTrans = Translation.addToUnlock_62;

        GameObject starter = Screen(MenuState.Packs_Starter);
        Say("Title", starter, Translation.starterPack_45);
        Say("Description", starter, Translation.StarterPackDescription_83);
        Say("BulletPoints", starter, Translation.StarterBulletPoints_102);
        GameObject starterPack = Go("StarterPack", starter);
        PackAllFigures starterPage = starterPack.AddComponent<PackAllFigures>();
        // Takes the first catalogue entry, which Catalogue.Products lists as the starter pack;
        // reordering that list changes this page.
        starterPage.myPack = catalogue[0];
        // All three slot sets are the same empty array, so the starter page has no figure image
        // slots.
        starterPage.characterSet2 = starterPage.characterSet3 = starterPage.characterSet4 = new Image[0];
        // It still gets both button groups, built the same way as on a pack page.
        CollectionButtons(starterPage, starterPack);

        GameObject buy = Screen(MenuState.WhereToBuy);
        Say("Title", buy, Translation.whereToBuy_58);
        Say("Store", buy, Translation.getLDAtStore_64);

        GameObject videoScreen = Screen(MenuState.Videos);
        Say("Title", videoScreen, Translation.trailerNames_30);
        VideoObject trailer = Add<VideoObject>("Trailer", videoScreen);
        trailer.gameObject.AddComponent<Image>();
        // The only video in the list; its name, "Trailer", is copied straight into the label.
        trailer.myVideo = videos.videos[0];
        trailer.tName = Label("TrailerName", trailer.gameObject);
        trailer.tName.text = trailer.myVideo.name;

        GameObject requirements = Screen(MenuState.Badges_Requirements);
        BadgeDetails details = requirements.AddComponent<BadgeDetails>();
        details.badgeName = Label("BadgeName", requirements);
        details.badgeRequirements = Label("Requirements", requirements);
        details.badgeImage = Add<Image>("BadgeImage", requirements);
        BadgeRequirements close = Add<BadgeRequirements>("BadgeRequirements", requirements);
        close.tName = details.badgeName;
        close.tDescription = details.badgeRequirements;
        Say("Unlock", requirements, Translation.unlockRequirements_16);

        GameObject leave = Screen(MenuState.LeavingApp);
        leave.AddComponent<LeavingApp>();
        Say("Leaving", leave, Translation.youAreAboutToLeave_66);
        Say("GoBack", leave, Translation.goBack_67);
        Say("Continue", leave, Translation.yesContinue_68);

        GameObject loading = Screen(MenuState.LoadingVideo);
        // YoutubeVideo sits at the root while its loading button is on the loading screen; its
        // background is a 16 by 16 texture.
        YoutubeVideo youtube = Add<YoutubeVideo>("YoutubeVideo");
        youtube.goLoadingButton = Go("LoadingButton", loading);
        Say("Loading", youtube.goLoadingButton, Translation.loading_75);
        youtube.backgroundImage = new Texture2D(16, 16) { name = "video_background" };

        GameObject shareScreen = Screen(MenuState.Share);
        share.titleText = Label("ShareTitle", shareScreen);
        GameObject grid = Go("Grid", shareScreen);
        grid.AddComponent<GridLayoutGroup>();
        grid.AddComponent<SharePacksUIFix>();
        // With the seven catalogue packs this makes one starter cell and six pack cells; starter
        // packs get a figure-set cell with a fixed character name instead.
        foreach (Product product in catalogue)
        {
            if (product.PackType == Pack.Starter)
            {
                GameObject cell = Go("StarterShare", grid);
                PackAllFiguresShare starterCell = cell.AddComponent<PackAllFiguresShare>();
                starterCell.characterName = "Batman";
                starterCell.productText = Label("Product", cell);
                starterCell.logoImage = Add<Image>("Logo", cell);
                starterCell.characterSet2 = Images("Figure2_", cell, 2);
                starterCell.characterSet3 = Images("Figure3_", cell, 3);
                starterCell.characterSet4 = Images("Figure4_", cell, 4);
                continue;
            }
            // Pack cells are named by product number and show its character name and number; On
            // starts active, Off inactive.
            GameObject go = Go(product.Number, grid);
            PackShare packCell = go.AddComponent<PackShare>();
            packCell.productText = Label("Product", go);
            packCell.productText.text = product.CharacterName;
            packCell.numberText = Add<TextMeshProUGUI>("Number", go);
            packCell.numberText.text = product.Number;
            packCell.goOn = Go("On", go);
            packCell.goOff = Go("Off", go, false);
        }

        GameObject screenshots = Screen(MenuState.ScreenShot);
        screenshots.AddComponent<DisplayScreenShots>().images = Images("Picture", screenshots, 3);
        Text buildTitle = Label("BuildRebuildTitle", screenshots);
        // The text split and its TranslateText both act on the title's own Text, with the
        // build-rebuild key.
        BuildRebuildTextSplit split = buildTitle.gameObject.AddComponent<BuildRebuildTextSplit>();
        split.myTranslation = buildTitle.gameObject.AddComponent<TranslateText>();
        split.myTranslation.myText = split.myText = buildTitle;
        split.myTranslation.translation = Translation.buildRebuild_61;

        GameObject choose = Screen(MenuState.VideoChooseCharacter);
        Say("Title", choose, Translation.SelectMinifigures_86);
        VideoChooseCharacter chooser = choose.AddComponent<VideoChooseCharacter>();
        // Empty characters fill sets of two and three, each with a matching group of images.
        chooser.characterSetOf2 = new[] { new Character(), new Character() };
        chooser.characterSetOf3 = new[] { new Character(), new Character(), new Character() };
        chooser.goSetOf2 = Go("SetOf2", choose);
        chooser.imageSetOf2 = Images("Figure", chooser.goSetOf2, 2);
        chooser.goSetOf3 = Go("SetOf3", choose);
        chooser.imageSetOf3 = Images("Figure", chooser.goSetOf3, 3);

        GameObject waves = Screen(MenuState.ReleaseWaves);
        Say("Title", waves, Translation.checkOutWaves_53);

        // Over the screens: the alert, the logo, the menu bar
        GameObject overlay = Go("Overlay");
        ShowUI showUI = overlay.AddComponent<ShowUI>();
        // The alert box starts inactive and is listed both in UIInitialState and in ShowUI, whose
        // state list holds only MenuState.Home.
        GameObject alertBox = Go("AlertBox", overlay, false);
        overlay.AddComponent<UIInitialState>().goStates = new[] { alertBox };
        showUI.myStates = new[] { MenuState.Home };
        showUI.goObjects = new[] { alertBox };
        AlertFromServer alert = alertBox.AddComponent<AlertFromServer>();
        alert.showUI = showUI;
        alert.tTextToDisplay = Label("AlertText", alertBox);
        alert.textToDisplay = alert.websiteToOpen = "";
        alert.englishMessage = alert.spanishMessage = alert.danishMessage = "";
        alert.frenchMessage = alert.germanMessage = alert.dutchMessage = "";
        AspectRatioCheck logo = Add<AspectRatioCheck>("Logo", overlay);
        // The logo is tied to the Home and Badges states through the same ShowUI.
        logo.myStates = new[] { MenuState.Home, MenuState.Badges };
        logo.myShowUI = showUI;

        GameObject bar = Go("MenuBar", overlay);
        BottomMenuText barText = bar.AddComponent<BottomMenuText>();
        barText.myRect = (RectTransform)bar.transform;
        // The bar's aspect range 1.33 to 1.78 is paired with y positions -300 to -340.
        barText.aspectMin = 1.33f;
        barText.aspectMax = 1.78f;
        barText.yPosMin = -300;
        barText.yPosMax = -340;
        // Six entries cast from 0 to 5 as Language; entry 0 gets font sizes 22 to 30, the rest 18
        // to 26, all with positions -40 to 0.
        barText.elements = new myUILanguageElement[6];
        for (int i = 0; i < 6; i++)
            barText.elements[i] = new myUILanguageElement
            {
                myLanguage = (Language)i, fontSizeMin = i == 0 ? 22 : 18, fontSizeMax = i == 0 ? 30 : 26, posMin = -40, posMax = 0
            };
        // Parallel arrays of equal length: button i is tied to items[i] and shows words[i], e.g.
        // button 2 is MyCollection with collection_4.
        MenuState[] items = { MenuState.Home, MenuState.Badges, MenuState.MyCollection, MenuState.WishList, MenuState.Packs_Default, MenuState.Videos };
        Translation[] words = { Translation.home_2, Translation.badges_3, Translation.collection_4, Translation.wishlist_5, Translation.packs_9, Translation.videos_6 };
        barText.tmpObjects = new TextMeshProUGUI[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            // Each button object is named after its state, e.g. HomeButton, and gets a
            // SelectedButton for that state.
            Image button = Add<Image>(items[i] + "Button", bar);
            button.gameObject.AddComponent<SelectedButton>().myState = items[i];
            TranslateText word = Say(items[i] + "Label", button.gameObject, words[i]);
            // A TextMeshProUGUI is added beside each translated Text; its starting size is 24 plus
            // the index, so 24 to 29 across the six buttons, and TextGroupSize gets the same
            // array.
            barText.tmpObjects[i] = word.gameObject.AddComponent<TextMeshProUGUI>();
            barText.tmpObjects[i].fontSize = 24 + i;
        }
        bar.AddComponent<TextGroupSize>().tmpObjects = barText.tmpObjects;
    }
    #endregion

    #region Scan scene
    static void BuildScan()
    {
        // TrackerManager.Reset runs first, before any scan object is made.
        TrackerManager.Reset();
        // Same screen array shape as the UI scene, but only Scan, Packs and Packs_Starter are
        // filled; the rest stay null.
        GameObject[] screens = new GameObject[(int)MenuState.None + 1];
        Managers(screens);
        Add<FindAndSaveDataSetFiles>("FindAndSaveDataSetFiles");

        GameObject scanScreen = Go("ScanScreen");
        screens[(int)MenuState.Scan] = scanScreen;
        Say("Title", scanScreen, Translation.scanPack_69);
        Say("Description", scanScreen, Translation.scanDescription_70);
        // The home button, made at the root like the scan screens, loads "UI", which Build turns
        // into BuildUI.
        Add<ChangeScene>("HomeButton").sceneName = "UI";
        GameObject packScreen = Go("PacksScreen");
        screens[(int)MenuState.Packs] = packScreen;
        GameObject starterScreen = Go("PacksStarterScreen");
        screens[(int)MenuState.Packs_Starter] = starterScreen;
        Say("Title", starterScreen, Translation.starterPack_45);

        ScanResults_Scan results = Add<ScanResults_Scan>("ScanResults");
        results.myPack = Blank();
        // The AR camera object carries MyLoad_Scan with a fixed data set name.
        results.goARCamera = Go("ARCamera");
        results.goARCamera.AddComponent<MyLoad_Scan>().dataName = "Lego";
        // The scan box starts inactive, with a one-second scan_box clip.
        results.goScanBox = Go("ScanBox", scanScreen, false);
        results.boxAnim = Clip(results.goScanBox, "scan_box", 1);
        results.goPackInfo = packScreen;
        // The scanned pack page is built by PackPage, the same layout as the UI scene's pack
        // pages; a starter scan shows on a plain PackObject instead.
        results.packInfo = PackPage(Go("ScannedPack", packScreen));
        results.packInfoStarter = Add<PackObject>("ScannedStarter", starterScreen);
        results.tmMessage = Add<TextMesh>("Message", scanScreen);

        TargetFound found = Add<TargetFound>("TargetFound");
        found.goSpheres = Go("Spheres", found.gameObject);
        // Two spheres, each on its own object with its own one-second spin clip; the lore button
        // below starts inactive.
        found.sphere = new Animation[2];
        for (int i = 0; i < 2; i++)
            found.sphere[i] = Clip(Go("Sphere" + i, found.goSpheres), "spin", 1);
        found.goLoreButton = Go("LoreButton", found.gameObject, false);
        found.fRotateSpeed = 1;

        AddToCollectionBanner banner = Add<AddToCollectionBanner>("FanBanner", packScreen);
        // Unlike the UI scene's banner, this one is marked for the scan scene.
        banner.bScanScene = true;
        banner.goBanner = Go("FanBannerBox", banner.gameObject);
        banner.bannerText = Add<TextMeshProUGUI>("FanBannerText", banner.goBanner);
        banner.addToUnlockTrans = Translation.addToUnlock_62;
    }
    #endregion
}
