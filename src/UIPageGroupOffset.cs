/*
 * Each time it is enabled, reduces the grid cell height for certain menu states when the main
 * camera is narrower than 16:9.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPageGroupOffset : MonoBehaviour 
{

	void OnEnable()
	{
		// A zero-delay Invoke runs Offset after OnEnable rather than inside it.
		Invoke("Offset", 0);
	}

	void Offset()
	{
	
		GridLayoutGroup gridLayoutGroup = GetComponent<GridLayoutGroup>();

		float fAspect = Camera.main.aspect;

		// 1.7777777 is 16/9, so wider screens keep the cell size unchanged.
		if(fAspect < 1.7777777f)
		switch(MenuStates.MS.currentState)
		{
		case MenuState.MyCollection:
			gridLayoutGroup.cellSize = new Vector2(gridLayoutGroup.cellSize.x, 270);
			break;
		case MenuState.WishList:
			gridLayoutGroup.cellSize = new Vector2(gridLayoutGroup.cellSize.x, 260);
			break;
		case MenuState.Packs_SubView:
			gridLayoutGroup.cellSize = new Vector2(gridLayoutGroup.cellSize.x, 265);
			break;
		}
	}
}
