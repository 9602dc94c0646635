/*
 * Switches a Vuforia target's child renderers and colliders on when tracking is found and off when
 * it is lost. Each find also reports the trackable name to ScanResults_Scan. Start registers the
 * component with the TrackableBehaviour on the same object, and without one it never receives
 * events.
 */
using UnityEngine;
using Vuforia;

public class MyTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
	#region PRIVATE_MEMBER_VARIABLES
	
	private TrackableBehaviour mTrackableBehaviour;
	
	#endregion // PRIVATE_MEMBER_VARIABLES
	
	
	
	#region UNTIY_MONOBEHAVIOUR_METHODS
	
	void Start()
	{
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		// Unity's bool conversion also treats a destroyed component as missing.
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
	}

	#endregion // UNTIY_MONOBEHAVIOUR_METHODS
	
	
	
	#region PUBLIC_METHODS
	
	/// <summary>
	/// Implementation of the ITrackableEventHandler function called when the
	/// tracking state changes.
	/// </summary>
	public void OnTrackableStateChanged(
		TrackableBehaviour.Status previousStatus,
		TrackableBehaviour.Status newStatus)
	{
		// Extended tracking counts as found; every other status counts as lost.
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
		    newStatus == TrackableBehaviour.Status.TRACKED ||
		    newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
		{
			OnTrackingFound();
		}
		else
		{
			OnTrackingLost();
		}
	}
	private void OnTrackingFound()
	{
		// Passing true includes inactive children, so their components are switched too.
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
		// ScanResults_Scan.SRS must already exist; Success ignores calls after its first success,
		// so re-finding the target does not rerun the result logic.
		ScanResults_Scan.SRS.Success(mTrackableBehaviour.TrackableName);
			// Enable rendering:
			foreach (Renderer component in rendererComponents)
			{
				component.enabled = true;
			}

			// Enable colliders:
			foreach (Collider component in colliderComponents)
			{
				component.enabled = true;
			}	
		
		Debug.Log("My Trackable " + mTrackableBehaviour.TrackableName + " found");
	}
	
	
	/// <summary>
	/// Unlike the _Scan handler, this does not tell ScanResults_Scan about the loss.
	/// </summary>
	private void OnTrackingLost()
	{
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
		
		// Disable rendering:
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = false;
		}
		
		// Disable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = false;
		}
		
		Debug.Log("My Trackable " + mTrackableBehaviour.TrackableName + " lost");
	}
	
	#endregion // PUBLIC_METHODS
}
