/*
 * Loads the Vuforia data set named dataName into the object tracker and activates it. It then adds
 * MyTrackableEventHandler to each trackable behaviour whose trackable belongs to that set. Loading
 * runs from a zero-delay Invoke after Start. A missing or unloadable data set is only logged, and
 * the later steps still run.
 */
using UnityEngine;
using Vuforia;

public class MyLoad : MonoBehaviour 
{
	public bool bLoaded;
	public string dataName;

	void Start()
	{
		Invoke("loadData",0.0f);
	}
	void loadData()
	{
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
				print ("name = " + trackableBehaviour.TrackableName);
				GameObject go = trackableBehaviour.gameObject;
				go.AddComponent<MyTrackableEventHandler>();
			}
		}
	}

}
