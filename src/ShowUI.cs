using UnityEngine;

/// <summary>
/// Shows its objects in the states it lists and hides them in every other state, then raises
/// dOnCheckAfter so that later checks (AspectRatioCheck) can apply their own rule.
/// </summary>
public class ShowUI : MonoBehaviour
{
	public delegate void DOnCheckAfter();
	public DOnCheckAfter dOnCheckAfter;

	public MenuState[] myStates;
	public GameObject[] goObjects;

	void Start()
	{
		MenuStates.MS.dOnChangeState += CheckState;

		// Applied once now, because the event only fires on later state changes.
		CheckState(MenuStates.MS.currentState);
	}

	void CheckState(MenuState state)
	{
		bool bShow = false;
		foreach (MenuState s in myStates)
		{
			if (s == state)
			{
				bShow = true;
			}
		}

		foreach (GameObject go in goObjects)
		{
			go.SetActive(bShow);
		}

		if (dOnCheckAfter != null)
		{
			dOnCheckAfter();
		}
	}
}
