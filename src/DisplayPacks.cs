/*
 * Fills the packs screen from PackNavigation's current choice each time it is enabled. OnEnable
 * picks a builder from the menu state and from pn's bPack or bSeries flag: packs of one type,
 * packs of one series, or the list of series for the brands view. Each builder clears the spawned
 * tiles and page icons, fetches the list, stores pack lists in pn.currentPackList, sets the header
 * and hands the list to the spawner. Page changes then load more tiles.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;


public class DisplayPacks : MonoBehaviour {

    public delegate void DOnClearList();
    public DOnClearList dOnClearList;

    public TextMeshProUGUI tPackTypeNameTMP;
    public Text tPackTypeName;

    //Scrolling
    public Spawner S;
    public PageView PV;
    public PageScroll PS;

    //PackSort
    public PackNavigation pn;

    public Translation levelPackTrans, funPackTrans, teamPackTrans, starterPackTrans, packsTrans, brandsTrans;

    //Packs for display
    IList<Product> packList = new List<Product>();
    IList<Series> seriesList = new List<Series>();

    void OnEnable()
    {
        // When the back button asks for no reload, the flag is consumed and the tiles from before
        // stay as they were.
        if (BackButtonNavigation.BBN != null)
        {
            if (BackButtonNavigation.BBN.bDontReloadState == true)
            {
                BackButtonNavigation.BBN.bDontReloadState = false;
                return;
            }
        }

        pn = PackNavigation.PN;

        if (pn != null)
        {
            print("DisplayPacks OnEnable()");

            // With neither bPack nor bSeries set, no list is built in the sub view or in the Packs
            // state.
            if (MenuStates.MS.currentState == MenuState.Packs_SubView)
            {
                if (pn.bPack == true)
                {
                    PacksDefault();
                }
                else if (pn.bSeries == true)
                {
                    PacksSeries();
                }
                return;
            }
            if (MenuStates.MS.currentState == MenuState.Packs_Brand)
            {
                PacksBrand();
                return;
            }
            if (MenuStates.MS.currentState == MenuState.Packs)
            {
                if (pn.bPack == true)
                {
                    Packs();
                }
                else if (pn.bSeries == true)
                {
                    PacksSeries();
                }


                return;
            }
        }
    }

    void Start()
    {
        // Subscribed once in Start rather than in OnEnable, so the handler stays attached while
        // the object is disabled.
        PS.dOnChangePage += LoadMore;
    }

    void LoadMore(int page)
    {
        S.LoadMore();
    }

    #region Sent by DisplayPack
    void PacksDefault()
    {
        print("PacksDefault");
        ClearPackList();
        print("bPack = " + pn.currentPackType);
        packList = ProductManager.PM.GetPackByType(pn.currentPackType);
        // pn.currentPackList holds the same list object as packList, so the next ClearPackList
        // empties it too.
        pn.currentPackList = packList;

        // Pack types without a branch here keep the header text they already had.
        if (pn.currentPackType == Pack.Level)
        {          
            string text = LanguageController.LC.GetTranslation(levelPackTrans);
            tPackTypeNameTMP.text = text.ToUpper();
        }
        else if (pn.currentPackType == Pack.Fun)
        {
            string text = LanguageController.LC.GetTranslation(funPackTrans);
            tPackTypeNameTMP.text = text.ToUpper();
        }
        else if (pn.currentPackType == Pack.Team)
        {
            string text = LanguageController.LC.GetTranslation(teamPackTrans);
            tPackTypeNameTMP.text = text.ToUpper();
        }
        else if (pn.currentPackType == Pack.Starter)
        {
            string text = LanguageController.LC.GetTranslation(starterPackTrans);
            tPackTypeNameTMP.text = text.ToUpper();
        }


        S.StartSpawn(packList);
        PV.StartView(S.pages);
    }

    void Packs()
    {
        ClearPackList();
        packList = ProductManager.PM.GetPackByType(pn.currentPackType);
        pn.currentPackList = packList;

        string text = LanguageController.LC.GetTranslation(packsTrans);
        if (tPackTypeNameTMP != null)
            tPackTypeNameTMP.text = text.ToUpper();

        // Unlike the other builders, this one does not restart the page view.
        S.StartSpawn(packList);
    }

    void PacksBrand()
    {
        // The header is a fixed string here, not a translation.
        tPackTypeNameTMP.text = "BRANDS";
        print("bSeries = " + PackNavigation.PN.currentSeriesType);
        ClearPackList();

        seriesList = GetSeries();

        S.StartSpawn(seriesList);
        PV.StartView(S.pages);
    }

    void PacksSeries()
    {
        if (tPackTypeNameTMP != null)
        {
            // Compares the enum value's name; a series with no matching case leaves the header
            // unchanged.
            switch (pn.currentSeriesType.ToString())
            {
                case "BackToTheFuture":
                    tPackTypeNameTMP.text = "BACK TO THE FUTURE";
                    break;
                case "Chima":
                    tPackTypeNameTMP.text = "CHIMA";
                    break;
                case "DCComics":
                    tPackTypeNameTMP.text = "DC COMICS";
                    break;
                case "DoctorWho":
                    tPackTypeNameTMP.text = "DOCTOR WHO";
                    break;
                case "Ghostbusters":
                    tPackTypeNameTMP.text = "GHOSTBUSTERS";
                    break;
                case "JurassicWorld":
                    tPackTypeNameTMP.text = "JURASSIC WORLD";
                    break;
                case "LegoMovie":
                    tPackTypeNameTMP.text = "LEGO MOVIE";
                    break;
                case "LordOfTheRings":
                    tPackTypeNameTMP.text = "LORD OF THE RINGS";
                    break;
                case "MidwayArcade":
                    tPackTypeNameTMP.text = "MIDWAY ARCADE";
                    break;
                case "Ninjago":
                    tPackTypeNameTMP.text = "NINJAGO";
                    break;
                case "Portal":
                    tPackTypeNameTMP.text = "PORTAL";
                    break;
                case "ScoobyDoo":
                    tPackTypeNameTMP.text = "SCOOBY DOO";
                    break;
                case "TheSimpsons":
                    tPackTypeNameTMP.text = "THE SIMPSONS";
                    break;
                case "WizardOfOz":
                    tPackTypeNameTMP.text = "WIZARD OF OZ";
                    break;
            }
        }

        ClearPackList();

        // Uses the series stored in PackNavigation, which is the same object as pn.
        packList = ProductManager.PM.GetPackBySeries(PackNavigation.PN.currentSeriesType);
        pn.currentPackList = packList;

        S.StartSpawn(packList);
        // When PV is unassigned, only the tiles are spawned.
        if (PV != null)
        {
            PV.StartView(S.pages);
        }
    }
    #endregion

    /// <summary>
    /// Clears the spawner and page icons first, then empties packList; the null checks skip an
    /// unassigned spawner or page view.
    /// </summary>
    void ClearPackList()
    {
        if (S != null)
        {
            S.ClearSpawnedObjects();
        }
        if (PV != null)
        {
            PV.ClearIcons();
        }
        packList.Clear();
    }

    IList<Series> GetSeries()
    {
        IList<Series> s = new List<Series>();

        // Enum.GetValues yields each declared value in ascending order of its underlying number;
        // All is then removed so that it gets no tile.
        foreach (Series v in System.Enum.GetValues(typeof(Series)))
        {
            s.Add(v);
        }

        s.Remove(Series.All);

        return s;
    }
}
