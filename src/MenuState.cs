/*
 * Names each menu screen, with None last as the no-screen value.
 */
using UnityEngine;

/// <summary>
/// Enums are stored as their integers, so inserting or reordering members changes which screen
/// saved values map to.
/// </summary>
[System.Serializable]
public enum MenuState
{
    Home,
    Badges,
    MyCollection,
    WishList,
    HelpLegal,
    Explore_Intro,
    Explore_HowToPlay,
    Explore_Packs,
    Packs_Default,
    Packs_Brand,
    Packs_SubView,
    Packs,
    Packs_Starter,
    WhereToBuy,
    Scan,
    Videos,
    Badges_Requirements,
    LeavingApp,
    LoadingVideo,
    Share,
    ScreenShot,
    VideoChooseCharacter,
    ReleaseWaves,
    Intro,
    None
}
