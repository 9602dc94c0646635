/*
 * Shows its character's name when enabled, if a text is assigned; GoToCharacterScene loads the
 * scene named UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterObject : MonoBehaviour {
    public Character myCharacter;
    public Text tName;

    void OnEnable()
    {
        if (tName != null)
        {
            tName.text = myCharacter.Name;
        }
    }

    public void GoToCharacterScene()
    {
        Application.LoadLevel("UI");
    }
}
