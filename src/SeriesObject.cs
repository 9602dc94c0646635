/*
 * Sets up one series tile: its name text and a sprite loaded from Resources "Series/<name>".
 * Tapping the tile puts PackNavigation into series mode for this series before changing the menu
 * state. A tile for Series.None removes itself once set up.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeriesObject : MonoBehaviour
{
    #region VARIABLES

    public Series mySeries;
    public bool bDead;
    public Text tName;
    public Image seriesImage;
    #endregion

    #region PUBLIC METHODS

    void OnBecameVisible()
    {
        // The image is shown only while the object is visible and hidden when it becomes
        // invisible.
        seriesImage.enabled = true;
    }

    void OnBecameInvisible()
    {
        seriesImage.enabled = false;
    }

    public void Initialize()
    {
        tName.text = mySeries.ToString();

        if (seriesImage != null)
        {
            string textureName = mySeries.ToString();
            seriesImage.sprite = Resources.Load<Sprite>("Series/" + textureName);
            seriesImage.preserveAspect = true;
        }
        
        // When no sprite exists for the series, the name text is shown instead.
        if(seriesImage.sprite == null)
        {
            tName.gameObject.SetActive(true);
        }

        if(mySeries == Series.None)
        {
            Destroy(this.gameObject);
        }
    }

    public void ChangeState(int num)
    {
        // PackNavigation's mode and series are set before the state change, so the next menu reads
        // this series.
        PackNavigation tempPN = PackNavigation.PN;
        tempPN.bSeries = true;
        tempPN.bPack = false;
        tempPN.currentSeriesType = mySeries;
        MenuStates.MS.ChangeState(num);
    }
    #endregion
    #region Unity methods
    void Die()
    {
        // A tile marked bDead is kept and not destroyed.
        if (bDead)
            return;

        Destroy(this.gameObject);
    }
    #endregion
}
