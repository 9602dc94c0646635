using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the share screen for my collection or my wish list, tells the share cells which list is
/// shared, and saves the picture of it.
/// </summary>
public class Share : MonoBehaviour {

    #region VARIABLES
    public delegate void DOnSwitchShareType(string type);
    public DOnSwitchShareType dOnSwitchShareType;

    public static Share S;

    // "MY COLLECTION" or "MY WISH LIST"
    public Text titleText;
    // the list the share screen was opened from, by the same title
    public string currentScene;
    public CaptureAndSave snapShot;
    #endregion

    #region UNITY
    void Awake()
    {
        S = this;
    }

    void Start()
    {
        MenuStates.MS.dOnChangeState += SwitchShareType;
    }
    #endregion

    #region PUBLIC METHODS
    public void ShareCollection()
    {
        OpenShare("MY COLLECTION");
    }

    public void ShareWishlist()
    {
        OpenShare("MY WISH LIST");
    }

    /// <summary>
    /// Saves the shared screen to the album, then checks the share badges for this list.
    /// </summary>
    public void SharePicture()
    {
        print("SharePicture = " + titleText.text);
        snapShot.CaptureAndSaveToAlbum();

        BadgeManager.BM.BadgeShareCheck();
    }
    #endregion

    #region PRIVATE METHODS
    void OpenShare(string title)
    {
        print("OpenShare = " + title);
        titleText.text = title;
        currentScene = title;

        MenuStates.MS.ChangeState(MenuState.Share);
    }

    /// <summary>
    /// Once the share screen is on, its cells are told the list twice: by title for PackShare,
    /// then as "Collection" or "Wishlist" for PackAllFiguresShare.
    /// </summary>
    void SwitchShareType(MenuState state)
    {
        if (state != MenuState.Share)
            return;

        if (dOnSwitchShareType != null)
        {
            dOnSwitchShareType(titleText.text);
        }

        string type = string.Empty;
        switch (titleText.text)
        {
            case "MY COLLECTION":
                type = "Collection";
                break;
            case "MY WISH LIST":
                type = "Wishlist";
                break;
        }

        if (dOnSwitchShareType != null)
        {
            dOnSwitchShareType(type);
        }
    }
    #endregion
}
