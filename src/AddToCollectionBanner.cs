using UnityEngine;
using TMPro;

/// <summary>
/// Shows the add-to-unlock banner while the current series has no fan badge. The series comes from
/// pack navigation, or from the scan results in the scan scene.
/// </summary>
public class AddToCollectionBanner : MonoBehaviour {

	public TextMeshProUGUI bannerText;

	// notification banner object
	public GameObject goBanner;

	public bool bScanScene = false;

	public Translation addToUnlockTrans;


	// Use this for initialization
	void Start () {
		LanguageController.LC.dOnChangeLanguage += TranslateText;
	
	}

	/// <summary>
	/// bScanScene picks which handler is subscribed. OnDisable removes the matching one, so
	/// bScanScene must not change while enabled.
	/// </summary>
	void OnEnable ()
	{	
		// if this isn't the scan scene
		if (!bScanScene)
		{
			// do we have a series to check?
			if (BadgeManager.BM != null)
				BadgeManager.BM.dOnFanOfSeriesCheck += ShowBadgeCheck;

			// Runs once now so the banner matches the current series without waiting for the next
			// badge check.
			ShowBadgeCheck ();
		}
		
		// this is for the scan session
		else if (bScanScene)
		{	
			// do we have a series to check?
			if (BadgeManager.BM != null)
				BadgeManager.BM.dOnFanOfSeriesCheck += ShowBadgeCheckScanScene;

			ShowBadgeCheckScanScene ();
		}
	}

	void OnDisable ()
	{
		
		if (!bScanScene)
		{
			// remove the function from the check function 
			if (BadgeManager.BM != null)
				BadgeManager.BM.dOnFanOfSeriesCheck -= ShowBadgeCheck;
			
		}

		// this is for the scan session
		else if (bScanScene)
		{
			
			// remove the function from the check function 
			if (BadgeManager.BM != null)
				BadgeManager.BM.dOnFanOfSeriesCheck -= ShowBadgeCheckScanScene;
			
		}
	}


	void ShowBadgeCheck()
	{
		// can't do anything if we haven't loaded packs yet
		if (PackNavigation.PN == null)
			return;

		if (BadgeManager.BM == null)
			return;

		// get the series
		Series n = PackNavigation.PN.currentPack.series;
		
		// check if we should display the banner
		bool bBanner = BadgeManager.BM.FanOfSeriesBannerCheck (n);
		
		// if we don't have a badge for the flip
		if (bBanner == false)
		{	
			//change the banner text
			TranslateText();
			// turn the banner on
			goBanner.SetActive(true);
		}
		// if we have a badge
		else if (bBanner == true)
		{
			// show the normal gui
			goBanner.SetActive(false);
		}
	}

	void TranslateText()
	{
		string bannerTextMsg = LanguageController.LC.GetTranslation(addToUnlockTrans);
		string bannerMsg = string.Empty;

		if (PackNavigation.PN != null)
		{
			// "[xyz]" in the translation is replaced with the series name.
			bannerMsg = bannerTextMsg.Replace("[xyz]",EnumeratorHelp.EH.GetSeriesStringName(PackNavigation.PN.currentPack.series));
		}

		// This check runs after pack navigation, so when both exist the scanned pack's series is
		// used. If neither exists, the text is empty.
		if (ScanResults_Scan.SRS != null)
		{
				bannerMsg = bannerTextMsg.Replace("[xyz]",EnumeratorHelp.EH.GetSeriesStringName(ScanResults_Scan.SRS.myPack.series));
		}

		bannerText.text = bannerMsg;
	}

	// shows the banner if necessary for the scan screen or for the item screen
	// do we have a series to check?
	void ShowBadgeCheckScanScene ()
	{
		
		print("ShowBadgeCheckScanScene");
		// can't do anything if we haven't loaded packs yet
		if (ScanResults_Scan.SRS == null)
			return ;
		
		// get the series
		Series n = ScanResults_Scan.SRS.myPack.series;
		
		// check if we should display the banner
		bool bBanner = BadgeManager.BM.FanOfSeriesBannerCheck (n);
		
		// if we don't have a badge for the flip
		if (bBanner == false)
		{	
			//change the banner text
			TranslateText();
			// turn the banner on
			goBanner.SetActive(true);
		}
		// if we have a badge
		else if (bBanner == true)
		{
			// show the normal gui
			goBanner.SetActive(false);
		}
	}

}
