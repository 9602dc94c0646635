/*
 * Breaks a label at its slash onto two lines ("A/B" becomes "A /" then "B"), on enable and after
 * each translation while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildRebuildTextSplit : MonoBehaviour 
{
	public TranslateText myTranslation;
	public Text myText;
	void OnEnable()
	{
		myTranslation.dOnDoneTranslating += Split;
		Split(myText.text);
	}
	void OnDisable()
	{
		myTranslation.dOnDoneTranslating -= Split;
	}
	void Split(string translatedText)
	{
		if(!translatedText.Contains("/")){
			return;
		}
		string[] newText = translatedText.Split('/');
		myText.text = newText[0] + " /\n" + newText[1];
	}
}
