using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Downloads one text file that holds an alert for each language. It shows the alert for the
/// current language and keeps its link for OpenWebsite.
/// </summary>
public class AlertFromServer : MonoBehaviour {

	public delegate void DOnHasText();
	public DOnHasText dOnHasText;

	// to disable at the start
	public Text tTextToDisplay;
	public TextMeshProUGUI tmpTextToDisplay;

	public string textToDisplay;

	public string websiteToOpen;

	public ShowUI showUI;

	public string englishMessage;

	public string spanishMessage;

	public string danishMessage;

	public string frenchMessage;

	public string germanMessage;

	public string dutchMessage;


	/// <summary>
	/// A download starts only while textToDisplay is empty. Once it is set, enabling again just
	/// notifies listeners.
	/// </summary>
	void OnEnable ()
	{
		// at the start only get text if we don't have any
		if (textToDisplay == string.Empty)
			GetTextFromServer ();

		// otherwise just display the text again
		if (textToDisplay != string.Empty && dOnHasText != null)
		{
			dOnHasText();
		}
	}

	void Start () 
	{
		// A language change picks again from the stored messages without downloading again.
		LanguageController.LC.dOnChangeLanguage += DisplayText;
	}
	
	public void GetTextFromServer ()
	{
		print ("GetTextFromServer()");
		string url = "https://alerts.example/dimensions.txt";
		print ("url = "+url);
		
		WWW www = new WWW (url);
		StartCoroutine(WaitForConnection(www));
	}

	IEnumerator WaitForConnection (WWW www)
	{
		// wait for connection
		yield return www;
		
		// if something is wrong we'll get a blank string back from the server
		if (www.text != string.Empty)
		{
			// Each language block sits between "_Name_Begin_" and "_Name_End_" markers in the same
			// file.
			englishMessage = SeparateByLanguage ("English", www.text);

			spanishMessage = SeparateByLanguage ("Spanish", www.text);

			danishMessage = SeparateByLanguage ("Danish", www.text);

			frenchMessage = SeparateByLanguage ("French", www.text);

			germanMessage = SeparateByLanguage ("German", www.text);

			dutchMessage = SeparateByLanguage ("Dutch", www.text);

			DisplayText();
		}

		// for errors
		if (www.text == string.Empty)
		{
			print ("www.error = "+www.error);
		}

	}

	void DisplayText ()
	{
		string textMsg = string.Empty;
		// pick a language
		switch (LanguageController.LC.currentLanguage)
		{
		case Language.English:

			textMsg = englishMessage;

			break;


		case Language.Spanish:

			textMsg = spanishMessage;
			
			break;
			
		case Language.Danish:
			
			textMsg = danishMessage;
			
			break;
			
		case Language.French:
			
			textMsg = frenchMessage;
			
			break;

		case Language.German:
			
			textMsg = germanMessage;
			
			break;

		case Language.Dutch:

			textMsg = dutchMessage;

			break;

		}

		// nothing downloaded yet for this language
		if (string.IsNullOrEmpty(textMsg))
			return;

		// The first line of a block is the alert text and the second, if present, is the link. Any
		// further lines are ignored.
		string[] separatedMsg = textMsg.Split ('\n');

		textToDisplay = separatedMsg[0];
		websiteToOpen = separatedMsg.Length > 1 ? separatedMsg[1] : string.Empty;

		tTextToDisplay.text = textToDisplay;

		if (dOnHasText != null)
		{
			dOnHasText();
		}
	}

	public void OpenWebsite ()
	{
		// opens the website using leave app
		LeavingApp.LA.GoToThisURL (websiteToOpen);
	}

	private string SeparateByLanguage (string languageName, string downloadedText)
	{
		string start = "_"+languageName+"_Begin_";
		string end = "_"+languageName+"_End_";
		
		int beginIndex = downloadedText.IndexOf(start) + start.Length; 
		int endIndex = downloadedText.LastIndexOf(end); 
		// a file without this language's block leaves its message empty
		if (beginIndex < start.Length || endIndex < beginIndex)
			return string.Empty;
		string results = downloadedText.Substring(beginIndex, endIndex - beginIndex);
		
		return results;
	}
}
