/*
 * On enable, screens below 1.6 aspect get the title at x -489.03; y and wider screens are left as
 * they are.
 */
using UnityEngine;

public class SeriesTitleAdjust : MonoBehaviour 
{
	public RectTransform myRect;

	void OnEnable()
	{
			float aspectRatio = Camera.main.aspect;
			if(aspectRatio < 1.6f){
				myRect.anchoredPosition = new Vector2(-489.03f, myRect.anchoredPosition.y);
			}
	}
}
