/*
 * Draws a fill bar as a fraction of a background bar's width and shows a "collected / max LABEL"
 * line. The label's translation is chosen by the current menu state, Badges or MyCollection. The
 * last counts passed in are stored, so a language change can rebuild the same line in the new
 * language.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 
/// info: this script controls the progress bars and texts for badges and for myCollection, uses translation.
/// 
/// </summary>

public class ProgressBar : MonoBehaviour {
    public RectTransform rtBar;
    public float screenWidth;
    public float myWidth;
    public float fPercent;
    public Text tProgress;
    public Translation badgesTranslation;
    public Translation collectionTranslation;
    int currentCollected;
    int currentMax;
    public void SetProgress(float perc)
    {
        print("Set progress bar = " + perc);
        this.fPercent = perc;

        screenWidth = rtBar.rect.width;
        RectTransform barFront = GetComponent<RectTransform>();
        // The bar is sized as a fraction of rtBar and shifted so its left edge stays at
        // -screenWidth/2. For example, a width of 400 and perc 0.25 give a width of 100 at x -150.
        float fMyWidth = screenWidth * perc;
        barFront.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, fMyWidth);
        barFront.anchoredPosition = new Vector2(-screenWidth / 2 + (fMyWidth / 2), 0);
    }

    void Start()
    {
        LanguageController.LC.dOnChangeLanguage += TranslateText;
    }

    public void SetProgressText(int collected, int max)
    {
        // Without a menu state there is no label to choose, so the method returns before storing
        // the counts.
        if(MenuStates.MS == null)
        {
            return;
        }
        currentCollected = collected;
        currentMax = max;
        // In any menu state other than Badges or MyCollection, the text is left unchanged.
        switch (MenuStates.MS.currentState)
        {
            case MenuState.Badges:
                string badgesText = LanguageController.LC.GetTranslation(badgesTranslation).ToUpper();
                tProgress.text = string.Empty + collected + " / " + max + " " + badgesText;
                break;
            case MenuState.MyCollection:
                string collectionsText = LanguageController.LC.GetTranslation(collectionTranslation).ToUpper();
                tProgress.text = string.Empty + collected + " / " + max + " " + collectionsText;
                break;
        }
    }

    /// <summary>
    /// Runs on each language change and rebuilds the line from the stored counts.
    /// </summary>
    public void TranslateText()
    {
        switch (MenuStates.MS.currentState)
        {
            case MenuState.Badges:
                string badgesText = LanguageController.LC.GetTranslation(badgesTranslation).ToUpper();
                tProgress.text = string.Empty + currentCollected + " / " + currentMax + " " + badgesText;
                break;
            case MenuState.MyCollection:
                string collectionsText = LanguageController.LC.GetTranslation(collectionTranslation).ToUpper();
                tProgress.text = string.Empty + currentCollected + " / " + currentMax + " " + collectionsText;
                break;
        }
    }
}
