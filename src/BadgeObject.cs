/*
 * Tile for one badge in the badge grid. Initialize shows the badge's sprite, adding the lock icon
 * and locked tint while the badge is not completed. A click stores the badge as
 * BadgeManager.BM.currentBadge before switching to the requirements menu, where BadgeDetails reads
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeObject : MonoBehaviour {

	public Badge myBadge;
	public bool bDead = false;
	public Image myImage, lockImage;

	public void Initialize()
	{
        lockImage.enabled = !myBadge.bCompleted;

        myImage.sprite = myBadge.badgeImage;

        // A reused tile loses the locked tint once its badge is unlocked.
        if (lockImage.enabled)
            myImage.color = ColorManager.CM.badgeLockedColor;
        else
            myImage.color = Color.white;

    }

    /// <summary>
    /// Same as Initialize() after assigning the badge, for tiles that are filled with a new badge.
    /// </summary>
    public void Initialize(Badge newBadge)
    {
        myBadge = newBadge;

        lockImage.enabled = !myBadge.bCompleted;

        myImage.sprite = myBadge.badgeImage;

        if (lockImage.enabled)
            myImage.color = ColorManager.CM.badgeLockedColor;
        else
            myImage.color = Color.white;
    }

    void OnBecameVisible()
    {
        myImage.enabled = true;
    }

    void OnBecameInvisible()
    {
        myImage.enabled = false;
    }

    public void ChangeState()
    {
        print("ChangeState");

        BadgeManager.BM.currentBadge = myBadge;

        MenuStates.MS.ChangeState(MenuState.Badges_Requirements);
    }

    void Die()
	{
		if (bDead)
			return;

		Destroy(this.gameObject);
	}
}
