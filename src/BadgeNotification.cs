/*
 * Shows a sliding banner for newly awarded badges, one at a time. Show appends the badge to a
 * queue and, unless the banner already sits at its end position, fills the banner from the queue
 * head, schedules Reset after 3 seconds and starts the slide that FixedUpdate drives. Reset moves
 * the banner back, drops the head and shows the next badge, so queued badges appear in award
 * order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class BadgeNotification : MonoBehaviour {

    public Text badgeName;
    public Image badgeImage;
    public RectTransform myRect;
    public Vector2 startPosition;
    float timer = 0f;
    public bool bAnimate = false;
    public Vector2 endPosition;
    public AnimationCurve animCurve;

    IList<Badge> currentBadge = new List<Badge>();

    void Start()
    {
        LanguageController.LC.dOnChangeLanguage += TranslateText;
    }

    public void Show(Badge badgeToShow)
    {
        currentBadge.Add(badgeToShow);

        print("currentBadge count = " + currentBadge.Count);

        // A banner resting at endPosition is still showing an earlier badge; the new one waits in
        // the queue until Reset reaches it.
        if(myRect.anchoredPosition == endPosition)
        {
            return;
        }

        if (currentBadge[0].Name != string.Empty)
        {

            string name = LanguageController.LC.GetBadgeTranslation(int.Parse(currentBadge[0].id)).Name;
            badgeName.text = name;
            badgeImage.sprite = Resources.Load<Sprite>("Badges/" + currentBadge[0].Name);

            CancelInvoke("Reset");
            Invoke("Reset", 3f);

            if (myRect != null)
            {
                bAnimate = true;
            }
        }
    }

    /// <summary>
    /// Shows the queue head without enqueuing or checking the position; Reset calls it for the next
    /// badge.
    /// </summary>
    void Show()
    {
        if (currentBadge[0].Name != string.Empty)
        {
            string name = LanguageController.LC.GetBadgeTranslation(int.Parse(currentBadge[0].id)).Name;
            badgeName.text = name;
            badgeImage.sprite = Resources.Load<Sprite>("Badges/" + currentBadge[0].Name);

            CancelInvoke("Reset");
            Invoke("Reset", 3f);

            if (myRect != null)
            {
                bAnimate = true;
            }
        }
    }

    void TranslateText()
    {
        if(currentBadge.Count == 0)
        {
            return;
        }

        string name = LanguageController.LC.GetBadgeTranslation(int.Parse(currentBadge[0].id)).Name;
        badgeName.text = name;
    }

    void FixedUpdate()
    {
        if (bAnimate == true)
        {
            // Time.deltaTime inside FixedUpdate is the fixed step, so with a 0.02 s step the timer
            // grows by 0.06 per step and the slide ends after about 17 steps.
            timer += Time.deltaTime * 3f;
            myRect.anchoredPosition = Vector2.Lerp(startPosition, endPosition, animCurve.Evaluate(timer));

            if (timer > 1)
            {
                myRect.anchoredPosition = endPosition;
                timer = 0;
                bAnimate = false;
            }
        }
    }
    public void Reset()
    {
        CancelInvoke("Reset");
        myRect.anchoredPosition = startPosition;

        currentBadge.RemoveAt(0);

        if(currentBadge.Count > 0)
        {
            Show();
        }
    }
}
