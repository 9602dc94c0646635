using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A Text that shows one translation, looked up by translateType from a Translation key or a name.
/// It is set when enabled and on each language change, then dOnDoneTranslating is raised.
/// </summary>
public class TranslateText : MonoBehaviour
{
	public delegate void DOnDoneTranslating(string translatedText);
	public DOnDoneTranslating dOnDoneTranslating;

	public Text myText;
	public TranslateType translateType;
	public Translation translation;
	public string nameToTranslate;

	void OnEnable()
	{
		LanguageController.LC.dOnChangeLanguage += Translate;
		Translate();
	}

	void OnDisable()
	{
		LanguageController.LC.dOnChangeLanguage -= Translate;
	}

	/// <summary>
	/// None leaves the text as it is; the listeners are still told.
	/// </summary>
	void Translate()
	{
		LanguageController LC = LanguageController.LC;

		switch (translateType)
		{
		case TranslateType.UIText:
			myText.text = LC.GetTranslation(translation);
			break;
		case TranslateType.Brand:
			myText.text = LC.GetBrandTranslation(nameToTranslate);
			break;
		case TranslateType.Badge:
			myText.text = LC.GetBadgeTranslation(int.Parse(nameToTranslate)).Name;
			break;
		case TranslateType.Pack:
			myText.text = LC.GetPackTranslation(nameToTranslate);
			break;
		case TranslateType.Character:
			myText.text = LC.GetCharacterTranslation(nameToTranslate);
			break;
		}

		if (dOnDoneTranslating != null)
		{
			dOnDoneTranslating(myText.text);
		}
	}
}
