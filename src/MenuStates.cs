using UnityEngine;

/// <summary>
/// Holds the current menu state and swaps the state screens. A change first raises dOnLoadBefore
/// (the screen transition); ExecuteStateChange then makes the change and raises dOnLoadAfter.
/// </summary>
public class MenuStates : MonoBehaviour
{
	public delegate void DOnChangeState(MenuState state);
	public DOnChangeState dOnChangeState;

	public delegate void DOnLoadBefore();
	public DOnLoadBefore dOnLoadBefore;

	public delegate void DOnLoadAfter();
	public DOnLoadAfter dOnLoadAfter;

	public static MenuStates MS;
	public MenuState currentState;

	// one screen for each MenuState, indexed by its number; null where a state has no screen
	public GameObject[] goStates;

	// the state asked for, kept until ExecuteStateChange
	MenuState nextState;

	void Awake()
	{
		MS = this;
	}

	/// <summary>
	/// Every screen has run its own Awake by now; only the current state's screen stays on.
	/// </summary>
	void Start()
	{
		GameObject goCurrent = goStates[(int)currentState];
		foreach (GameObject go in goStates)
		{
			if (go != null && go != goCurrent)
			{
				go.SetActive(false);
			}
		}
	}

	/// <summary>
	/// For buttons, which pass the MenuState's number.
	/// </summary>
	public void ChangeState(int state)
	{
		ChangeState((MenuState)state);
	}

	/// <summary>
	/// With a transition listening, the change waits for it to call ExecuteStateChange; with none
	/// it is made at once.
	/// </summary>
	public void ChangeState(MenuState state)
	{
		nextState = state;

		if (dOnLoadBefore != null)
		{
			dOnLoadBefore();
		}
		else
		{
			ExecuteStateChange();
		}
	}

	/// <summary>
	/// The old screen goes off before the new one goes on, so a screen shared by both states runs
	/// its OnEnable again with the new currentState.
	/// </summary>
	public void ExecuteStateChange()
	{
		GameObject goOld = goStates[(int)currentState];
		if (goOld != null)
		{
			goOld.SetActive(false);
		}

		currentState = nextState;

		GameObject goNew = goStates[(int)currentState];
		if (goNew != null)
		{
			goNew.SetActive(true);
		}

		if (dOnChangeState != null)
		{
			dOnChangeState(currentState);
		}

		if (dOnLoadAfter != null)
		{
			dOnLoadAfter();
		}
	}
}
