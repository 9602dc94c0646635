using UnityEngine;

public class PlayVidoe : MonoBehaviour {

    public string url;

	// Use this for initialization
	void Start () {

        // Starts full screen playback as soon as the object starts; the url must be set first.
        Handheld.PlayFullScreenMovie (url, Color.clear, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
