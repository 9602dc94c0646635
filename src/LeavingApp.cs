using UnityEngine;

/// <summary>
/// Asks before the app sends the user to a website, and keeps the menu to return to after leaving
/// for a website or a video.
/// </summary>
public class LeavingApp : MonoBehaviour {

    public static LeavingApp LA;

    // the menu to go back to, also set by YoutubeVideo before LoadingVideo
    public MenuState menuToReturnTo = MenuState.None;
    public bool bReturnFromVideo;

    // the website waiting for the user to continue
    string sURL;

    void Awake()
    {
        LA = this;
    }

    #region PUBLIC METHODS
    /// <summary>
    /// Keeps the link and shows the leaving screen; nothing is opened until Continue.
    /// </summary>
    public void GoToThisURL(string url)
    {
        print("GoToThisURL = " + url);
        sURL = url;
        menuToReturnTo = MenuStates.MS.currentState;

        MenuStates.MS.ChangeState(MenuState.LeavingApp);
    }

    /// <summary>
    /// Opens the website; the app stays open behind the browser, so it goes back to the menu it left.
    /// </summary>
    public void Continue()
    {
        print("Continue = " + sURL);
        Application.OpenURL(sURL);

        ReturnToMenu();
    }

    public void GoBack()
    {
        print("GoBack = " + menuToReturnTo);
        ReturnToMenu();
    }
    #endregion

    void ReturnToMenu()
    {
        MenuStates.MS.ChangeState(menuToReturnTo);
        // reset menu to return back to
        menuToReturnTo = MenuState.None;
    }
}
