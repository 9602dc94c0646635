/*
 * Records whether the main camera is at least 16:9, and on narrower screens keeps this object
 * active only in its listed menu states.
 */
using UnityEngine;
using System.Collections;

public class AspectRatioCheck : MonoBehaviour {

	public static bool b16_9 = false;

	public MenuState[] myStates;

	public ShowUI myShowUI;

	public System.Collections.Generic.IList<MenuState> myState = new System.Collections.Generic.List<MenuState>();

	// Use this for initialization
	void Start () {

		myState = myStates;

		CheckRatio ();

		myShowUI.dOnCheckAfter += CheckShow;
	}

	void OnEnable ()
	{
		Invoke("CheckShow",0.0f);
	}

	void CheckRatio ()
	{
		print ("camera aspect ratio = "+Camera.main.aspect);
		float aspectRatio = Camera.main.aspect;



		// Static, so shared by all instances; 16:9 is about 1.778, counting as wide.
		if (aspectRatio < 1.777f)
		{
			b16_9 = false;
		}
		else
		{
			b16_9 = true;
		}
	}

	void CheckShow ()
	{
		if (MenuStates.MS == null)
			return;

		// Wide screens leave activation unchanged.
		if (!b16_9)
		{
			if (!myState.Contains(MenuStates.MS.currentState))
			{
				gameObject.SetActive(false);
			}
			else
			{
				gameObject.SetActive(true);
			}
		}
	}
}
