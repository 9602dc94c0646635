/*
 * Shows one pack cell in the share view, found by using the GameObject's name as the pack number.
 * It follows the share view's title: when the pack is in the titled list, its texts are opaque and
 * the on marker shows; otherwise the texts drop to 35 percent opacity and the off marker shows.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PackShare : PackObject
{
    public GameObject goOn;
    public GameObject goOff;
    public TextMeshProUGUI numberText;

    void OnEnable()
    {
        // With no product manager or share view the cell never subscribes, so it keeps its
        // existing look.
        if ( ProductManager.PM == null )
            return;
        if ( Share.S == null )
            return;

        myPack = ProductManager.PM.GetPackByNumber( gameObject.name );

        // The state is set at once from the current title. Later switches come through the event,
        // until the cell is disabled.
        SwitchShare( Share.S.titleText.text );

        Share.S.dOnSwitchShareType += SwitchShare;
    }

    void OnDisable()
    {
        if ( Share.S != null )
            Share.S.dOnSwitchShareType -= SwitchShare;
    }

    void SwitchShare( string s )
    {
        // Titles are compared exactly and case-sensitively; any other title leaves the cell
        // unchanged.
        switch ( s )
        {
            case "MY WISH LIST":
                if ( myPack.bWishlist == false )
                {
                    productText.color = new Color( 1, 1, 1, .35f );
                    numberText.color = new Color( 1, 1, 1, .35f );
                    goOn.SetActive( false );
                    goOff.SetActive( true );
                }
                else if ( myPack.bWishlist == true )
                {
                    productText.color = new Color( 1, 1, 1, 1 );
                    numberText.color = new Color( 1, 1, 1, 1 );
                    goOn.SetActive( true );
                    goOff.SetActive( false );
                }
                break;
            case "MY COLLECTION":
                if ( myPack.bCollected == false )
                {
                    productText.color = new Color( 1, 1, 1, .35f );
                    numberText.color = new Color( 1, 1, 1, .35f );
                    goOn.SetActive( false );
                    goOff.SetActive( true );
                }
                else if ( myPack.bCollected == true )
                {
                    productText.color = new Color( 1, 1, 1, 1 );
                    numberText.color = new Color( 1, 1, 1, 1 );
                    goOn.SetActive( true );
                    goOff.SetActive( false );
                }
                break;
        }
    }
}
