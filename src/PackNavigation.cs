/*
 * Holds pack browsing state as a scene-wide singleton: the selected product, the chosen pack or
 * series filter, and the list the arrows step through. SetCurrentPack fills the title, number and
 * series logo, then hands the product to PackObject. SetPackType and SetSeriesType record the
 * active filter through the bPack and bSeries pair. GoToProductPage and GoToSeries store a product
 * and its series before switching the menu state. Arrow navigation needs currentPackList and
 * currentPack set first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Fungus;

using UnityEngine.UI;

public class PackNavigation : MonoBehaviour 
{
	public static PackNavigation PN;
	public Pack currentPackType;
	public Series currentSeriesType;
	public Product currentPack;
	public GameObject goStarterPack;
	public bool bPack;
	public bool bSeries;
	public Text tName;
	public Text tNumber;
	public Image logoImage;
	public PackObject PO;
	public IList<Product> currentPackList = new List<Product>();
	
	void Awake()
	{
		PN = this;
	}
	public void SetCurrentPack(Product newPack)
	{
		this.currentPack = newPack;
		
		// PackType Level gives "LEVEL PACK"; the switch colors only LEVEL, TEAM and FUN, and other
		// types keep the previous color.
		tName.text = newPack.PackType.ToString().ToUpper() + " PACK";
		switch(newPack.PackType.ToString().ToUpper())
		{
		case "LEVEL": tName.color = ColorManager.CM.yellowColor; break;
		case "TEAM": tName.color = ColorManager.CM.orangeColor; break;
		case "FUN": tName.color = ColorManager.CM.greenColor; break;
		}
		if(tNumber != null){
			tNumber.text = newPack.Number;
		}
		
		if(logoImage != null)
		{
			string logoName = newPack.series.ToString();
			// The sprite must sit at Resources/Logos/<series name>; if it is absent,
			// Resources.Load returns null and the image gets no sprite.
			logoImage.sprite = Resources.Load<Sprite>("Logos/" + logoName);
			logoImage.preserveAspect = true;
		}
		
		PO.Initialize(newPack);
	}
	/// <summary>
	/// arrow is a step such as -1 or +1, and the index is clamped to the list ends. If currentPack
	/// is not in the list, -1 plus +1 selects the first pack. An empty list leaves the index at -1,
	/// and the lookup throws.
	/// </summary>
	public void SetCurrentPackByArrows(int arrow){
		int currentIndex = GetCurrentIndex();
		currentIndex += arrow;
		if(currentIndex < 0){
			currentIndex = 0;
		}
		if(currentIndex > currentPackList.Count - 1){
			currentIndex = currentPackList.Count - 1;
		}
		SetCurrentPack(currentPackList[currentIndex]);
	}
	/// <summary>
	/// Matches by Number, not by reference, so the first product with an equal number wins; returns
	/// -1 if none matches.
	/// </summary>
	int GetCurrentIndex(){
		for(int i = 0; i < currentPackList.Count; i++){
			if(currentPack.Number == currentPackList[i].Number){
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Only 0 (Starter) changes the menu state; 1 to 3 only record the type, and any other value
	/// gives Pack.None.
	/// </summary>
	public void SetPackType(int type)
	{
		bPack = true;
		bSeries = false;
		switch(type)
		{
		case 0: currentPackType = Pack.Starter;
			MenuStates.MS.ChangeState(MenuState.Packs_Starter);
			break;
		case 1: currentPackType = Pack.Fun; break;
		case 2: currentPackType = Pack.Team; break;
		case 3: currentPackType = Pack.Level; break;
		default: currentPackType = Pack.None; break;
		}
	}
	/// <summary>
	/// Values outside 0..13 leave currentSeriesType unchanged while still switching to series mode.
	/// </summary>
	public void SetSeriesType(int type)
	{
		bPack = false;
		bSeries = true;
		switch(type){
		case 0: currentSeriesType = Series.BackToTheFuture; break;
		case 1: currentSeriesType = Series.Chima; break;
		case 2: currentSeriesType = Series.DCComics; break;
		case 3: currentSeriesType = Series.DoctorWho; break;
		case 4: currentSeriesType = Series.Ghostbusters; break;
		case 5: currentSeriesType = Series.JurassicWorld; break;
		case 6: currentSeriesType = Series.LegoMovie; break;
		case 7: currentSeriesType = Series.LordOfTheRings; break;
		case 8: currentSeriesType = Series.MidwayArcade; break;
		case 9: currentSeriesType = Series.Ninjago; break;
		case 10: currentSeriesType = Series.Portal; break;
		case 11: currentSeriesType = Series.ScoobyDoo; break;
		case 12: currentSeriesType = Series.TheSimpsons; break;
		case 13: currentSeriesType = Series.WizardOfOz; break;
		}
	}
	/// <summary>
	/// Sets the scroll item and series before ChangeState, so they are in place when the state
	/// changes.
	/// </summary>
	public void GoToProductPage(Product myPack)
	{
		PageScroll.SetItemNumber(myPack.Number);
		currentSeriesType = myPack.series;
		currentPack = myPack;
		bSeries = true;
		bPack = false;
		MenuStates.MS.ChangeState(MenuState.Packs);
	}
	/// <summary>
	/// Same steps as GoToProductPage, but opens Packs_SubView.
	/// </summary>
	public void GoToSeries(Product myPack)
	{
		PageScroll.SetItemNumber(myPack.Number);
		currentSeriesType = myPack.series;
		currentPack = myPack;
		bSeries = true;
		bPack = false;
		MenuStates.MS.ChangeState(MenuState.Packs_SubView);
	}
}
