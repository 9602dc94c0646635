/*
 * Hands out the fixed data the managers start from: packs, starter figures, badges, videos and
 * characters. Each public method builds new arrays and new objects on every call, so changing what
 * one caller got leaves the next call's result untouched. The scene builder stores the Products
 * array once and then reads it by position, so the order of entries matters.
 */
using UnityEngine;

/// <summary>
/// What the scenes' inspector held for the managers: the packs, the starter figures, the badges, the
/// videos and the characters. Small, but it covers every pack type, 2-, 3-, 4- and 5-figure packs and a
/// wave not out yet (6).
/// </summary>
public static class Catalogue
{
    /// <summary>
    /// Builds a Product with the given name as both Name and CharacterName, empty Description and
    /// build instructions, the videos array as videoURL and the trailing arguments as its
    /// characters.
    /// </summary>
    static Product Pack(string number, string name, Series series, Pack type, int wave, string[] videos, params string[] characters)
    {
        return new Product
        {
            Number = number, CharacterName = name, Name = name, series = series, PackType = type, Wave = wave,
            characters = characters, videoURL = videos, Description = string.Empty, buildInstructions = string.Empty
        };
    }

    public static Product[] Products()
    {
        // The starter pack must stay first, because the scene builder uses catalogue[0] as the
        // starter page's pack and gives Pack.Starter entries a cell of their own in the share
        // grid.
        return new[]
        {
            Pack("71170", "Starter Pack", Series.None, global::Pack.Starter, 1, new[] { "batman", "gandalf", "wyldstyle" },
                "Batmobile", "Batman", "Gandalf", "Wyldstyle", "Toy Pad"),
            Pack("71213", "Bad Cop", Series.LegoMovie, global::Pack.Fun, 1, new[] { "badcop" }, "Bad Cop", "Police Car"),
            Pack("71212", "Krusty", Series.TheSimpsons, global::Pack.Fun, 3, new[] { "krusty" }, "Krusty", "Clown Cruiser"),
            Pack("71203", "Chell", Series.Portal, global::Pack.Level, 1, new[] { "chell" }, "Sentry Turret", "Chell", "Companion Cube"),
            Pack("71202", "Homer", Series.TheSimpsons, global::Pack.Level, 2, new[] { "homer" }, "Homer's Car", "Homer", "Taunt-o-Vision"),
            Pack("71207", "Wonder Woman", Series.DCComics, global::Pack.Team, 1, new[] { "wonderwoman", "superman" },
                "Invisible Jet", "Wonder Woman", "Superman", "Hover Pod"),
            Pack("71217", "Legolas", Series.LordOfTheRings, global::Pack.Team, 6, new[] { "legolas", "gimli" },
                "Axe Chariot", "Legolas", "Gimli", "Arrow Launcher"),
        };
    }

    /// <summary>
    /// Three single-figure entries that reuse the starter pack's number, each in its own series;
    /// they go to ProductManager.starterPackCharacters, not to the main pack list.
    /// </summary>
    public static Product[] StarterFigures()
    {
        return new[]
        {
            Pack("71170", "Batman", Series.DCComics, global::Pack.Starter, 1, new[] { "batman" }, "Batman"),
            Pack("71170", "Gandalf", Series.LordOfTheRings, global::Pack.Starter, 1, new[] { "gandalf" }, "Gandalf"),
            Pack("71170", "Wyldstyle", Series.LegoMovie, global::Pack.Starter, 1, new[] { "wyldstyle" }, "Wyldstyle"),
        };
    }

    /// <summary>
    /// Optional parameters default to no amount, no series and empty info, so each entry below
    /// names only the values it sets; the sprite is blank and carries the badge name.
    /// </summary>
    static Badge Badge(string id, string name, BadgeType type, int amount = 0, Series series = Series.None, string info = "")
    {
        return new Badge
        {
            id = id, Name = name, badgeType = type, amount = amount, series = series, additionalInfo = info,
            Description = string.Empty, badgeImage = new Sprite { name = name }
        };
    }

    public static Badge[] Badges()
    {
        // Ids are the strings "1" to "11" in order. The watch-video badge's info matches the name
        // of the single video in Videos().
        return new[]
        {
            Badge("1", "Collector1", BadgeType.Collection, 1),
            Badge("2", "Collector3", BadgeType.Collection, 3),
            Badge("3", "Wisher1", BadgeType.Wishlist, 1),
            Badge("4", "Scanner1", BadgeType.Scan, 1),
            Badge("5", "TrailerWatcher", BadgeType.WatchVideo, info: "Trailer"),
            Badge("6", "FanDC", BadgeType.FanOfSeries, series: Series.DCComics),
            Badge("7", "FanSimpsons", BadgeType.FanOfSeries, series: Series.TheSimpsons),
            Badge("8", "PushFan", BadgeType.PushNotification),
            Badge("9", "ShareCollection", BadgeType.Share, info: "MY COLLECTION"),
            Badge("10", "PackViewer", BadgeType.ViewPack),
            Badge("11", "Complete", BadgeType.Complete),
        };
    }

    public static Video[] Videos()
    {
        return new[]
        {
            new Video
            {
                // The Spanish and Dutch slots hold the English file name, while the other
                // languages have their own.
                name = "Trailer", id = "trailer", url = "trailer", url_English = "trailer_en", url_UK = "trailer_uk",
                url_Spanish = "trailer_en", url_Danish = "trailer_da", url_French = "trailer_fr", url_German = "trailer_de",
                url_Dutch = "trailer_en", Thumbnail = new Sprite { name = "trailer" }
            }
        };
    }

    public static Character[] Characters()
    {
        // The Home screen's character button shows the first entry, so the order matters.
        return new[]
        {
            new Character { Name = "Batman", series = Series.DCComics, VideoName = "batman" },
            new Character { Name = "Gandalf", series = Series.LordOfTheRings, VideoName = "gandalf" },
            new Character { Name = "Chell", series = Series.Portal, VideoName = "chell" },
        };
    }
}
