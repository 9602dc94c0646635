/*
 * Looks characters up by name through the static CM set in Awake. Matching ignores case, the last
 * match wins, and no match returns null.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour {
    public static CharacterManager CM;
    public Character[] characters;

    void Awake()
    {
        CM = this;
    }

    public Character GetCharacter(string name)
    {
        Character c = null;

        foreach (Character character in characters)
        {
            if(character.Name.ToUpper() == name.ToUpper())
            {
                c = character;
            }
        }

        return c;
    }
}
