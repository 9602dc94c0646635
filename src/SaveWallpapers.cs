using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 
/// info: all scripts need to be set to the desired platform (IOS or Android when testing) when these scrtips are compiled. Uses a native library to save to photos and notifies listeners when save is completed.
/// NOTE: the saving method is different for each device and may cause the widow to not display (shown more documentation when/if this is the case)
/// 
/// 
/// </summary>

public class SaveWallpapers : MonoBehaviour {

    #region VARIABLES
    public delegate void DOnRewardSaved(string message);
    public DOnRewardSaved dOnRewardSaved;

    public static SaveWallpapers SW;
    public Texture2D wallpaperPhone;
    public Texture2D wallpaperDesktop;

    public CaptureAndSave snapShot;
    #endregion

    #region UNITY
    void Awake()
    {
        SW = this;
    }
    // Use this for initialization
    void Start () {
	
	}

    void OnEnable()
    {
        ScreenshotManager.OnImageSaved += ImageSaved;
    }

    void OnDisable()
    {
        ScreenshotManager.OnImageSaved -= ImageSaved;
    }
    #endregion
    #region PUBLIC METHODS
    public void OnSaveImagePress()
    {
        print("OnSaveImagePress");
        // Two saves are started, so ImageSaved and the listener can fire twice, once for each
        // image.
        ScreenshotManager.SaveImage(wallpaperPhone, "MyImage", "png");

        ScreenshotManager.SaveImage(wallpaperDesktop, "MyImage2", "png");
    }

    void ImageSaved(string path)
    {
        print("ImageSaved");
        print("finished saving to " + path);
        if (dOnRewardSaved != null)
        {
            // Listeners get the fixed text "completed", not the saved path.
            dOnRewardSaved("completed");
        }
    }
    #endregion
}
