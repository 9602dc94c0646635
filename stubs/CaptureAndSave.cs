// Stand-in for the screen-capture plug-in: CaptureAndSaveToAlbum saves the capture as an empty
// placeholder file (no renderer, so nothing is drawn) to persistentDataPath/Screenshot_<n>.png, the
// first number not yet taken, and reports the save.
using System.IO;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
	public void CaptureAndSaveToAlbum()
	{
		int n = 1;
		while (File.Exists(Application.persistentDataPath + "/Screenshot_" + n + ".png"))
		{
			n++;
		}
		ScreenshotManager.WriteImage(new byte[0], "Screenshot_" + n + ".png");
	}
}
