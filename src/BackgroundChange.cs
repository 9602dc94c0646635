using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the menu background for each state. On Home it can also cycle random main backgrounds,
/// fading out and back in.
/// </summary>
public class BackgroundChange : MonoBehaviour {

	public Sprite[] sBackgrounds;
	public Sprite[] sMainBackgrounds;
	public Color cInitialColor;
	float fTimer = 0.0f;

	public UIState currentState;

	public Image myImage;

	public bool bFadeCharacters = false;
	public float fFadeMultiplier;

	public int lastCharacter = 0;

	// Use this for initialization
	void Start () {
		MenuStates.MS.dOnChangeState += ChangeBackground;

		ChangeBackground (MenuStates.MS.currentState);

		if (bFadeCharacters)
		{

			currentState = UIState.Waiting;

			// need to have this check when the state has changed to home, so we can cancel the invokes
			MenuStates.MS.dOnChangeState += StartFade;

			// Fading starts 5 seconds after Start. StartFade restarts that wait each time Home is
			// entered and cancels it for any other state.
			CancelInvoke("FadeCharacterImage");
			Invoke ("FadeCharacterImage",5.0f);
		}
	}

	void ChangeBackground (MenuState state)
	{	
		// this will pick what ever character from the array you want, but it shouldn't be the same
		int newCharacter = Random.Range(0,sMainBackgrounds.Length);
		// Rerolls until the pick differs from the last one. With a single main background the loop
		// is skipped and the same one repeats.
		while (newCharacter == lastCharacter && sMainBackgrounds.Length > 1)
		{
			newCharacter = Random.Range(0,sMainBackgrounds.Length);
		}

		// States not listed keep the current sprite. sBackgrounds needs at least two entries.
		switch (state)
		{
			case MenuState.Home:
				myImage.sprite = sMainBackgrounds[newCharacter];
				lastCharacter = newCharacter;
			break;
		
			case MenuState.Badges:
				myImage.sprite = sBackgrounds[0];
			break;
			
			case MenuState.MyCollection:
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

	void StartFade (MenuState state)
	{
		if (state == MenuState.Home)
		{
			CancelInvoke("FadeCharacterImage");
			Invoke ("FadeCharacterImage",5.0f);
		}
		else
		{
			CancelInvoke("FadeCharacterImage");
		}
	}

	void FadeCharacterImage ()
	{
		// i'm going to set the state to fade the characters out but not have any characters in state
		currentState = UIState.Off;
	}


	/// <summary>
	/// Cycle on Home: Waiting lasts until the 5 s invoke sets Off. Off fades to clear and swaps the
	/// image, then On fades back and schedules the next wait. Each fade takes 1/fFadeMultiplier
	/// seconds, e.g. 0.5 s at 2.
	/// </summary>
	void Update ()
	{
		// if we aren't on the home page, return
		if (MenuStates.MS.currentState != MenuState.Home)
			return;

		// if we are off, we are fading to transparent
		if (currentState == UIState.Off)
		{
			// lerp to transparent
			fTimer += (Time.deltaTime * fFadeMultiplier);
			myImage.color = Color.Lerp (cInitialColor,Color.clear,fTimer);

			// if fade is done, set to fade back on
			if (fTimer >= 1.0f)
			{
				myImage.color = Color.clear;
				fTimer = 0;
				// change background
				ChangeBackground(MenuState.Home);
				currentState = UIState.On;
			}
		}

		if (currentState == UIState.On)
		{
			// lerp to solid
			fTimer += (Time.deltaTime * fFadeMultiplier);
			myImage.color = Color.Lerp (Color.clear, cInitialColor,fTimer);
			
			// if fade is done, set to fade off
			if (fTimer >= 1.0f)
			{
				myImage.color = cInitialColor;
				fTimer = 0;
				// check when the state changes
				StartFade(MenuState.Home);
				currentState = UIState.Waiting;
			}
		}
	}
}
