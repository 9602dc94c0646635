using UnityEngine;

/// <summary>
/// Picks the menu the back button returns to from the current MenuState, using flags set when a
/// screen was entered.
/// </summary>
public class BackButtonNavigation : MonoBehaviour {
	public static BackButtonNavigation BBN;

	// if we don't currently have a state that isn't the main menu
	public bool bDontReloadState = false;

	// if the browse videos came from starter packs
	public bool bStarter = false;

	// if we are viewing a charcter's videos, and came from ??? that we want to return to
	public bool bReturnToCharacter = false; 

	public Product returnToCharacterPack;

	void Awake ()
	{
		BBN = this;	
	}

	void Start ()
	{
		// the flag is for the one state change that the back button makes
		MenuStates.MS.dOnChangeState += ClearDontReloadState;
	}

	void ClearDontReloadState (MenuState state)
	{
		bDontReloadState = false;
	}


	public void SetReturnToCharacter (Product newPack)
	{
		returnToCharacterPack = newPack;
		bReturnToCharacter = true;
	}

	public void ResetReturnToCharacter ()
	{
		returnToCharacterPack = null;
		bReturnToCharacter = false;
	}


	public void ChangeState ()
	{
		MenuStates MS = MenuStates.MS;
		
		print ("ChangeState() = "+MS.name);

		// from the pack list
		if (MS.currentState == MenuState.Packs_SubView)
		{
			print ("Packs_SubView");
			// if we are viewing packs, go back to brand view
			if (PackNavigation.PN.bPack)
				MS.ChangeState (MenuState.Packs_Brand);
			// if we are viewing brands, go back to pack type
			if (PackNavigation.PN.bSeries)
				MS.ChangeState (MenuState.Packs_Default);
		}
		else if (MS.currentState == MenuState.Packs_Brand)
		{
			print ("ViewBySeries");
			MS.ChangeState (MenuState.Packs_Default);
		}
		else if (MS.currentState == MenuState.Packs_Default)
		{
			// Going back from Packs_Default stays on Packs_Default.
			print ("ViewByPackType");
			MS.ChangeState (MenuState.Packs_Default);
		}

		else if (MS.currentState == MenuState.Packs)
		{
			print ("ViewByPack");
			MS.ChangeState (MenuState.Packs_SubView);
		}


		// from the other screens
		else if (MS.currentState == MenuState.Packs_Starter)
		{
			print ("ViewByPack");

			if (!bReturnToCharacter)
				MS.ChangeState (MenuState.Packs_Brand);

			else if (bReturnToCharacter)
			{
				// The return flag stays set here; only the ReleaseWaves branch clears it.
				PackNavigation.PN.GoToSeries(returnToCharacterPack);
			}

			bStarter = false;
		}

		else if (MS.currentState == MenuState.WhereToBuy)
		{
			print ("View Pack");
			bDontReloadState = true;

			if (!bStarter)
				MS.ChangeState(MenuState.Packs);
			else if (bStarter)
				MS.ChangeState(MenuState.Packs_Starter);

			bStarter = false;			
		}

		else if (MS.currentState == MenuState.Share)
		{
			print ("share");
			// Share goes back to the collection or the wish list, chosen by the source screen's
			// title. Any other title leaves the state unchanged.
			switch (Share.S.currentScene)
			{
				case "MY COLLECTION": MS.ChangeState(MenuState.MyCollection); break;
				case "MY WISH LIST": MS.ChangeState(MenuState.WishList); break;
			}
		}

			// back to product page
		else if (MS.currentState == MenuState.ScreenShot)
		{
			print ("Packs");
			bDontReloadState = true;

			if (!bStarter)
				MS.ChangeState (MenuState.Packs);
			else if (bStarter)
				MS.ChangeState (MenuState.Packs_Starter);

			bStarter = false;
		}

		else if (MS.currentState == MenuState.VideoChooseCharacter)
		{
			print ("Packs");
			bDontReloadState = true;
			
			if (!bStarter)
			{
				print ("loaded level = "+Application.loadedLevel);
				// Scene 0 reopens the current pack's product page through pack navigation. Scene 1
				// switches to Packs. Other scenes do nothing.
				switch (Application.loadedLevel)
				{
					case 0: // home screen
					
						PackNavigation.PN.GoToProductPage(PackNavigation.PN.currentPack);
					
					break;
					
					case 1: // explore screen
					// reload the product page
					MS.ChangeState (MenuState.Packs);
					
					break;
					
				}
			}
			else if (bStarter)
				MS.ChangeState (MenuState.Packs_Starter);
			
			bStarter = false;
		}

		else if (MS.currentState == MenuState.LoadingVideo)
		{
			print ("LoadingVideo");
			bDontReloadState = true;
			
			print ("menu to return to =  "+LeavingApp.LA.menuToReturnTo.ToString());
			// reload the last menu from leave app
			MS.ChangeState (LeavingApp.LA.menuToReturnTo);
			
			// reset menu to return back to        
			LeavingApp.LA.menuToReturnTo = MenuState.None;
		}
		else if (MS.currentState == MenuState.ReleaseWaves)
		{
			print ("videos");
			// if we are browing from the starter packs
			if (!bReturnToCharacter)
				MS.ChangeState(MenuState.Packs_Brand);
			else if (bReturnToCharacter)
			{
				PackNavigation.PN.GoToProductPage(returnToCharacterPack);
				ResetReturnToCharacter();
			}
		}
	}

	public void SetStarter ()
	{
		bStarter = true;
	}

}
