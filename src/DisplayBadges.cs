/*
 * Builds the badge screen each time it is enabled. It clears old tiles and page icons, spawns
 * tiles for a copy of BadgeManager's badges, sets the progress bar fill and the collected-of-total
 * text, and starts the page view. While the screen is enabled, page changes load more tiles.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DisplayBadges : MonoBehaviour {

    public Text tPackTypeName;

    //Scrolling
    public SpawnBadge SB;
    public PageView PV;
    public ProgressBar PB;
    public PageScroll PS;

    //Badges for display
    IList<Badge> badgeList = new List<Badge>();

    void OnEnable()
    {
        if(BadgeManager.BM == null)
        {
            return;
        }

       

        ClearPackList();

        badgeList = BadgeManager.BM.GetMyBadges();

        SB.StartSpawn(badgeList);

        PB.SetProgress(BadgeManager.BM.GetCollectionPercentage());

        int collected = BadgeManager.BM.GetCollectedAmount();
        int total = badgeList.Count;
        PB.SetProgressText(collected, total);

        PV.StartView(SB.pages);

        PS.dOnChangePage += LoadMore;
    }

    void OnDisable()
    {
        // Removing the handler here keeps repeated enables from adding it twice.
        PS.dOnChangePage -= LoadMore;
    }


    void LoadMore(int page)
    {
        SB.LoadMore();
    }

    void ClearPackList()
    {
        if (SB != null)
        {
            SB.ClearSpawnedObjects();
        }
        if (PV != null)
        {
            PV.ClearIcons();
        }
        badgeList.Clear();
    }
}
