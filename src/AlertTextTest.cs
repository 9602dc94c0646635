/*
 * Prints the French block cut from an Inspector-set string at start-up.
 */
using UnityEngine;

public class AlertTextTest : MonoBehaviour {

	public string downloadedString;

	void Start ()
	{
		print (SeparateByLanguage ("French", downloadedString));
	}


	private string SeparateByLanguage (string languageName, string downloadedText)
	{
		string start = "_"+languageName+"_Begin_";
		string end = "_"+languageName+"_End_";
		
		// For "_French_Begin_Hi_French_End_", begin is 0+14 and end is 16, giving "Hi".
		int beginIndex = downloadedText.IndexOf(start) + start.Length; 
		int endIndex = downloadedText.LastIndexOf(end); 
		string results = downloadedText.Substring(beginIndex, endIndex - beginIndex);

		print (start+" Result = "+results);
		
		return results;
	}
}
