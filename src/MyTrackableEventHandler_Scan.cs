/*
 * Shows or hides the renderers and colliders under a Vuforia target as tracking is found or lost,
 * and forwards both events to ScanResults_Scan. A find passes the trackable name to Success, and a
 * loss calls TargetLost. Start registers the component and needs a TrackableBehaviour on the same
 * object.
 */
using UnityEngine;
using Vuforia;

public class MyTrackableEventHandler_Scan : MonoBehaviour, ITrackableEventHandler
{
	#region PRIVATE_MEMBER_VARIABLES
	
	private TrackableBehaviour mTrackableBehaviour;
	
	#endregion // PRIVATE_MEMBER_VARIABLES
	
	
	
	#region UNTIY_MONOBEHAVIOUR_METHODS
	
	void Start()
	{
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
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
		// DETECTED, TRACKED and EXTENDED_TRACKED count as found; every other status counts as
		// lost.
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
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
		// Success runs before the components are shown; it strips "-bottom", "-top" and
		// underscores to find the product, so "Foo_Bar-top" becomes "Foo Bar".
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
	}
	
	
	private void OnTrackingLost()
	{
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
		// TargetLost raises dOnLostTarget, which TargetFound uses to hide its spheres; bSuccess
		// stays set, so a later find does not report again.
		ScanResults_Scan.SRS.TargetLost();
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
	}
	
	#endregion // PUBLIC_METHODS
}
