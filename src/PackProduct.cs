/*
 * Fills a product tile in a pack list. Initialize loads the pack image by number, writes the
 * series, type and character summary, and colors the tile by pack type. A starter pack gets fixed
 * texts and a click that opens the starter menu instead. Selecting any tile opens the product
 * page.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackProduct : PackObject
{
    public Image fadedCircle;
    public Text charactersText, additionalItemsText;

    public bool bUseButton;

    /// <summary>
    /// Unity calls these when a renderer on this object enters or leaves a camera's view, so the
    /// pack image is drawn only while visible.
    /// </summary>
    void OnBecameVisible()
    {
        characterImage.enabled = true;
    }

    void OnBecameInvisible()
    {
        characterImage.enabled = false;
    }

    void GoToStarter(Button b)
    {
        MenuStates.MS.ChangeState( MenuState.Packs_Starter );
        Debug.Log("Button '" + b.name + "' pressed!");
    }

    public override void Initialize( Product newPack )
    {
        base.Initialize( newPack );

        // Starter Pack
        if ( myPack.PackType == Pack.Starter )
        {
            characterImage.sprite = Resources.Load<Sprite>("Packs/" + newPack.Number);
            productText.text = "Starter Pack";
            charactersText.text = "Batman, Gandalf & Wyldstyle";
            additionalItemsText.text = "Batmobile vehicle";
            Button button = GetComponent<Button>();
            // Old listeners are removed first so repeated initialization doesn't stack handlers.
            // The early return skips the series text and colors below.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => GoToStarter(button));

            return;
        }
        
        characterImage.sprite = Resources.Load<Sprite>("Packs/" + newPack.Number);

        string seriesString = EnumeratorHelp.EH.GetSeriesStringName(newPack.series.ToString());
        string seriesName = LanguageController.LC.GetBrandTranslation(seriesString);
        string packType = LanguageController.LC.GetPackTypeTranslation(newPack.PackType);
        productText.text = string.Empty + seriesName + " " + packType;

        // Show text which characters there are
        switch (myPack.characters.Length)
        {
            // Two names show one per text. Three names A, B, C give B and A / C; four names A, B,
            // C, D give B & C and A / D. Other counts leave both texts as they were.
            case 2:
                charactersText.text = string.Empty + newPack.characters[0];
                additionalItemsText.text = string.Empty + newPack.characters[1];
                break;
            case 3:
                charactersText.text = string.Empty + newPack.characters[1];
                additionalItemsText.text = string.Empty + newPack.characters[0] + " / " + newPack.characters[2];
                break;
            case 4:
                charactersText.text = string.Empty + newPack.characters[1] + " & "  + newPack.characters[2];
                additionalItemsText.text = string.Empty + newPack.characters[0] + " / " + newPack.characters[3];
                break;
        }

        // Without a color manager the tile keeps its existing colors.
        if ( ColorManager.CM != null )
        {
            switch ( newPack.PackType.ToString().ToUpper() )
            {
                case "TEAM":
                    fadedCircle.color = ColorManager.CM.orangeColor;
                    productText.color = ColorManager.CM.orangeColor;
                    break;
                case "FUN":
                    fadedCircle.color = ColorManager.CM.greenColor;
                    productText.color = ColorManager.CM.greenColor;
                    break;
                case "LEVEL":
                    fadedCircle.color = ColorManager.CM.yellowColor;
                    productText.color = ColorManager.CM.yellowColor;
                    break;
            }
        }
    }

    public override void ChangeState( int num )
    {
        // The num argument is ignored; a starter pack also records itself as the back target.
        if ( myPack.PackType == Pack.Starter )
            BackButtonNavigation.BBN.SetReturnToCharacter( myPack );

        PackNavigation.PN.GoToProductPage(myPack);
    }
}
