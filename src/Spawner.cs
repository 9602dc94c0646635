using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes a tile from goPrefab under content for each item of a list, itemsPerPage to a page. Only the
/// first page (or every page up to the one holding PageScroll.ShowItemNumber) is made at once; LoadMore
/// makes the next one.
/// </summary>
public class Spawner : MonoBehaviour {

    public delegate void DOnDoneSpawning();
    public DOnDoneSpawning dOnDoneSpawning;

    public GameObject goPrefab;
    public Transform content;
    public int itemsPerPage;
    public int pages;
    // One entry more than pages, since PageScroll reads pagePositions[i + 1] for the last page.
    public Vector2[] pagePositions = new Vector2[0];
    // One slot per item, null until the page holding that item is made.
    public GameObject[] goListOfObjects = new GameObject[0];

    //the list of the last StartSpawn, so LoadMore can hand the items over
    IList<Product> productList;
    IList<Series> seriesList;

    //how many pages have their tiles made
    int pagesSpawned;

    #region PUBLIC METHODS
    public void StartSpawn(IList<Product> list)
    {
        print("StartSpawn products = " + list.Count);
        productList = list;
        seriesList = null;

        SetPages(list.Count);

        // A requested product opens on its own page, so every page up to it is made now.
        int lastPage = 0;
        for (int i = 0; i < list.Count; i++)
        {
            list[i].PageImOn = i / itemsPerPage;

            if (list[i].Number == PageScroll.ShowItemNumber)
            {
                lastPage = list[i].PageImOn;
            }
        }

        SpawnUpToPage(lastPage);
    }

    public void StartSpawn(IList<Series> list)
    {
        print("StartSpawn series = " + list.Count);
        seriesList = list;
        productList = null;

        SetPages(list.Count);
        SpawnUpToPage(0);
    }

    /// <summary>
    /// Makes the next page not made yet; does nothing once every page is out.
    /// </summary>
    public void LoadMore()
    {
        if (pagesSpawned >= pages)
            return;

        SpawnPage(pagesSpawned);
    }

    /// <summary>
    /// Sends Die to every tile made so far, then forgets them.
    /// </summary>
    public void ClearSpawnedObjects()
    {
        for (int i = 0; i < goListOfObjects.Length; i++)
        {
            if (goListOfObjects[i] != null)
            {
                goListOfObjects[i].SendMessage("Die");
            }
        }

        goListOfObjects = new GameObject[0];
        pagesSpawned = 0;
    }
    #endregion

    #region PRIVATE METHODS
    /// <summary>
    /// Sets pages, the page positions and an empty slot for each item. Page i sits at
    /// x = i / (pages - 1), so the first page is at 0 and the last at 1.
    /// </summary>
    protected void SetPages(int count)
    {
        pages = (count + itemsPerPage - 1) / itemsPerPage;

        pagePositions = new Vector2[pages + 1];
        for (int i = 0; i < pagePositions.Length; i++)
        {
            float x = 0;
            if (pages > 1)
            {
                x = (float)i / (pages - 1);
            }
            pagePositions[i] = new Vector2(x, 0);
        }

        goListOfObjects = new GameObject[count];
        pagesSpawned = 0;
    }

    /// <summary>
    /// Makes pages 0 to lastPage and tells the listeners that spawning is done.
    /// </summary>
    protected void SpawnUpToPage(int lastPage)
    {
        for (int page = 0; page <= lastPage; page++)
        {
            SpawnPage(page);
        }

        if (dOnDoneSpawning != null)
        {
            dOnDoneSpawning();
        }
    }

    void SpawnPage(int page)
    {
        int first = page * itemsPerPage;
        int last = Mathf.Min(first + itemsPerPage, goListOfObjects.Length);
        for (int i = first; i < last; i++)
        {
            goListOfObjects[i] = SpawnObject(i);
        }

        pagesSpawned = page + 1;
    }

    /// <summary>
    /// Makes the tile of the item at index and hands the item to it.
    /// </summary>
    protected virtual GameObject SpawnObject(int index)
    {
        if (productList != null)
        {
            Product product = productList[index];
            GameObject go = MakeTile(product.Number);

            // The tile is whichever of the pack views the prefab holds.
            PackObject packObject = go.GetComponent<PackObject>();
            if (packObject != null)
            {
                packObject.Initialize(product);
            }
            BoxObject boxObject = go.GetComponent<BoxObject>();
            if (boxObject != null)
            {
                boxObject.myPack = product;
                boxObject.Initialize();
            }
            ProductObject productObject = go.GetComponent<ProductObject>();
            if (productObject != null)
            {
                productObject.myProduct = product;
                productObject.Initialize();
            }
            return go;
        }

        Series series = seriesList[index];
        GameObject goSeries = MakeTile(series.ToString());
        SeriesObject seriesObject = goSeries.GetComponent<SeriesObject>();
        seriesObject.mySeries = series;
        seriesObject.Initialize();
        return goSeries;
    }

    /// <summary>
    /// A copy of goPrefab under content, named after its item.
    /// </summary>
    protected GameObject MakeTile(string tileName)
    {
        GameObject go = Instantiate(goPrefab) as GameObject;
        go.transform.SetParent(content);
        go.name = tileName;
        return go;
    }
    #endregion
}
