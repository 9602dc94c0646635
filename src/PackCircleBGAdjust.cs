/*
 * On each enable, sets this rect's anchored y to 265 below 1.6 aspect (4:3 is about 1.33) and to
 * 292 otherwise, keeping x.
 */
using UnityEngine;

public class PackCircleBGAdjust : MonoBehaviour 
{
	void OnEnable()
	{
		Adjust();
	}
	void Adjust()
	{
		float aspectRatio = Camera.main.aspect;
		if(aspectRatio < 1.6f){
			RectTransform myRect = this.GetComponent<RectTransform>(); 
			myRect.anchoredPosition = new Vector2(myRect.anchoredPosition.x, 265);
		}else{
			RectTransform myRect = this.GetComponent<RectTransform>(); 
			myRect.anchoredPosition = new Vector2(myRect.anchoredPosition.x, 292);
		}
	}
}
