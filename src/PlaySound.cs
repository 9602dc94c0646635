using UnityEngine;

/// <summary>
/// 
/// info: this is instantiated by the soundcontroller, to play sounds and removes itself from the soundcontroller when done.
/// 
/// </summary>

public class PlaySound : MonoBehaviour
{
    #region VARIABLES
    //get the sound component
    public AudioSource AS;
    //keeps track of the time that the sound is going to live
    public float fDieTime;
    //keeps track of the sound name
    string sSoundName;
    #endregion

    #region public methods
    //loads the sound from the Resources folder
    public void Play(string soundname)
    {
        print("Play Sound + " + soundname);
        this.sSoundName = soundname;
        AudioClip sound = Resources.Load("Sound/" + soundname) as AudioClip;
        AS.clip = sound;
        AS.Play();

    }
    
    //loads the sound from the Resources folder, but also can be manipulated.
    public void PlayOptions(string soundname, float fVolume, float fPitch)
    {
        print("PlayOptions + " + soundname);
        this.sSoundName = soundname;
        AudioClip sound = Resources.Load("Sound/" + soundname) as AudioClip;
        AS.clip = sound;
        AS.volume = fVolume;
        AS.pitch = fPitch;
        AS.Play();

    }
    #endregion

    #region unity methods
    //removes the sound once it has stopped playing.
    void Update()
    {
        // Also true when the clip failed to load, so the object removes itself on the next frame.
        if (AS.isPlaying == false)
        {
            Die();
        }
    }
    void Die()
    {
        //removes itself from the list.
        SoundController.SC.RemoveFromScene(sSoundName);
        //destory the object.
        Object.Destroy(this.gameObject);
    }
    #endregion

}
