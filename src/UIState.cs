using UnityEngine;

/// <summary>
/// Four states, Waiting, On, Off and None, with values zero to three.
/// </summary>
public enum UIState {
    Waiting,
    On,
    Off,
    None
}
