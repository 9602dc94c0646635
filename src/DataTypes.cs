/*
 * Serializable data records, edited in the Unity inspector and shared by the managers and views;
 * they hold no logic.
 */
using UnityEngine;
using System;

#region Content
[Serializable]
public class Product
{
    public string CharacterName;
    public int Wave;
    public Series series;
    public string Name;
    public string Number;
    public string Description;
    public Sprite ProductImage;
    public Pack PackType;
    public string[] characters;
    public bool bCollected;
    public bool bWishlist;
    public int PageImOn = 0;
    public string[] videoURL;
    public string buildInstructions;
}

[Serializable]
public class Video
{
    public string name;
    public string id;
    public string url;
    public Sprite Thumbnail;
    public string url_English;
    public string url_UK;
    public string url_Spanish;
    public string url_Danish;
    public string url_French;
    public string url_German;
    public string url_Dutch;

}

[Serializable]
public class Character
{
    public string Name;
    public Series series;
    public string VideoName;

}


[Serializable]
public class Badge
{
    /// <summary>
    /// A badge's Name doubles as its PlayerPrefs key for completion and as its sprite path under
    /// Badges/, and its id must parse as an int for the translation lookup.
    /// </summary>
    public string Name;
    public string id;
    public BadgeType badgeType;
    public Series series;
    /// <summary>
    /// Threshold for Collection, Wishlist and Scan badges; additionalInfo holds the video name or
    /// share title that WatchVideo and Share badges must match.
    /// </summary>
    public int amount;
    public string additionalInfo;
    public string Description;
    public Sprite badgeImage;
    public bool bCompleted = false;
}

[Serializable]
public class BadgeTranslation
{
    public string Name;
    public string Description;
    public string id;
}
#endregion
