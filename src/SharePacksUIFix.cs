/*
 * On enable, after a zero-delay Invoke, sets grid cells to 50 high in the Share state, keeping
 * their width.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharePacksUIFix : MonoBehaviour 
{
	void OnEnable()
	{
		Invoke("Offset",0f);
	}
	void Offset()
	{
		GridLayoutGroup myGrid = this.GetComponent<GridLayoutGroup>();
		if(MenuStates.MS.currentState == MenuState.Share)
		{
			myGrid.cellSize = new Vector2(myGrid.cellSize.x, 50f);
		}
	}
}
