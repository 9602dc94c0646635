using UnityEngine;

/// <summary>
/// Five kinds, UIText through Character, then None with value five.
/// </summary>
public enum TranslateType {
    UIText,
    Brand,
    Badge,
    Pack,
    Character,
    None
}
