/*
 * Base for pack display components: it holds the shown Product and shared UI references, lets
 * subclasses extend Initialize and ChangeState, and destroys its GameObject once through Die.
 */
using UnityEngine;
using UnityEngine.UI;


public class PackObject : MonoBehaviour
{
    public Product myPack;
    public string characterName;

    public Image characterImage, logoImage;
    public Text productText;

    bool bDead = false;

    public virtual void Initialize( Product newPack )
    {
        myPack = newPack;
    }

    public virtual void ChangeState( int num )
    {
        print( "ChangeState = " + num );
    }

    public void Die()
    {
        if ( bDead == true )
            return;
        bDead = true;
        Destroy( gameObject );
    }
}
