/*
 * Swaps an Image's sprite on each menu state change and once at start for the current state;
 * MyCollection uses the second sprite and every other listed state uses the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundFlip : MonoBehaviour {

	/// <summary>
	/// Index 0 is the default backdrop, index 1 the MyCollection one.
	/// </summary>
	public Sprite[] sBackgrounds;

	public Image myImage;

	// Use this for initialization
	void Start () {
		MenuStates.MS.dOnChangeState += ChangeBackground;

		ChangeBackground (MenuStates.MS.currentState);
	
	}

	void ChangeBackground (MenuState state)
	{
		// States not listed here leave the current sprite as it was.
		switch (state)
		{
		case MenuState.Home:
			myImage.sprite = sBackgrounds[0];
			break;

		case MenuState.Badges:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.MyCollection:
			// Needs at least two sprites in sBackgrounds, or reaching MyCollection throws an index
			// error.
			myImage.sprite = sBackgrounds[1];
			break;
			
		case MenuState.WishList:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.HelpLegal:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.Explore_Intro:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.Explore_HowToPlay:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.Explore_Packs:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.Packs_Default:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.Packs_Brand:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.Packs_SubView:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.Packs:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.Packs_Starter:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.WhereToBuy:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.Scan:
			myImage.sprite = sBackgrounds[0];
			break;
			
		case MenuState.Videos:
			myImage.sprite = sBackgrounds[0];
			break;
		}
	}
}
