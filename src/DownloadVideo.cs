/*
 * Downloads a video from url plus videoName when the component starts, shows the progress on
 * screen each frame while loading, then saves the bytes under the persistent data path and plays
 * the file full screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;

public class DownloadVideo : MonoBehaviour {

	private string filepath;

	public string url;
	public string videoName;

	public Text tDownloadProgress;

	public bool bDownloading;

	WWW www;

	void Start () {
		StartCoroutine("BeginDownload");
	}

	void Play() {
		Handheld.PlayFullScreenMovie("file://" + filepath);
	}

	IEnumerator BeginDownload() {
		filepath = Application.persistentDataPath + videoName;
		www = new WWW(url + videoName);
		print (url+videoName);
		bDownloading = true;
		// Yields once per frame until the request finishes.
		while (!www.isDone) {
			yield return null;
		}
		Debug.Log ("DONE!");
		bDownloading = false;
		// a failed download is neither saved nor played
		if (!string.IsNullOrEmpty(www.error)) {
			Debug.Log ("www.error = " + www.error);
			yield break;
		}
		File.WriteAllBytes(filepath, www.bytes);
		Play ();
	}

	// Update is called once per frame
	void Update () {
		if (bDownloading) {
			// Shows the 0 to 1 fraction as plain text, so halfway reads 0.5.
			tDownloadProgress.text = string.Empty + www.progress;
		}
	}
}
