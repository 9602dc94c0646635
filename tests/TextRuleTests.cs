/*
 * Serves alert files and switches languages and countries, then checks the alert text, the link it
 * opens, the trailer URL and the translated labels. The tests cover alert blocks per language,
 * video links by country and language, and fallback for missing translation keys.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Texts from outside: the alert server's blocks, video links by language and country, translations.</summary>
public class TextRuleTests : AppTest
{
    /// <summary>
    /// The tests treat ChangeLanguage 5 as German, the same position it has in this array.
    /// </summary>
    static readonly string[] Languages = { "English", "Spanish", "Danish", "Dutch", "French", "German" };

    static string Block(string language, string text)
    {
        // Wraps text in per-language begin and end markers; for example Block("German", "Hallo")
        // gives "_German_Begin_Hallo_German_End_" plus a newline.
        return "_" + language + "_Begin_" + text + "_" + language + "_End_\n";
    }

    [Fact]
    public void NoAlertWhenTheServerSendsNothing()
    {
        // Points the alert host at VideoHost, then Restart makes the app fetch again; the expected
        // result is no alert and an empty text.
        Engine.Hosts["alerts.example"] = VideoHost;
        Restart();
        Assert.DoesNotContain("alert:", App.Describe());
        Assert.Equal(string.Empty, Get<Text>("Overlay/AlertBox/AlertText").text);
        NoErrors();
    }

    [Fact]
    public void EachLanguageReadsItsOwnBlockAndALinklessBlockOpensNothing()
    {
        // The leading "ignored" line lies outside every block. Each block except German's has a
        // link on its second line, so the German block must leave websiteToOpen empty.
        ServeAlert("ignored\n" + string.Concat(Languages.Select(l => Block(l, l == "German" ? "Hallo" : l + " news\nhttp://x.example/" + l))));
        Assert.Contains("alert: English news", App.Describe());
        Assert.Equal("http://x.example/English", Get<AlertFromServer>("Overlay/AlertBox").websiteToOpen);
        Assert.Contains("alert: Hallo", Act("tap LanguageController ChangeLanguage 5"));
        Assert.Equal(string.Empty, Get<AlertFromServer>("Overlay/AlertBox").websiteToOpen);
        NoErrors();
    }

    [Fact]
    public void AFileWithoutOneLanguagesBlockStillGivesTheOthers()
    {
        // The Danish block is left out, yet every other language must still find its own block.
        ServeAlert(string.Concat(Languages.Where(l => l != "Danish").Select(l => Block(l, l + " news"))));
        Assert.Contains("alert: English news", App.Describe());
        Assert.Contains("alert: German news", Act("tap LanguageController ChangeLanguage 5"));
        NoErrors();
    }

    [Fact]
    public void VideoLinksFollowTheCountryAndTheLanguage()
    {
        // With the UK flag set, the English trailer uses the uk file.
        LocationManager.bInUk = true;
        Act("tap MenuStates ChangeState 15", "tap Trailer PlayVideo", "tap BackButton ChangeState");
        Assert.Contains("movie played: " + VideoHost + "/videos/trailer_uk.mp4", Engine.Asked);
        // After switching to German, the de file is used even though the UK flag is still set.
        Act("tap LanguageController ChangeLanguage 5", "tap Trailer PlayVideo");
        Assert.Contains("movie played: " + VideoHost + "/videos/trailer_de.mp4", Engine.Asked);
        NoErrors();
    }

    [Fact]
    public void AKeyMissingInOneLanguageReadsInEnglishAndMissingInBothReadsAsItsName()
    {
        // In German the product line and Bad Cop are expected as shown, while the collection
        // button is translated.
        Act("tap LanguageController ChangeLanguage 5");
        string shown = Act("tap MenuStates ChangeState 8", "tap PackNavigation SetPackType 1", "tap MenuStates ChangeState 10");
        Assert.Contains("Content/71213/Product: Lego Movie Fun-Pack", shown);
        shown = Act("tap 71213 ChangeState 0");
        Assert.Contains("Content/71213/Name2_0: Bad Cop", shown);
        Assert.Contains("Content/71213/Buttons/CollectionButton: ZUR SAMMLUNG HINZUFÜGEN", shown);
        // Language 3 is expected to show the English collection label.
        Assert.Contains("Content/71213/Buttons/CollectionButton: ADD TO COLLECTION", Act("tap LanguageController ChangeLanguage 3"));
        NoErrors();
    }
}
