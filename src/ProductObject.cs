using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 
/// info: this script controls the product objects in specific lists in an independant manner.
/// 
/// </summary>
/// 
public class ProductObject : MonoBehaviour {

    #region VARIABLES
    
    public Product myProduct;
    public bool bDead;
    public Text tName;

    #endregion

    #region PUBLIC METHODS

    /// <summary>
    /// tName must be assigned, since the name text is set with no check.
    /// </summary>
    public void Initialize()
    {
        tName.text = myProduct.Name;

    }

    public void ChangeState(int num)
    {
        print("ChangeState = " + num);
        MenuStates.MS.ChangeState(num);
    }
    #endregion
    #region Unity methods
    /// <summary>
    /// Destroys the object unless bDead is set.
    /// </summary>
    void Die()
    {
        if (bDead)
            return;

        Destroy(this.gameObject);
    }
    #endregion
}
