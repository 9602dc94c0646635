/*
 * Copies the Lego.xml and Lego.dat data set files from StreamingAssets into persistentDataPath at
 * Awake. The two downloads run as separate coroutines at the same time. Each one writes its file
 * only if its request ended without an error, and only logs otherwise.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class FindAndSaveDataSetFiles : MonoBehaviour 
{
	void Awake()
	{
		print("Start loading vuforia files");

		string xmlpath = Application.streamingAssetsPath + "/QCAR/Lego.xml";
		string datpath = Application.streamingAssetsPath + "/QCAR/Lego.dat";
		// WWW is used because on some platforms, such as Android, streamingAssetsPath is inside
		// the package and not a plain file path.
		WWW wwwXML = new WWW(xmlpath);
		WWW wwwDat = new WWW(datpath);

		StartCoroutine(WaitForLoadXML(wwwXML));
		StartCoroutine(WaitForLoadDAT(wwwDat));
	}
	IEnumerator WaitForLoadXML(WWW www)
	{
		print ("WaitForLoadXML");
		// Yielding the WWW suspends the coroutine until the request finishes or fails.
		yield return www;
		Debug.Log(www.bytes);
		if(string.IsNullOrEmpty(www.error))
		{
			print("found Lego.xml");
			// WriteAllBytes overwrites any copy left by an earlier run.
			File.WriteAllBytes(Application.persistentDataPath + @"/" + "Lego.xml", www.bytes);
		}
		
		if(!string.IsNullOrEmpty(www.error))
		{
			print("didn't find Lego.xml");
		}
	}
	IEnumerator WaitForLoadDAT(WWW www)
	{
		print ("WaitForLoadDAT");
		yield return www;
		Debug.Log(www.bytes);
		if(string.IsNullOrEmpty(www.error))
		{
			print("found Lego.dat");
			File.WriteAllBytes(Application.persistentDataPath + @"/" + "Lego.dat", www.bytes);
		}
		
		if(!string.IsNullOrEmpty(www.error))
		{
			print("didn't find Lego.dat");
		}
	}
}
