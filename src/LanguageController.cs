using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the current language and looks texts up in it. Each language's texts are read from
/// Resources/Languages/NAME, one key=value a line; a key the language lacks reads as English, and
/// one English lacks reads as the name that was looked up.
/// </summary>
public class LanguageController : MonoBehaviour
{
	public delegate void DOnChangeLanguage();
	public DOnChangeLanguage dOnChangeLanguage;

	public static LanguageController LC;
	public Language currentLanguage;

	IDictionary<Language, IDictionary<string, string>> languageTexts = new Dictionary<Language, IDictionary<string, string>>();

	void Awake()
	{
		LC = this;
		// the chosen language lasts across scene loads, as the badge banner that listens to it does
		DontDestroyOnLoad(this);

		foreach (Language language in System.Enum.GetValues(typeof(Language)))
		{
			languageTexts[language] = LoadLanguage(language);
		}
	}

	/// <summary>
	/// For the language buttons, which pass the Language's number.
	/// </summary>
	public void ChangeLanguage(int language)
	{
		currentLanguage = (Language)language;

		if (dOnChangeLanguage != null)
		{
			dOnChangeLanguage();
		}
	}

	public string GetTranslation(Translation translation)
	{
		return Lookup(translation.ToString(), translation.ToString());
	}

	/// <summary>
	/// The pack's description, by the pack's CharacterName.
	/// </summary>
	public string GetPackTranslation(string characterName)
	{
		return Lookup("Pack." + characterName, characterName);
	}

	public string GetCharacterTranslation(string characterName)
	{
		return Lookup("Character." + characterName, characterName);
	}

	/// <summary>
	/// A badge without a name reads as its id, and without requirements as an empty text.
	/// </summary>
	public BadgeTranslation GetBadgeTranslation(int id)
	{
		BadgeTranslation badgeTranslation = new BadgeTranslation();
		badgeTranslation.id = id.ToString();
		badgeTranslation.Name = Lookup("Badge." + id + ".Name", id.ToString());
		badgeTranslation.Description = Lookup("Badge." + id + ".Description", string.Empty);
		return badgeTranslation;
	}

	/// <summary>
	/// By the series' display name from EnumeratorHelp, e.g. "DC Comics".
	/// </summary>
	public string GetBrandTranslation(string seriesName)
	{
		return Lookup("Brand." + seriesName, seriesName);
	}

	public string GetPackTypeTranslation(Pack packType)
	{
		return Lookup("PackType." + packType, packType.ToString());
	}

	string Lookup(string key, string notFound)
	{
		string text;

		if (languageTexts[currentLanguage].TryGetValue(key, out text))
		{
			return text;
		}
		if (languageTexts[Language.English].TryGetValue(key, out text))
		{
			return text;
		}
		return notFound;
	}

	/// <summary>
	/// Each line is split at its first '='. A language without a file has no texts.
	/// </summary>
	IDictionary<string, string> LoadLanguage(Language language)
	{
		IDictionary<string, string> texts = new Dictionary<string, string>();

		TextAsset file = Resources.Load<TextAsset>("Languages/" + language);
		if (file == null)
		{
			return texts;
		}

		foreach (string line in file.text.Split('\n'))
		{
			int split = line.IndexOf('=');
			if (split < 0)
			{
				continue;
			}
			texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
		}
		return texts;
	}
}
