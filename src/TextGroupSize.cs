/*
 * After each language change, deferred by a zero-delay Invoke, gives every listed label the
 * smallest font size among them. It turns auto-sizing off so that size holds. The search starts at
 * 1000, so larger sizes are capped there.
 */
using UnityEngine;
using TMPro;

public class TextGroupSize : MonoBehaviour 
{
	public TextMeshProUGUI[] tmpObjects;

	void Start()
	{
		LanguageController.LC.dOnChangeLanguage += SetSize;
	}
	void SetSize()
	{
		Invoke("SetSizes",0f);
	}
	void SetSizes()
	{
		float minFontSize = 1000;
		foreach(TextMeshProUGUI text in tmpObjects){
			if(text.fontSize < minFontSize){
				minFontSize = text.fontSize;
			}
		}
		foreach(TextMeshProUGUI text in tmpObjects){
			text.enableAutoSizing = false;
			text.fontSize = minFontSize;
		}
	}
}
