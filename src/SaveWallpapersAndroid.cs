/*
 * Saves a single texture through ScreenshotManager and logs the path reported back, listening for
 * the saved event only while enabled.
 */
using UnityEngine;

public class SaveWallpapersAndroid : MonoBehaviour {
    public Texture2D texture;
   

	void OnEnable()
    {
        // The ImageSaved log line fires for any image ScreenshotManager reports, not only this
        // script's texture.
        ScreenshotManager.OnImageSaved += ImageSaved;
    }

    void OnDisable()
    {
        ScreenshotManager.OnImageSaved -= ImageSaved;
    }
    public void OnSaveImagePress()
    {
        print("OnSaveImagePress");
        ScreenshotManager.SaveImage(texture, "MyImage", "png");
    }

    void ImageSaved(string path)
    {
        print("ImageSaved");
        print(texture.name + " finished saving to " + path);
    }
}
