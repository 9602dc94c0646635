using UnityEngine;

/// <summary>
/// Marks the object that carries the menu transition; CameraFX keeps a reference to it.
/// </summary>
public class MenuStateDelegate : MonoBehaviour
{
}
