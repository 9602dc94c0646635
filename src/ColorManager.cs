/*
 * Shared colour palette reached through the static CM, assigned in Awake; BadgeObject uses
 * badgeLockedColor.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour {

    public static ColorManager CM;

    public Color yellowColor, orangeColor, greenColor, blueColor, darkBlueColor, clearColor, badgeLockedColor;

    void Awake()
    {
        CM = this;
    }
}
