/*
 * Reuses the full pack card for a share image. On enable it looks the pack up by its character
 * name, initializes itself and then listens for share type switches. Each switch dims the logo,
 * product text and every character image to a quarter opacity when the pack isn't in the chosen
 * list, or shows them at full opacity when it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackAllFiguresShare : PackAllFigures
{
    void OnEnable()
    {
        if ( ProductManager.PM != null )
        {
            // The lookup uses the inherited characterName field, so that field must be filled in
            // before the card is enabled; without a product manager the pack isn't loaded.
            myPack = ProductManager.PM.GetPackByCharacterName( characterName );
            Initialize( myPack );
        }

        if ( Share.S != null )
            Share.S.dOnSwitchShareType += ChangeShareType;
    }

    void OnDisable()
    {
        if ( Share.S != null )
            Share.S.dOnSwitchShareType -= ChangeShareType;
    }

    public override void Initialize( Product newPack )
    {
        base.Initialize( newPack );

        // Replaces the product text with the raw enum name, so a Fun pack numbered N reads Fun
        // Pack N, then sets the logo again.
        productText.text = string.Empty + myPack.PackType.ToString() + " Pack " + myPack.Number;
        logoImage.sprite = Resources.Load<Sprite>( "Logos/" + myPack.series.ToString() );

    }

    public void ChangeShareType( string type )
    {
        // Matching is case-insensitive, so collection and COLLECTION behave alike; any other
        // string leaves every color unchanged.
        switch ( type.ToUpperInvariant() )
        {
            case "COLLECTION":
                if ( myPack.bCollected == false )
                {
                    logoImage.color = new Color( 1, 1, 1, 0.25f );
                    productText.color = new Color( 1, 1, 1, 0.25f );
                }
                else if ( myPack.bCollected == true )
                {
                    logoImage.color = new Color( 1, 1, 1, 1 );
                    productText.color = new Color( 1, 1, 1, 1 );
                }

                // All three sets are tinted, including those Initialize hid.
                for ( int i = 0; i < characterSet2.Length; i++ )
                {
                    if ( myPack.bCollected == false )
                        characterSet2[ i ].color = new Color( 1, 1, 1, 0.25f );
                    else if ( myPack.bCollected == true )
                        characterSet2[ i ].color = new Color( 1, 1, 1, 1 );
                }
                for ( int i = 0; i < characterSet3.Length; i++ )
                {
                    if ( myPack.bCollected == false )
                        characterSet3[ i ].color = new Color( 1, 1, 1, 0.25f );
                    else if ( myPack.bCollected == true )
                        characterSet3[ i ].color = new Color( 1, 1, 1, 1 );
                }
                for ( int i = 0; i < characterSet4.Length; i++ )
                {
                    if ( myPack.bCollected == false )
                        characterSet4[ i ].color = new Color( 1, 1, 1, 0.25f );
                    else if ( myPack.bCollected == true )
                        characterSet4[ i ].color = new Color( 1, 1, 1, 1 );
                }
                break;
            case "WISHLIST":
                // Same tinting as above, driven by the wishlist flag.
                if ( myPack.bWishlist == false )
                {
                    logoImage.color = new Color( 1, 1, 1, 0.25f );
                    productText.color = new Color( 1, 1, 1, 0.25f );
                }
                else if ( myPack.bWishlist == true )
                {
                    logoImage.color = new Color( 1, 1, 1, 1 );
                    productText.color = new Color( 1, 1, 1, 1 );
                }

                for ( int i = 0; i < characterSet2.Length; i++ )
                {
                    if ( myPack.bWishlist == false )
                        characterSet2[ i ].color = new Color( 1, 1, 1, 0.25f );
                    else if ( myPack.bWishlist == true )
                        characterSet2[ i ].color = new Color( 1, 1, 1, 1 );
                }
                for ( int i = 0; i < characterSet3.Length; i++ )
                {
                    if ( myPack.bWishlist == false )
                        characterSet3[ i ].color = new Color( 1, 1, 1, 0.25f );
                    else if ( myPack.bWishlist == true )
                        characterSet3[ i ].color = new Color( 1, 1, 1, 1 );
                }
                for ( int i = 0; i < characterSet4.Length; i++ )
                {
                    if ( myPack.bWishlist == false )
                        characterSet4[ i ].color = new Color( 1, 1, 1, 0.25f );
                    else if ( myPack.bWishlist == true )
                        characterSet4[ i ].color = new Color( 1, 1, 1, 1 );
                }
                break;
        } 
    }

}
