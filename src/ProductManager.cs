/*
 * Keeps the product catalogue along with each product's collected and wishlist flags. In OnEnable
 * it loads those flags from PlayerPrefs keys made of the product Number plus "Collection" or
 * "Wishlist". The add and remove methods find the catalogue entry by Number, write the key and
 * update the flag in memory. The query methods then filter the catalogue on those flags, series or
 * pack type. Other scripts reach the instance through the static PM, set in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 
/// info: this script holds all packs and saves/loads/etc there collection and wishlist state.
/// 
/// </summary>

public class ProductManager : MonoBehaviour {

    #region VARIABLES

    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one returned.
    /// </summary>
    public static ProductManager PM;
    public Product[] products;

    //use this for the starter pack for the character only list.
    public Product[] starterPackCharacters;

    [Header("DEBUG")]
    public bool bDeleteAllPrefs;

    #endregion

    #region PUBLIC METHODS

    void Awake()
    {
        PM = this;
    }

    void OnEnable()
    {
        if (Debug.isDebugBuild)
        {
            // Only in debug builds. This wipes every PlayerPrefs key, including scores and
            // settings, before the flags load, so every product starts uncollected.
            if (bDeleteAllPrefs)
            {
                PlayerPrefs.DeleteAll();
            }
        }

        foreach (Product item in products)
        {
            // A missing key reads 0 and sets the flag to false. A stored value other than 0 or 1
            // leaves the flag as it was serialized.
            switch (PlayerPrefs.GetInt(item.Number + "Collection"))
            {
                case 0:
                    item.bCollected = false;
                    break;
                case 1:
                    item.bCollected = true;
                    break;
            }

            switch (PlayerPrefs.GetInt(item.Number + "Wishlist"))
            {
                case 0:
                    item.bWishlist = false;
                    break;
                case 1:
                    item.bWishlist = true;
                    break;
            }

        }
    }

    /// <summary>
    /// Changes only the in-memory flags and saves nothing, so the next OnEnable load restores the
    /// saved state.
    /// </summary>
    public void DebugAllCollectionOn()
    {
        if (Debug.isDebugBuild)
        {
            foreach (Product item in products)
            {
                item.bCollected = true;
                item.bWishlist = true;
            }
        }
    }

    /// <summary>
    /// Matches by Number, not by reference, and updates only the first catalogue entry found.
    /// Returns true when a match was saved, false when no product has that Number.
    /// </summary>
    public bool AddItemToCollection(Product myPack)
    {
        print("myPack.numer = " + myPack.Number);
        foreach (Product item in products)
    {
            if (item.Number == myPack.Number)
            {
                print("found pack numer = " + item.Number);
                PlayerPrefs.SetInt(item.Number + "Collection", 1);
                item.bCollected = true;
                return true;
            }
        }

        return false;
        }

    /// <summary>
    /// The return values are the reverse of AddItemToCollection: false when a match was cleared,
    /// true when none matched. This method also clears the passed-in product's own bCollected flag.
    /// </summary>
    public bool RemoveItemFromCollection(Product myPack)
    {
        foreach (Product item in products)
        {
            if (item.Number == myPack.Number)
            {
                PlayerPrefs.SetInt(item.Number + "Collection", 0);
                item.bCollected = false;
                myPack.bCollected = false;
                return false;
            }
        }
        return true;
    }

    public bool AddItemToWishlist(Product myPack)
    {
        foreach (Product item in products)
        {
            if (item.Number == myPack.Number)
            {
                PlayerPrefs.SetInt(item.Number + "Wishlist", 1);
                item.bWishlist = true;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns false when a match was cleared and true when none matched. Unlike the collection
    /// version, it does not change the passed-in product's flag.
    /// </summary>
    public bool RemoveItemFromWishlist(Product myPack)
    {
        foreach (Product item in products)
        {
            if (item.Number == myPack.Number)
            {
                PlayerPrefs.SetInt(item.Number + "Wishlist", 0);
                item.bWishlist = false;
                return false;
            }
        }
        return true;
    }

    public IList<Product> GetMyCollection()
    {
        IList<Product> list = new List<Product>();

        foreach (var item in products)
        {
            if (item.bCollected)
            {
                list.Add(item);
            }
        }

        return list;
    }

    public IList<Product> GetMyCollection(Series series)
    {
        IList<Product> list = new List<Product>();

        foreach (var item in products)
        {
            if (item.bCollected && item.series == series)
            {
                list.Add(item);
            }
        }

        return list;
    }

    public int GetCollectionAmount()
    {
        int amount = 0;
        foreach (var item in products)
        {
            if (item.bCollected)
            {
                amount++;
            }
        }

        return amount;
    }

    public int GetCollectionAmount(Series series)
    {
        int amount = 0;
        foreach (var item in products)
        {
            if (item.bCollected && item.series == series)
            {
                amount++;
            }
        }

        return amount;
    }

    public int GetTotalAmount(Series series)
    {
        int amount = 0;
        foreach (var item in products)
        {
            if (item.series == series)
            {
                amount++;
            }
        }

        return amount;
    }

    /// <summary>
    /// Returns a fraction from 0 to 1, not a percentage. For example, 30 collected out of 120 gives
    /// 0.25. An empty products array divides 0 by 0 and gives NaN.
    /// </summary>
    public float GetCollectionPercentage()
    {
        float amount = 0;
        float collectionAmount = 0;
        foreach (var item in products)
        {
            if (item.bCollected)
            {
                collectionAmount++;
            }
        }

        amount = collectionAmount / products.Length;

        return amount;
    }

    public IList<Product> GetMyWishlist()
    {
        IList<Product> list = new List<Product>();

        foreach (var item in products)
        {
            if (item.bWishlist)
            {
                list.Add(item);
            }
        }

        return list;
    }

    public IList<Product> GetMyWishlist(Series series)
    {
        IList<Product> list = new List<Product>();

        foreach (var item in products)
        {
            if (item.bWishlist && item.series == series)
            {
                list.Add(item);
            }
        }

        return list;
    }

    public int GetWishlistAmount()
    {
        int amount = 0;
        foreach (var item in products)
        {
            if (item.bWishlist)
            {
                amount++;
            }
        }

        return amount;
    }

    public IList<Product> GetPackByType(Pack packType)
    {
        IList<Product> list = new List<Product>();

        foreach (var item in products)
        {
            if (item.PackType == packType)
            {
                list.Add(item);
            }
        }

        return list;
    }

    /// <summary>
    /// The whole catalogue is scanned, so the last matching product wins. With no match, a new
    /// default Product is returned instead of null.
    /// </summary>
    public Product GetPackByNumber(string productNumber)
    {
        Product product = new Product();
        foreach (Product item in products)
        {
            if (item.Number == productNumber)
            {
                product = item;
            }


        }

        return product;

    }
    public Product GetPackByCharacterName(string characterName)
    {
        Product product = new Product();
        foreach (Product item in products)
        {
            foreach (string characterItem in item.characters)
            {
                // Matching ignores case by upper-casing both names. Every product's characters
                // list is read, and the last product with a match is returned.
                if (characterItem.ToUpper() == characterName.ToUpper())
                {
                    product = item;
                }
            }
        }

        return product;

    }

    public IList<Product> GetPackBySeries(Series seriesType)
    {
        IList<Product> list = new List<Product>();

        //add characters for packs
        foreach (Product item in products)
        {
            if (item.series == seriesType)
            {
                list.Add(item);
            }

        }

        //add ultimate character for character list (only for characters)
        if (MenuStates.MS.currentState != MenuState.Packs)
        {
            foreach (Product item in starterPackCharacters)
            {
                if (item.series == seriesType)
                {
                    list.Add(item);
                }

            }
        }


        return list;
    }
    #endregion
}
