/*
 * Drives one pack's detail card. Initialize fills in the type label, number, logo and availability
 * buttons, and shows the character images that match the pack's character count. TranslateText and
 * SetCollectionWishlistButtons rewrite the text whenever the language controller raises its change
 * event. The collection and wishlist buttons toggle the pack's flags through the product manager
 * and then redraw themselves. An on-screen watcher tells PackViewed when the card enters or leaves
 * view, and Update adds up the time in between so a view event goes out for stays of two seconds
 * or more.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PackAllFigures : PackObject
{
    public Image[] characterSet2, characterSet3, characterSet4;
    public Text[] characterText2, characterText3, characterText4;

    public Text packTypeText, packNumberText, packDescriptionText;

    public TextMeshProUGUI addToCollectionTMP, addToWishListTMP;

    public Text addToCollectionText, addToWishlistText, addToWishlistText_comingSoon;
    public Image addToCollectionImage, addToWishlistImage, addToWishlistImage_comingSoon;

    public GameObject goComingSoonButton ,goAvailableButtons;

    public RendererOnScreen packOnScreen;

    /// <summary>
    /// True between the on-screen and off-screen notifications; Update only counts time while it is
    /// set.
    /// </summary>
    bool bViewing;
    /// <summary>
    /// Seconds the card has stayed in view, reset to zero each time viewing ends.
    /// </summary>
    float fTimer;

    void OnEnable()
    {
        // Without the language controller nothing is subscribed, including the on-screen watcher,
        // so the card neither retranslates nor tracks viewing.
        if ( LanguageController.LC == null )
            return;

        LanguageController.LC.dOnChangeLanguage += SetCollectionWishlistButtons;
        LanguageController.LC.dOnChangeLanguage += TranslateText;

        // One handler serves both watcher events; the bool it receives decides whether viewing
        // starts or stops.
        if ( packOnScreen != null )
            packOnScreen.dOnScreen += PackViewed;
        if ( packOnScreen != null )
            packOnScreen.dOffScreen += PackViewed;
    }

    void OnDisable()
    {
        // Mirrors OnEnable so the controller and watcher stop calling into a disabled card.
        LanguageController.LC.dOnChangeLanguage -= SetCollectionWishlistButtons;
        LanguageController.LC.dOnChangeLanguage -= TranslateText;

        if ( packOnScreen != null )
            packOnScreen.dOnScreen -= PackViewed;
        if ( packOnScreen != null )
            packOnScreen.dOffScreen -= PackViewed;
    }

    void TranslateText()
    {
        // The description text acts as the gate: when it is unset, the character names and button
        // labels are not refreshed here either.
        if ( packDescriptionText != null )
        {
            // The description is looked up by the pack's character name, not by its number.
            string newText = LanguageController.LC.GetPackTranslation( myPack.CharacterName );
            packDescriptionText.text = newText;
            SetCharacterText();
            SetCollectionWishlistButtons();
        }
    }

    void PackViewed( bool bOn )
    {
        bViewing = bOn;

        // Becoming visible makes this the navigation's current pack, so later menu changes act on
        // it.
        if ( bViewing )
            if ( PackNavigation.PN != null )
                PackNavigation.PN.currentPack = myPack;

        if ( bViewing == false )
        {
            // Short glances are ignored: after 1.5 seconds nothing is sent, while after 3.2
            // seconds one event tagged with the pack number is sent. In both cases the timer is
            // cleared.
            if ( fTimer >= 2 )
            {
                print( "Pack Viewd = " + myPack.Number );
                int timer = Mathf.FloorToInt( fTimer );
                if ( timer >= 999 )
                    timer = 999;
                AnalyticsManager.AM.SendEvent( "pack_viewed_" + myPack.Number );
            }
            fTimer = 0;
        }
    }

    void Update()
    {
        if ( bViewing == false )
            return;

        // Adding the frame's length each frame keeps fTimer in real seconds of visibility.
        fTimer += Time.deltaTime;
    }

    public override void Initialize( Product newPack )
    {
        base.Initialize( newPack );

        // The whole setup depends on the inherited character image reference; a card without it
        // keeps the pack from the base call but shows nothing new.
        if ( characterImage != null )
        {
            // The enum name is upper-cased, so a Level pack reads LEVEL PACK; this label is not
            // translated.
            packTypeText.text = myPack.PackType.ToString().ToUpper() + " PACK";
            TranslateText();

            bool bAvailable = WaveManager.WM.isProductAvailable( newPack.Wave );
            // Exactly one of the two button groups stays active: the coming-soon group while the
            // pack's wave is not yet available, the regular buttons once it is.
            if ( bAvailable == false )
            {
                goAvailableButtons.SetActive( false );
                goComingSoonButton.SetActive( true );
            }
            else if ( bAvailable == true )
            {
                goAvailableButtons.SetActive( true );
                goComingSoonButton.SetActive( false );
            }

            // Matches the same upper-cased name; any type other than these three keeps the label's
            // existing color.
            switch ( myPack.PackType.ToString().ToUpper() )
            {
                case "LEVEL":
                    packTypeText.color = ColorManager.CM.yellowColor;
                    break;
                case "TEAM":
                    packTypeText.color = ColorManager.CM.orangeColor;
                    break;
                case "FUN":
                    packTypeText.color = ColorManager.CM.greenColor;
                    break;
            }

            if ( packNumberText != null )
                packNumberText.text = myPack.Number;

            if ( logoImage != null )
            {
                string seriesName = myPack.series.ToString();

                // The logo sprite is loaded from Resources by the series enum name.
                logoImage.sprite = Resources.Load<Sprite>( "Logos/" + seriesName );
                logoImage.preserveAspect = true;
            }

            //turn off all characters
            for ( int i = 0; i < characterSet2.Length; i++ )
            {
                characterSet2[ i ].enabled = false;
                // Each text array is indexed with its image set's length, so it needs at least as
                // many entries.
                characterText2[ i ].enabled = false;
            }
            for ( int i = 0; i < characterSet3.Length; i++ )
            {
                characterSet3[ i ].enabled = false;
                characterText3[ i ].enabled = false;
            }
            for ( int i = 0; i < characterSet4.Length; i++ )
            {
                characterSet4[ i ].enabled = false;
                characterText4[ i ].enabled = false;
            }
            // TranslateText above already enabled one set and the loops then hid everything, so
            // this second call is what leaves the matching set visible.
            SetCharacterText();
            SetCollectionWishlistButtons();
        }

    }

    void SetCharacterText()
    {
        // Only counts of two, three or four have a matching set; for any other count every image
        // stays hidden. Other sets aren't turned off here, which Initialize does first.
        switch ( myPack.characters.Length )
        {
            case 2:
                for ( int i = 0; i < myPack.characters.Length; i++ )
                {
                    string sCharacterName = myPack.characters[ i ];
                    characterSet2[ i ].enabled = true;
                    characterSet2[ i ].preserveAspect = true;
                    // Sprites are loaded by the lower-cased name while the label is translated
                    // from the name as stored, so a name Batman loads Characters/batman.
                    characterSet2[ i ].sprite = Resources.Load<Sprite>( "Characters/" + sCharacterName.ToLower() );

                    // A text slot may be left empty for a character; its image is still shown.
                    if ( characterText2[ i ] != null )
                    {
                        characterText2[ i ].enabled = true;
                        string characterText = LanguageController.LC.GetCharacterTranslation( sCharacterName );
                        characterText2[ i ].text = characterText;
                    }
                }
                break;
            case 3:
                for ( int i = 0; i < myPack.characters.Length; i++ )
                {
                    string sCharacterName = myPack.characters[ i ];
                    characterSet3[ i ].enabled = true;
                    characterSet3[ i ].preserveAspect = true;
                    characterSet3[ i ].sprite = Resources.Load<Sprite>( "Characters/" + sCharacterName.ToLower() );

                    if ( characterText3[ i ] != null )
                    {
                        characterText3[ i ].enabled = true;
                        string characterText = LanguageController.LC.GetCharacterTranslation( sCharacterName );
                        characterText3[ i ].text = characterText;
                    }
                }
                break;
            case 4:
                for ( int i = 0; i < myPack.characters.Length; i++ )
                {
                    string sCharacterName = myPack.characters[ i ];
                    characterSet4[ i ].enabled = true;
                    characterSet4[ i ].preserveAspect = true;
                    characterSet4[ i ].sprite = Resources.Load<Sprite>( "Characters/" + sCharacterName.ToLower() );

                    if ( characterText4[ i ] != null )
                    {
                        characterText4[ i ].enabled = true;
                        string characterText = LanguageController.LC.GetCharacterTranslation( sCharacterName );
                        characterText4[ i ].text = characterText;
                    }
                }
                break;
        }
    }


    public override void ChangeState( int num )
    {
        base.ChangeState( num );

        // The current pack is set before the menu switch so the screen that opens reads this pack.
        PackNavigation.PN.currentPack = myPack;

        MenuStates.MS.ChangeState( num );
    }

    public void AddToCollection()
    {
        // The flag takes whatever the manager returns instead of being flipped, so it matches the
        // manager's answer.
        if ( myPack.bCollected == false )
        {
            print( "AddToCollection" );
            myPack.bCollected = ProductManager.PM.AddItemToCollection( myPack );

            // Badge checks and analytics run only when adding; removing updates just the flag.
            BadgeManager.BM.BadgeCollectionCheck();
            BadgeManager.BM.BadgeFanOfSeriesCheck( myPack.series );
            AnalyticsManager.AM.SendEvent( "collection_add_" + myPack.CharacterName );
        }
        else if ( myPack.bCollected == true )
        {
            print( "Remove from collection" );
            myPack.bCollected = ProductManager.PM.RemoveItemFromCollection( myPack );
        }

        // Redrawn after either branch so the label and color follow the new flag.
        SetCollectionWishlistButtons();
    }

    public void AddToWishlist()
    {
        if ( myPack.bWishlist == false )
        {
            print( "AddToWishlist" );
            // As with the collection, the flag takes the manager's return value, and badges and
            // analytics follow only on adding.
            myPack.bWishlist = ProductManager.PM.AddItemToWishlist( myPack );

            BadgeManager.BM.BadgeWishlistCheck();
            BadgeManager.BM.BadgeFanOfSeriesCheck( myPack.series );
            AnalyticsManager.AM.SendEvent( "wishlist_add_" + myPack.CharacterName );
        }
        else if ( myPack.bWishlist == true )
        {
            print( "Remove from wishlist" );
            myPack.bWishlist = ProductManager.PM.RemoveItemFromWishlist( myPack );
        }

        SetCollectionWishlistButtons();
    }

    public void SetCollectionWishlistButtons()
    {
        // Each label comes from the translation table and is upper-cased into both the TextMeshPro
        // and legacy text. The image is dark blue while the button would add, and clear once it
        // would remove.
        if ( myPack.bCollected == false )
        {
            string sBtnText = LanguageController.LC.GetTranslation( Translation.addToCollection_56 );
            addToCollectionTMP.text = sBtnText.ToUpper();
            addToCollectionText.text = sBtnText.ToUpper();
            addToCollectionImage.color = ColorManager.CM.darkBlueColor;
        }
        else if ( myPack.bCollected == true )
        {
            string sBtnText = LanguageController.LC.GetTranslation( Translation.RemoveFromCollection_94 );
            addToCollectionTMP.text = sBtnText.ToUpper();
            addToCollectionText.text = sBtnText.ToUpper();
            addToCollectionImage.color = ColorManager.CM.clearColor;
        }

        if ( myPack.bWishlist == false )
        {
            string sBtnText = LanguageController.LC.GetTranslation( Translation.addToWishList_57 );
            addToWishListTMP.text = sBtnText.ToUpper();
            addToWishlistText.text = sBtnText.ToUpper();

            // Add to wishlist it's before release date
            if ( addToWishlistText_comingSoon != null )
                addToWishlistText_comingSoon.text = sBtnText.ToUpper();
            // The coming-soon wishlist image is colored the same way, so the wishlist state shows
            // before release too.
            addToWishlistImage.color = ColorManager.CM.darkBlueColor;
            addToWishlistImage_comingSoon.color = ColorManager.CM.darkBlueColor;
        }
        else if ( myPack.bWishlist == true )
        {
            string sBtnText = LanguageController.LC.GetTranslation( Translation.RemoveFromWishlist_95 );
            addToWishListTMP.text = sBtnText.ToUpper();
            addToWishlistText.text = sBtnText.ToUpper();

            // Remove from wishlist it's before release date
            if ( addToWishlistText_comingSoon != null )
                addToWishlistText_comingSoon.text = sBtnText.ToUpper();
            addToWishlistImage.color = ColorManager.CM.clearColor;
            addToWishlistImage_comingSoon.color = ColorManager.CM.clearColor;
        }
    }

    public void WatchVideo()
    {
        // Routing depends on the character count. A three-character pack plays its first video URL
        // directly, a four-character pack opens the character chooser, and a larger pack takes the
        // starter path.
        if (myPack.characters.Length < 4)
        {
            print("WatchVideo = " + myPack.CharacterName + " " + myPack.videoURL[0]);
            YoutubeVideo.Instance.PlayVideo(myPack.videoURL[0]);
            AnalyticsManager.AM.SendEvent("video_viewed_" + myPack.CharacterName);
        }
        else if ( myPack.characters.Length == 4 )
        {
            VideoChooseCharacter.VCC.SetCharacters2( myPack );
            MenuStates.MS.ChangeState( MenuState.VideoChooseCharacter );
        }
        else if ( myPack.characters.Length > 4 )// starter pack
        {
            print( "starter pack" );
            VideoChooseCharacter.VCC.SetCharacters3( myPack );
            // The back-navigation starter flag is set before switching menus, as ViewGallery,
            // BuildRebuild and WhereToBuy also do for starter packs.
            BackButtonNavigation.BBN.bStarter = true;
            MenuStates.MS.ChangeState( MenuState.VideoChooseCharacter );
        }
    }

    public void ViewGallery()
    {
        print( "ViewGallery" );
        // The second argument is the only difference from BuildRebuild, which passes true; both
        // send the same gallery event name.
        DisplayScreenShots.DSS.LoadImages(myPack, false) ;

        if ( myPack.PackType == Pack.Starter )
            BackButtonNavigation.BBN.bStarter = true;

        MenuStates.MS.ChangeState( MenuState.ScreenShot );
        AnalyticsManager.AM.SendEvent( "gallery_viewed_" + myPack.CharacterName );
    }

    public void BuildRebuild()
    {
        print( "Build/Rebuild" );
        DisplayScreenShots.DSS.LoadImages( myPack, true );

        if ( myPack.PackType == Pack.Starter )
            BackButtonNavigation.BBN.bStarter = true;

        MenuStates.MS.ChangeState( MenuState.ScreenShot );
        AnalyticsManager.AM.SendEvent( "gallery_viewed_" + myPack.CharacterName );
    }

    public void WhereToBuy()
    {
        print( "WherToBuy" );

        if ( myPack.PackType == Pack.Starter )
            BackButtonNavigation.BBN.bStarter = true;

        MenuStates.MS.ChangeState( MenuState.WhereToBuy );
    }

    public void ComingSoon()
    {
        print( "ComingSoon" );
        MenuStates.MS.ChangeState( MenuState.ReleaseWaves );
        // The return target is recorded after the menu change, so back navigation from the release
        // waves screen can come back to this pack.
        BackButtonNavigation.BBN.SetReturnToCharacter( myPack );
    }
}
