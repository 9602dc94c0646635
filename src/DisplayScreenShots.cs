using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a pack's gallery or build pictures on the ScreenShot screen, loaded from Resources by pack
/// number.
/// </summary>
public class DisplayScreenShots : MonoBehaviour {

    public static DisplayScreenShots DSS;

    public Image[] images;

    void Awake()
    {
        DSS = this;
    }

    /// <summary>
    /// Fills slot i with Gallery/NUMBER_(i + 1), or Build/NUMBER_(i + 1) when bBuild is set. Slots
    /// the pack has no picture for are turned off.
    /// </summary>
    public void LoadImages(Product pack, bool bBuild)
    {
        print("LoadImages = " + pack.Number + " build = " + bBuild);

        string folder = "Gallery/";
        if (bBuild)
        {
            folder = "Build/";
        }

        for (int i = 0; i < images.Length; i++)
        {
            Sprite picture = Resources.Load<Sprite>(folder + pack.Number + "_" + (i + 1));
            images[i].sprite = picture;
            images[i].enabled = picture != null;
        }
    }
}
