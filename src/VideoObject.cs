/*
 * Represents one Video as a button. Initialize shows the video's thumbnail, and PlayVideo plays
 * the url that GetTranslatedUrl returns for the current language and then runs the "Trailer" badge
 * check.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoObject : MonoBehaviour 
{
	public Video myVideo;

	public bool bDead;
	public Text tName;

	public void Initialize()
	{
		//set image
		GetComponent<Image>().sprite = myVideo.Thumbnail;

	}

	public void PlayVideo()
	{
		print ("video button = " + myVideo.url);

		string sLink = VideoManager.VM.GetTranslatedUrl(myVideo.url);

		YoutubeVideo.Instance.PlayVideo(sLink);
		BadgeManager.BM.BadgeWatchVideoCheck("Trailer");
	}

	void Die()
	{
		if(bDead)
			return;

		Destroy(this.gameObject);
	}

}
