// Stand-in for the native photo-gallery plug-in: SaveImage writes the picture's bytes to a file
// under Application.persistentDataPath instead of the device's album, reports the save and raises
// OnImageSaved with the file's path.
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
	public static event System.Action<string> OnImageSaved;

	static ScreenshotManager()
	{
		// A new run of the app (Engine.Reset) drops the listeners of the old run's objects.
		Engine.OnReset += () => OnImageSaved = null;
	}

	public static void SaveImage(Texture2D texture, string fileName, string fileType)
	{
		byte[] bytes = texture != null ? texture.GetRawTextureData() : new byte[0];
		string path = WriteImage(bytes, fileName + "." + fileType);
		if (OnImageSaved != null)
		{
			OnImageSaved(path);
		}
	}

	/// <summary>
	/// Writes the bytes to persistentDataPath/fileName, reports "image saved: path" and returns the path.
	/// </summary>
	internal static string WriteImage(byte[] bytes, string fileName)
	{
		string folder = Application.persistentDataPath;
		Directory.CreateDirectory(folder);
		string path = folder + "/" + fileName;
		File.WriteAllBytes(path, bytes);
		Engine.Report("image saved: " + path);
		return path;
	}
}
