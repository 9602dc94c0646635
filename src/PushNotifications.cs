using UnityEngine;
using OneSignalPush.MiniJSON;

/// <summary>
/// Only brings in the OneSignal MiniJSON namespace; Start does nothing.
/// </summary>
public class PushNotifications : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {


    }
}
