using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the badge name and description fields. The window is closed by going back to the Badges menu.
/// </summary>
public class BadgeRequirements : MonoBehaviour {

    public static BadgeRequirements BR;
    public Badge currentBadge;
    public Text tName, tDescription;

    void Awake()
    {
        BR = this;
    }

    void OnEnable()
    {
       
    }

    public void CloseWindow()
    {
        MenuStates.MS.ChangeState(MenuState.Badges);
    }
}
