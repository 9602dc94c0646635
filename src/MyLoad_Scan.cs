/*
 * Loads and activates the Vuforia data set named dataName, like MyLoad, after a zero-delay Invoke
 * from Start. It adds MyTrackableEventHandler_Scan to each trackable behaviour in that set, so
 * losses as well as finds reach ScanResults_Scan. A missing or unloadable set is only logged, and
 * activation and attaching still run.
 */
using UnityEngine;
using Vuforia;

public class MyLoad_Scan : MonoBehaviour 
{
	public bool bLoaded;
	public string dataName;

	void Start()
	{
		Invoke("loadData",0.0f);
	}
	void loadData()
	{
		print ("dataset = " + dataName);
		if (!DataSet.Exists(dataName))
		{
			Debug.LogError("Data set " + dataName + " does not exist.");
		}	
		// Get the object tracker:
		ObjectTracker objectTracker = TrackerManager.Instance
			.GetTracker<ObjectTracker>();
		
		// Create the data set:
		DataSet dataSet = objectTracker.CreateDataSet();
		
		// Load the data set:
		if (!dataSet.Load(dataName))
		{
			Debug.LogError("Failed to load data set " + dataName + ".");
		}
		
		// Activate the data set:
		objectTracker.ActivateDataSet(dataSet);
		
		AttachContentToTrackables(dataSet);
	}
	void AttachContentToTrackables(DataSet dataSet)
	{
		var trackablesBehaviours = TrackerManager.Instance.GetStateManager().GetTrackableBehaviours();
		
		foreach (var trackableBehaviour in trackablesBehaviours){
			// Skips behaviours whose trackables come from other data sets.
			if (dataSet.Contains(trackableBehaviour.Trackable))
			{
				GameObject go = trackableBehaviour.gameObject;
				go.AddComponent<MyTrackableEventHandler_Scan>();
			}
		}
	}

}
