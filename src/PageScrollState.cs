/*
 * Four scroll phases, from Waiting through Lerping, with values zero to three.
 */
using UnityEngine;

public enum PageScrollState {
    Waiting,
    Swiping,
    Scrolling,
    Lerping
}
