using UnityEngine;

/// <summary>
/// 
/// info: this script is a singleton that controlls all music, and is called for music.
/// 
/// </summary>

public class PlayMusic : MonoBehaviour {

    #region VARIABLES
    // Singleton object
    public static PlayMusic PM;

    public AudioSource AS;

	private string sMusicname;
    #endregion
	
	#region Unity  Methods
	/// <summary>
	/// The last instance to wake becomes PM.
	/// </summary>
	void Awake()
    {
        PM = this;
    }

    void Start()
    {
    }

    #endregion
	
	#region Public Methods
    //plays music from the resources folder, loading the clip of the passed in name
	public void Play (string musicname)
	{
        print("Play = " + musicname);
        this.sMusicname = musicname;

        // If no clip exists at Music/name, the clip is null and Play makes no sound.
        AudioClip audio = Resources.Load("Music/" + musicname) as AudioClip;
        AS.clip = audio;
        AS.Play();
        
    }

    public void Pause()
    {
        print("Pause = " + sMusicname);
        AS.Pause();

    }

    public void Resume()
    {
        print("Resume = " + sMusicname);
        // Resumes a paused clip from where it stopped; it does nothing if already playing.
        if(AS.isPlaying == false)
        {
            AS.Play();
        }

    }

    public void Stop()
    {
        print("Stop = " + sMusicname);
        AS.Stop();
        // Clearing the clip means a later Resume plays nothing until Play is called again.
        AS.clip = null;

    }
    #endregion
}
