/*
 * Holds the video table and shows or hides the full-screen video view through the static VM.
 * PlayVideo switches the view on and builds a path from link, the name and ".mp4", which it only
 * prints. StopVideo switches the view back. GetTranslatedUrl maps a video url to the
 * language-specific url taken from the table.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class VideoManager : MonoBehaviour 
{
	public static VideoManager VM;

	public GameObject goFullScreenVideo;
	public GameObject goUIBackground;

	public string link;

	public Video[] videos;


	void Awake()
	{
		VM = this;
	}

	public IList<Video> GetVideos()
	{
		IList<Video> list = new List<Video>();
		foreach(Video i in videos)
		{
			list.Add(i);
		}
		
		return list;
	}

	public void PlayCurrentPackVideo()
	{

	}


	public void PlayVideo(string name)
	{
		goFullScreenVideo.SetActive(true);
		goUIBackground.SetActive(false);

		string sVideoUrl = link + name + ".mp4";
	
		print ("PlayVideo = " + sVideoUrl);
	}

	public void StopVideo()
	{
		goFullScreenVideo.SetActive(false);
		goUIBackground.SetActive(true);
	}

	public string GetTranslatedUrl(string url)
	{

		string sNew = string.Empty;

		for(int i=0; i<videos.Length;i++)
		{

			// No match, or an unlisted language, leaves the empty string. If urls are duplicated,
			// the last match wins. Spanish and Dutch use url_English.
			if(videos[i].url == url)
			switch(LanguageController.LC.currentLanguage)
			{
			case Language.English:
				if(!LocationManager.bInUk) 
					sNew = videos[i].url_English;
				
				if(LocationManager.bInUk) 
					sNew = videos[i].url_UK;
					
				break;
			case Language.Spanish:
				sNew = videos[i].url_English;
				break;
			case Language.Danish:
				sNew = videos[i].url_Danish;
				break;
			case Language.French:
				sNew = videos[i].url_French;
				break;
			case Language.German:
				sNew = videos[i].url_German;
				break;
			case Language.Dutch:
				sNew = videos[i].url_English;
				break;
			}	

		}

		return sNew;
	}
}
