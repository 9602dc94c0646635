// Stand-in for the screen-capture plug-in: CaptureAndSaveToAlbum saves a blank picture of the
// screen's size (no renderer, so nothing is drawn) to persistentDataPath/Screenshot_<n>.png, the
// first number not yet taken, and reports the save.
using System.IO;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
	public void CaptureAndSaveToAlbum()
	{
		int width = Screen.width > 0 ? Screen.width : 0;
		int height = Screen.height > 0 ? Screen.height : 0;
		// Four bytes (red, green, blue, alpha) a pixel, all zero: a blank picture.
		byte[] bytes = new byte[width * height * 4];
		int n = 1;
		while (File.Exists(Application.persistentDataPath + "/Screenshot_" + n + ".png"))
		{
			n++;
		}
		ScreenshotManager.WriteImage(bytes, "Screenshot_" + n + ".png");
	}
}
