/*
 * When enabled, shows the reward window only if BadgeManager reports every badge completed. It
 * then shows congratulations if no images have been saved yet, or hides the window again if they
 * have, based on the PlayerPrefs key "AlreadySavedImages". While enabled, it listens for
 * SaveWallpapers' save event to show the completed panel and record that the reward was saved.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 
/// info: shows you if you have completed your badges, and lets you save rewards.
/// 
/// </summary>

public class RewardMenu : MonoBehaviour
{
    public GameObject goRewardMenu;
    //text block
    public GameObject goCongratulations;
    public GameObject goSaveCompleted;
    public GameObject goRewardButton;
    public Text titleText;
    public Text messageText;
    public bool bDebugAlreadySavedImages;

    void OnEnable()
    {
        // Returns before subscribing, so with no BadgeManager the save event is not handled.
        if (BadgeManager.BM == null)
        {
            return;
        }

        if (BadgeManager.BM.AllCompleted())
        {
            goRewardMenu.SetActive(true);
            goSaveCompleted.SetActive(false);
            goRewardButton.SetActive(true);


            // A missing key reads 0, so a first-time completer sees the congratulations panel.
            int iAlreadySavedImages = PlayerPrefs.GetInt("AlreadySavedImages");

            if (iAlreadySavedImages == 0)
            {
                goCongratulations.SetActive(true);
            }
            if (iAlreadySavedImages == 1)
            {
                // A stored 1 hides the window that was just activated above.
                goRewardMenu.SetActive(false);
            }
        }

        // Subscribes on every enable, even when not all badges are done; OnDisable unsubscribes.
        SaveWallpapers.SW.dOnRewardSaved += ShowSaveCompleted;
    }

    void OnDisable()
    {
        if (SaveWallpapers.SW != null)
            SaveWallpapers.SW.dOnRewardSaved -= ShowSaveCompleted;
    }

    void ShowSaveCompleted(string message)
    {
        print("message = " + message);
        goSaveCompleted.SetActive(true);
        goCongratulations.SetActive(false);
        // Setting this key makes the next OnEnable keep the window hidden.
        PlayerPrefs.SetInt("AlreadySavedImages", 1);
    }

    /// <summary>
    /// Opens the full window whatever the saved flag says.
    /// </summary>
    public void OpenWindow()
    {
        goRewardMenu.SetActive(true);
        goSaveCompleted.SetActive(false);
        goRewardButton.SetActive(true);
        goCongratulations.SetActive(true);
    }

    public void CloseWindow()
    {
        goRewardMenu.SetActive(false);
    }
}
