/*
 * Keeps the badge list and each badge's completion state for the whole app. One instance survives
 * scene loads as BM, and OnEnable restores completion flags from PlayerPrefs keyed by badge Name.
 * Other screens call the Check methods after an action; each scans badges for its type and
 * condition and passes every match to ShowNotificationBanner. That method marks and saves the
 * badge, queues it on the banner, sends an analytics event and then tests whether the Complete
 * badge is now earned. The utility counts feed the badge screen's progress bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BadgeManager : MonoBehaviour {

    public delegate void DOnFanOfSeriesCheck();
    /// <summary>
    /// Raised at the end of both BadgeFanOfSeriesCheck overloads, whether or not a badge was
    /// awarded.
    /// </summary>
    public DOnFanOfSeriesCheck dOnFanOfSeriesCheck;

    public static BadgeManager BM;
    public Badge currentBadge;
    public BadgeNotification notificationBanner;
    /// <summary>
    /// Scan count held in memory; each BadgeScanCheck call adds one before comparing it with the
    /// Scan badge thresholds.
    /// </summary>
    public int scanAmount;

    public GameObject goRewardButton;

    void Awake()
    {
        // A scene loaded again brings its own copy; the one that survived stays BM.
        if (BM != null && BM != this)
        {
            Destroy(gameObject);
            return;
        }
        BM = this;
        DontDestroyOnLoad(this);
    }

    public Badge[] badges;
    /// <summary>
    /// Restores completion flags saved by ShowNotificationBanner. A missing key reads as 0 and so
    /// as not completed, and any value other than 0 or 1 leaves the flag as it was.
    /// </summary>
    void OnEnable()
    {
        foreach (Badge b in badges)
        {
            
            switch (PlayerPrefs.GetInt(b.Name))
            {
                case 0:
                    b.bCompleted = false;
                    break;
                case 1:
                    b.bCompleted = true;
                    break;
            }
        }
    }

    void OnLevelWasLoaded()
    {
        // After a scene load, the surviving BM destroys a freshly loaded object named
        // "BadgeManager" so that only one survives.
        GameObject Checker = GameObject.Find("BadgeManager");
        if (BM == this && Checker != null && Checker != this.gameObject)
        {
            Destroy(Checker);
        }
    }


    #region Public Methods
    /// <summary>
    /// Copies the array into a new list, so a caller that clears the list, as DisplayBadges does,
    /// leaves badges untouched.
    /// </summary>
    public IList<Badge> GetMyBadges()
    {
        IList<Badge> badgeList = new List<Badge>();

        foreach (Badge b in badges)
        {
            badgeList.Add(b);
        }

        return badgeList;
    }


    public void ShowNotificationBanner(Badge badge)
    {
        if (badge.bCompleted == true)
        {
            return;
        }
        else
        {
            // The flag is set before BadgeCompleteCheck runs, so when that check awards the
            // Complete badge and calls back here, the call returns at the guard above instead of
            // repeating.
            badge.bCompleted = true;
            PlayerPrefs.SetInt(badge.Name, 1);
            currentBadge = badge;
            notificationBanner.Show(currentBadge);

            // Counted after this badge is marked, so the event name carries the new total, for
            // example badges_collected_4 when this is the fourth.
            int amount = GetCollectedAmount();
            AnalyticsManager.AM.SendEvent("badges_collected_" + amount);
            BadgeCompleteCheck();
        }
    }


    #region Event Methods
    public void BadgeCollectionCheck()
    {
        int totalCollected = ProductManager.PM.GetCollectionAmount();

        foreach (Badge b in badges)
        {
            // Every Collection badge whose threshold is reached is awarded in one pass: with 10
            // products collected, badges needing 5 and 10 are both awarded, and one needing 11 is
            // not.
            if (b.badgeType == BadgeType.Collection && totalCollected >= b.amount && !b.bCompleted)
            {
                ShowNotificationBanner(b);
            }
        }
    }
    public void BadgeWishlistCheck()
    {
        int totalWishlist = ProductManager.PM.GetWishlistAmount();
        foreach (Badge b in badges)
        {
            if (b.badgeType == BadgeType.Wishlist && totalWishlist >= b.amount && !b.bCompleted)
            {
                ShowNotificationBanner(b);
            }
        }
    }
    public void BadgeFanOfSeriesCheck()
    {
        // Uses the series of the pack currently open in PackNavigation; the overload below takes
        // the series as an argument instead.
        Series checkSeries = PackNavigation.PN.currentPack.series;
        print("BadgeFanOfSeriesCheck = " + checkSeries.ToString());
        foreach (Badge b in badges)
        {
            if (b.bCompleted == false && b.badgeType == BadgeType.FanOfSeries && b.series == checkSeries)
            {
                ShowNotificationBanner(b);
            }
        }

        if (dOnFanOfSeriesCheck != null)
        {
            dOnFanOfSeriesCheck.Invoke();
        }
    }
    /// <summary>
    /// Reports whether any completed badge carries this series; badgeType is not checked here.
    /// </summary>
    public bool FanOfSeriesBannerCheck(Series series)
    {
        print("FanOfSeriesBannerCheck = " + series.ToString());
        foreach (Badge b in badges)
        {
            if (b.bCompleted == true && b.series == series)
            {
                return true;
            }
        }

        return false;
    }
    public void BadgeFanOfSeriesCheck(Series mySeries)
    {
        Series checkSeries = mySeries;
        print("BadgeFanOfSeriesCheck = " + checkSeries.ToString());
        foreach (Badge b in badges)
        {
            if (b.bCompleted == false && b.badgeType == BadgeType.FanOfSeries && b.series == checkSeries)
            {
                ShowNotificationBanner(b);
            }
        }

        if (dOnFanOfSeriesCheck != null)
        {
            dOnFanOfSeriesCheck.Invoke();
        }
    }

    public void BadgeScanCheck()
    {
        scanAmount++;
        print("BadgeScanCheck = " + scanAmount);
        foreach (Badge b in badges)
        {
            // For example, a Scan badge with amount 3 is awarded on the third call.
            if (b.bCompleted == false && b.badgeType == BadgeType.Scan && b.amount <= scanAmount)
            {
                ShowNotificationBanner(b);
            }
        }
    }

    public void BadgeWatchVideoCheck(string nameOfVideo)
    {
        print("BadgeWatchVideoCheck = " + nameOfVideo);
        foreach (Badge b in badges)
        {
            if (b.bCompleted == false && b.badgeType == BadgeType.WatchVideo && b.additionalInfo == nameOfVideo)
            {
                ShowNotificationBanner(b);
            }
        }
    }
    public void BadgePushNotificationCheck()
    {
        print("BadgePushNotificationCheck");
        foreach (Badge b in badges)
        {
            if (b.bCompleted == false && b.badgeType == BadgeType.PushNotification)
            {
                ShowNotificationBanner(b);
            }
        }
    }
    public void BadgeShareCheck()
    {
        string s = Share.S.titleText.text;
        print("BadgeShareCheck = " + s);
        foreach (Badge b in badges)
        {
            if (b.bCompleted == false && b.badgeType == BadgeType.Share && b.additionalInfo == s)
            {
                ShowNotificationBanner(b);
            }
        }
    }
    public void BadgeSharePackCheck()
    {
        foreach (Badge b in badges)
        {
            // Awards Share badges whose additionalInfo is the literal Pack, so pack sharing does
            // not depend on the share title text.
            if (b.bCompleted == false && b.badgeType == BadgeType.Share && b.additionalInfo == "Pack")
            {
                ShowNotificationBanner(b);
            }
        }
    }
    public void BadgeViewPackCheck()
    {
        print("BadgeViewPackCheck");
        foreach (Badge b in badges)
        {
            if (b.badgeType == BadgeType.ViewPack && b.bCompleted == false)
            {
                print("Found Badge");
                ShowNotificationBanner(b);
            }
        }
    }
    /// <summary>
    /// Awards the Complete badge once every other badge is done. If no Complete badge exists,
    /// nothing is awarded.
    /// </summary>
    public void BadgeCompleteCheck()
    {
        bool bShowBanner = true;
        Badge completeBadge = null;

        foreach (Badge b in badges)
        {
            if (b.badgeType == BadgeType.Complete)
            {
                // If several Complete badges exist, the last one in the array is the one awarded.
                completeBadge = b;
            }

            if (b.badgeType != BadgeType.Complete && b.bCompleted == false)
            {
                bShowBanner = false;
            }
        }

        if (bShowBanner == true && completeBadge != null)
        {
            ShowNotificationBanner(completeBadge);
        }
    }
    #endregion

    #endregion

    #region Utility
    /// <summary>
    /// Uses the same test as BadgeCompleteCheck but awards nothing; with no badges other than
    /// Complete ones it returns true.
    /// </summary>
    public bool AllCompleted()
    {
        bool bComplete = true;

        foreach (Badge b in badges)
        {
            if (b.badgeType != BadgeType.Complete && b.bCompleted == false )
            {
                bComplete = false;
            }
        }

        return bComplete;
    }

    /// <summary>
    /// Counts the Complete badge too, unlike AllCompleted.
    /// </summary>
    public int GetCollectedAmount()
    {
        int collectedAmount = 0;
        foreach (Badge b in badges)
        {
            if (b.bCompleted == true)
            {
                collectedAmount++;
            }
        }
        return collectedAmount;
    }
    public float GetCollectionPercentage()
    {
        float value = 0;
        float pCollected = 0;

        foreach (Badge p in badges)
        {
            if (p.bCompleted == true)
            {
                pCollected += 1.0f;
            }
        }

        // The result is a fraction between 0 and 1: 3 completed of 12 badges gives 0.25. With no
        // badges it is 0/0, which is NaN for floats.
        value = pCollected/ GetMyBadges().Count;

        return value;
    }
    #endregion
}
