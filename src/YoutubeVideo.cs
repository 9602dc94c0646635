/*
 * Fetches a playable movie location from a video server for a given id, plays it full screen and
 * then calls dOnVideoDone. PlayVideo records the current menu in LeavingApp, switches to the
 * loading state and runs WaitForConnection, which goes back to that menu when the response is
 * empty. LoadVideo does the same fetch and play as a coroutine the caller starts, without touching
 * menu state. OnGUI can draw a full-screen background.
 */
using System.Collections;
using UnityEngine;

public class YoutubeVideo : MonoBehaviour
{
	public delegate void DOnVideoDone();

	public static YoutubeVideo YTV;

	public DOnVideoDone dOnVideoDone;

	public static YoutubeVideo Instance;

	public bool drawBackground;

	public Texture2D backgroundImage;

	public GameObject goLoadingButton;

	private string serverGetVideoFile = "http://videoserver.example/unity/video/getvideo.php";

	private void Awake()
	{
		YTV = this;
	}

	private void Start()
	{
		Instance = this;
	}

	public void PlayVideo(string vID)
	{
		print("PlayVideo");
		// The response body is used directly as the movie path handed to
		// Handheld.PlayFullScreenMovie.
		string url = serverGetVideoFile + "?videoid=" + vID + "&type=Download";
		WWWForm form = new WWWForm();
		form.AddField("key", "YOUR_SERVER_KEY");
		WWW www = new WWW(url, form);
		StartCoroutine(WaitForConnection(www));
		// The coroutine first yields on the request, so these state changes happen before any
		// response is handled.
		if (MenuStates.MS.currentState == MenuState.Packs)
		{
			LeavingApp.LA.bReturnFromVideo = true;
		}
		LeavingApp.LA.menuToReturnTo = MenuStates.MS.currentState;
		MenuStates.MS.ChangeState(MenuState.LoadingVideo);
	}

	private IEnumerator WaitForConnection(WWW www)
	{
		Debug.Log("WaitForConnection");
		// Resumes once the request finishes, whether it succeeded or failed.
		yield return www;
		Debug.Log("WaitForConnection After");
		if (www.text != string.Empty)
		{
			Debug.Log("text not null");
			Handheld.PlayFullScreenMovie(www.text, Color.black);
			goLoadingButton.SetActive(false);
			yield return new WaitForSeconds(0f);
			Debug.Log("Video playback completed.");
			if (dOnVideoDone != null)
			{
				dOnVideoDone();
			}
		}
		if (www.text == string.Empty)
		{
			print("www.error = " + www.error);
			// nothing to play: back to the menu the video was asked from, as the back button goes
			BackButtonNavigation.BBN.bDontReloadState = true;
			LeavingApp.LA.GoBack();
		}
	}

	/// <summary>
	/// Unlike PlayVideo, an empty result is still passed to the player here.
	/// </summary>
	public IEnumerator LoadVideo(string vId)
	{
		Debug.Log("LoadVideo");
		string url = serverGetVideoFile + "?videoid=" + vId + "&type=Download";
		WWWForm form = new WWWForm();
		form.AddField("key", "YOUR_SERVER_KEY");
		WWW www = new WWW(url, form);
		yield return www;
		string result = www.text;
		Debug.Log("result from video = " + result);
		Handheld.PlayFullScreenMovie(result, Color.black);
		goLoadingButton.SetActive(false);
		yield return new WaitForSeconds(0f);
		Debug.Log("Video playback completed.");
		if (dOnVideoDone != null)
		{
			dOnVideoDone();
		}
	}

	private void OnGUI()
	{
		// In Unity, GUI with a lower depth draws on top, so this background can sit behind other
		// OnGUI content.
		GUI.depth = 1;
		if (drawBackground)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), backgroundImage);
		}
	}
}
