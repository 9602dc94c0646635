using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 
/// info: this script is a singleton that plays sounds, each through its own PlaySound object made from goPlaySound, and keeps the names of the sounds still playing.
/// 
/// </summary>

public class SoundController : MonoBehaviour {

    #region VARIABLES
    // Singleton object
    public static SoundController SC;

    // the prefab holding a PlaySound with its AudioSource
    public GameObject goPlaySound;

    // the names of the sounds playing now; PlaySound removes its own when it ends
    public List<string> sounds = new List<string>();
    #endregion

    #region Unity Methods
    void Awake()
    {
        SC = this;
    }
    #endregion

    #region Public Methods
    //plays a sound from the resources folder with the given volume and pitch
    public void PlayOptions(string soundname, float fVolume, float fPitch)
    {
        print("SoundController PlayOptions = " + soundname);
        GameObject go = Instantiate(goPlaySound) as GameObject;
        go.transform.SetParent(transform);
        go.name = soundname;

        sounds.Add(soundname);
        go.GetComponent<PlaySound>().PlayOptions(soundname, fVolume, fPitch);
    }

    //called by PlaySound once its sound has ended
    public void RemoveFromScene(string soundname)
    {
        print("RemoveFromScene = " + soundname);
        sounds.Remove(soundname);
    }
    #endregion
}
