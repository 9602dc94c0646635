/*
 * Shows either the collected products or the wishlist as paged tiles, chosen by the bCollection
 * and bWishlist flags. NormalDisplay builds the unfiltered view on every enable. FilterBySeries
 * rebuilds the view for one series when the show-all menu reports a filter change, and Series.All
 * goes back to NormalDisplay. Both clear old tiles, spawn the list, update the progress bar in
 * collection mode, set the arrow buttons and restart the page view.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DisplayProduct : MonoBehaviour {

    public Text tPackTypeName;

    //Scrolling
    public SpawnProduct SP;
    public PageView PV;
    public ProgressBar PB;
    public PageScroll PS;
    public ShowAllMenu showAllMenu;
    public bool bCollection, bWishlist;

    //Packs for display
    IList<Product> packList = new List<Product>();

    public GameObject goLeftButton, goRightButton;

    void OnEnable()
    {
        NormalDisplay();
    }

    public void NormalDisplay()
    {
        if (ProductManager.PM == null)
        {
            return;
        }

        ClearPackList();

        if (bCollection == true)
        {
            packList = ProductManager.PM.GetMyCollection();
            SP.StartSpawn(packList);

            if (PB != null)
            {
                PB.SetProgress(ProductManager.PM.GetCollectionPercentage());
            }

            int collected = ProductManager.PM.GetCollectionAmount();
            // The total counts every product, so 12 collected of 80 is passed as 12 and 80.
            int total = ProductManager.PM.products.Length;

            if (PB != null)
            {
                PB.SetProgressText(collected, total);
            }
        }

        // If both flags are set, this block runs after the collection block and its list replaces
        // packList.
        if (bWishlist == true)
        {
            packList = ProductManager.PM.GetMyWishlist();
            SP.StartSpawn(packList);
        }

        ShowArrowsCheck();

        if (PV != null)
        {
            PV.StartView(SP.pages);
        }

        if (PS != null)
        {
            // NormalDisplay runs on every enable and on the All filter, so removing each handler
            // before adding it keeps exactly one of each attached.
            PS.dOnChangePage -= LoadMore;
            PS.dOnChangePage += LoadMore;
        }

        if (showAllMenu != null)
        {
            showAllMenu.dOnFilterChanged -= FilterBySeries;
            showAllMenu.dOnFilterChanged += FilterBySeries;
        }
    }

    public void ShowArrowsCheck()
    {
        // Arrows are hidden only for exactly one item; an empty list still shows them.
        if (packList.Count == 1)
        {
            goLeftButton.SetActive(false);
            goRightButton.SetActive(false);
        }
        if (packList.Count != 1)
        {
            goLeftButton.SetActive(true);
            goRightButton.SetActive(true);
        }
    }

    public void FilterBySeries(Series series)
    {
        if (series == Series.All)
        {
            NormalDisplay();
            return;
        }


        ClearPackList();

        if (bCollection == true)
        {
            packList = ProductManager.PM.GetMyCollection(series);
            SP.StartSpawn(packList);

            if (PB != null)
            {
                // The fill uses the overall collection percentage, while the text below uses this
                // series' counts.
                PB.SetProgress(ProductManager.PM.GetCollectionPercentage());
            }

            int collected = ProductManager.PM.GetCollectionAmount(series);
            int total = ProductManager.PM.GetTotalAmount(series);

            if (PB != null)
            {
                PB.SetProgressText(collected, total);
            }
        }

        if (bWishlist == true)
        {
            packList = ProductManager.PM.GetMyWishlist(series);
            SP.StartSpawn(packList);
        }

        ShowArrowsCheck();

        if (PV != null)
        {
            PV.StartView(SP.pages);
        }
    }

    /// <summary>
    /// Detaches both handlers added in NormalDisplay.
    /// </summary>
    void OnDisable()
    {
        if (PS != null)
        {
            PS.dOnChangePage -= LoadMore;
        }

        if (showAllMenu != null)
        {
            showAllMenu.dOnFilterChanged -= FilterBySeries;
        }
    }


    void LoadMore(int page)
    {
        SP.LoadMore();
    }

    void ClearPackList()
    {
        if (SP != null)
        {
            SP.ClearSpawnedObjects();
        }
        if (PV != null)
        {
            PV.ClearIcons();
        }
        packList.Clear();
    }
}
