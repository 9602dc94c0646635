/*
 * Fills a badge detail view from BadgeManager.BM.currentBadge whenever it is enabled and on each
 * language change. The name and description come from the translation found by the badge's numeric
 * id, and the sprite comes from Resources under Badges/ plus the badge name.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeDetails : MonoBehaviour {

    public Badge currentBadge;
    public Text badgeName;
    public Text badgeRequirements;
    public Image badgeImage;

    void OnEnable()
    {
        Show();
    }

    void Start()
    {
        LanguageController.LC.dOnChangeLanguage += Show;
    }
    public void Show()
    {
        if(BadgeManager.BM != null)
        {
            currentBadge = BadgeManager.BM.currentBadge;

            // A badge with an empty Name leaves the previous texts and sprite in place.
            if (currentBadge.Name != string.Empty)
            {
                BadgeTranslation bTrans = LanguageController.LC.GetBadgeTranslation(int.Parse(currentBadge.id));
                badgeName.text = bTrans.Name;

                if(badgeRequirements != null)
                {
                    badgeRequirements.text = bTrans.Description;
                }

                badgeImage.sprite = Resources.Load<Sprite>("Badges/" + currentBadge.Name);
            }
        }
    }
}
