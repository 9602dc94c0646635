/*
 * Tile for one product pack. Initialize loads its box sprite from Resources under Boxes/ plus the
 * pack Number, and ChangeState records the pack in PackNavigation before switching the menu to
 * state num.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxObject : MonoBehaviour {

	public Product myPack;
	public bool bDead = false;
    public Text tName;
    public Image boxImage;

    public void Initialize ()
	{
        if (boxImage != null)
        {
            string num = myPack.Number;
            boxImage.sprite = Resources.Load<Sprite>("Boxes/" + num);
            boxImage.preserveAspect = true;
        }
    }

    public void ChangeState(int num)
    {
        print("ChangeState = " + num);
        PackNavigation.PN.SetCurrentPack(myPack);

        MenuStates.MS.ChangeState(num);
    }

    void Die()
    {
        if (bDead)
            return;

        Destroy(this.gameObject);
    }
}
