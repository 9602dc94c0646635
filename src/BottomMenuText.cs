/*
 * Positions a bottom menu and sizes its labels from the camera aspect ratio, using the
 * myUILanguageElement entry for the active language. It reruns on every language change and once
 * after Start, deferred by a zero-delay Invoke.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[System.Serializable]
public class myUILanguageElement
{
	public Language myLanguage;
	public float fontSizeMin;
	public float fontSizeMax;
	public float posMin;
	public float posMax;
}

public class BottomMenuText : MonoBehaviour 
{
	public RectTransform myRect;
	public TextMeshProUGUI[] tmpObjects;
	public myUILanguageElement[] elements;
	public float aspectMax;
	public float aspectMin;
	
	public float yPosMax;
	public float yPosMin;

	void Start()
	{
		LanguageController.LC.dOnChangeLanguage += SetPos;
		Invoke("StartWait",0f);
	}
	void StartWait()
	{
		SetPos();
	}
	void SetPos()
	{
		if(LanguageController.LC == null){
			return;
		}
		print ("SetPos");
		float aspectRatio = Camera.main.aspect;
		// Maps the aspect into 0..1 for the Lerp below, which clamps it; aspectMin and aspectMax
		// must differ or the division yields infinity or NaN.
		float xPos = ConvertRange(aspectRatio, aspectMin, aspectMax, 0f, 1f);
		print ("aspectRatio = " + aspectRatio);
		print ("normalizedXPos = " + xPos);
		foreach(myUILanguageElement el in elements){
			if(el.myLanguage == LanguageController.LC.currentLanguage){
				Vector2 newPos = Vector2.Lerp(new Vector2(el.posMin,yPosMin), new Vector2(el.posMax,yPosMax), xPos);
				myRect.anchoredPosition = newPos;
				foreach(TextMeshProUGUI text in tmpObjects){
					// Unlike the position, the font size is not clamped, so aspects outside the
					// range give sizes beyond the bounds.
					float fontSize = ConvertRange(aspectRatio, aspectMin, aspectMax, el.fontSizeMin, el.fontSizeMax);
					text.fontSize = fontSize;
					print ("font size = " + fontSize);
				}
			}
		}
	}
	/// <summary>
	/// Linear remap without clamping: value 5 taken from 0..10 onto 100..200 gives 150, and 15
	/// gives 250.
	/// </summary>
	public float ConvertRange(float value, float rangeAStart, float rangeAEnd, float rangeBStart, float rangeBEnd){			
		float convertedNumber = (value-rangeAStart) / (rangeAEnd-rangeAStart) * (rangeBEnd-rangeBStart) + rangeBStart;
		return convertedNumber;
	}
}
