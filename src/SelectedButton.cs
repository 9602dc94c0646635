using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 
/// info: this script sets the button to translucent if selected and to white if not selected.
/// 
/// </summary>

public class SelectedButton : MonoBehaviour
{
    #region VARIABLES

    public MenuState myState;
    public Sprite sSelectedImage;
    public Sprite sDeselectedImage;
    
    #endregion

    #region UNITY
    void Start()
    {
        MenuStates.MS.dOnChangeState += CheckState;
        CheckState(MenuStates.MS.currentState);
    }


    /// <summary>
    /// Only the button whose state matches is shown as selected.
    /// </summary>
    void CheckState(MenuState state)
    {
        if(myState == state)
        {
            Select();
        }
        else
        {
            Deselect();
        }
    }
    #endregion
    #region PRIVATE METHODS
    void Select()
    {
        

        // Selected shows as a white tint at 25% alpha; the sprite fields are not used.
        GetComponent<Image>().color = new Color(1, 1, 1, 0.25f);
    }

    void Deselect()
    {
        GetComponent<Image>().color = Color.white;
    }
    #endregion
}
